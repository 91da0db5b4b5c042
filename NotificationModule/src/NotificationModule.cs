/*
 * Prism module that, when initialized, builds the notification view through the Unity container
 * and adds it to the region named NotificationRegion, so that region must already be registered.
 */
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Composite.Regions;
using Microsoft.Practices.Unity;
using NotificationModule.Views;

namespace NotificationModule
{
    public class NotificationModule : IModule
    {
        private readonly IRegionManager regionManager;
        private readonly IUnityContainer container;

        public NotificationModule(IUnityContainer container, IRegionManager regionmanager)
        {
            this.container = container;
            regionManager = regionmanager;
        }

        public void Initialize()
        {
            var view = container.Resolve<NotificationView>();
            regionManager.Regions["NotificationRegion"].Add(view);
        }
    }
}
