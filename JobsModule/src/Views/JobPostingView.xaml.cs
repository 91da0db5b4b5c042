/*
 * Builds the job listing and sets its data context to a JobPostingViewModel resolved from the
 * Unity container.
 */
using System.Windows.Controls;
using JobsModule.ViewModels;
using Microsoft.Practices.Unity;

namespace JobsModule.Views
{
    public partial class JobPostingView : UserControl
    {
        public JobPostingView(IUnityContainer container)
        {
            InitializeComponent();
            DataContext = container.Resolve<JobPostingViewModel>();
        }
    }
}
