/*
 * Registers the jobs screens. It resolves the listing view and the add/edit view from the Unity
 * container, and each view resolves its own view model. It adds both to MainRegion under names
 * that the view models later pass to MakeMeActive to switch between them, and shows the listing
 * first. Those strings must match exactly, including the plural JobPostingsView.
 */
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Composite.Regions;
using Microsoft.Practices.Unity;
using JobsModule.Views;

namespace JobsModule
{
    public class JobsModule : IModule
    {
        private readonly IRegionManager regionManager;
        private readonly IUnityContainer container;

        public JobsModule(IUnityContainer container,IRegionManager regionmanager)
        {
            this.container = container;
            this.regionManager = regionmanager;
        }

        public void Initialize()
        {
            JobPostingView jobPostingView = container.Resolve<JobPostingView>();
            AddEditJobView addEditJobView = container.Resolve<AddEditJobView>();

            regionManager.Regions["MainRegion"].Add(jobPostingView, "JobPostingsView");
            regionManager.Regions["MainRegion"].Add(addEditJobView, "AddEditJobView");

            regionManager.Regions["MainRegion"].Activate(jobPostingView);
        }
    }
}
