/*
 * Puts the menu into the shell when the module starts. The container builds MenuView with its
 * dependencies, and Initialize adds it to the region named MenuRegion.
 */
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Composite.Regions;
using Microsoft.Practices.Unity;
using MenuModule.Views;

namespace MenuModule
{
    public class MenuModule : IModule
    {
        private readonly IRegionManager regionManager;
        private readonly IUnityContainer container;


        public MenuModule(IUnityContainer container, IRegionManager regionmanager)
        {
            this.container = container;
            this.regionManager = regionmanager;
        }

        public void Initialize()
        {
            MenuView myView = container.Resolve<MenuView>();
            // The region is looked up by name, so MenuRegion must already be registered when
            // Initialize runs.
            this.regionManager.Regions["MenuRegion"].Add(myView);
        }
    }
}
