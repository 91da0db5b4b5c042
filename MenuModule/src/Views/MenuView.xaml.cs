using System.Windows.Controls;
using Microsoft.Practices.Unity;
using MenuModule.ViewModels;

namespace MenuModule.Views
{
    /// <summary>
    /// Interaction logic for MenuView.xaml
    /// </summary>
    public partial class MenuView : UserControl
    {
        /// <summary>
        /// The container is needed so the view model gets its IRegionManager injected rather than
        /// built by hand.
        /// </summary>
        public MenuView(IUnityContainer container)
        {
            InitializeComponent();

            //In this code set resolve ViewModel 
            this.DataContext = container.Resolve<MenuViewModel>();
        }

    }
}
