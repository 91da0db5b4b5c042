using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Regions;
using Microsoft.Practices.Unity;

namespace RecruitShell
{
    /// <summary>
    /// Creates the container with one event aggregator and one region manager, shows the shell
    /// whose regions the modules fill, and initializes the three modules.
    /// </summary>
    public class Bootstrapper
    {
        public void Run()
        {
            IUnityContainer container = new UnityContainer();
            container.RegisterType<IEventAggregator, EventAggregator>(new ContainerControlledLifetimeManager());
            container.RegisterType<IRegionManager, RegionManager>(new ContainerControlledLifetimeManager());

            Shell shell = new Shell();
            RegionManager.SetRegionManager(shell, container.Resolve<IRegionManager>());

            container.Resolve<MenuModule.MenuModule>().Initialize();
            container.Resolve<JobsModule.JobsModule>().Initialize();
            container.Resolve<NotificationModule.NotificationModule>().Initialize();

            shell.Show();
        }
    }
}
