/*
 * Code-behind that gets its view model from the Unity container, which supplies the event
 * aggregator and region manager.
 */
using Microsoft.Practices.Unity;
using NotificationModule.ViewModels;

namespace NotificationModule.Views
{
    public partial class NotificationView
    {
        public NotificationView(IUnityContainer container)
        {
            InitializeComponent();

            DataContext = container.Resolve<NotificationViewModel>();
        }
    }
}
