/*
 * Backs the menu with one command, GoModule. Its parameter names a view, and the base class's
 * MakeMeActive is asked to activate that view in MainRegion.
 */
using Infrastructure.Helpers;
using Microsoft.Practices.Composite.Presentation.Commands;
using Microsoft.Practices.Composite.Regions;

namespace MenuModule.ViewModels
{
    public class MenuViewModel : ViewModelBase
    {
        #region Initialization
        private readonly IRegionManager regionManager;

        public DelegateCommand<object> GoModule { get; set; }

        //Constructor with IRegionManager argument
        public MenuViewModel( IRegionManager regionmanager )
        {
            this.regionManager = regionmanager;
            GoModule = new DelegateCommand<object>(goToView);
        }
        #endregion

        public void goToView(object obj)
        {
            // The parameter is turned into text with ToString, so a null parameter cannot be used
            // here.
            base.MakeMeActive(regionManager, "MainRegion",obj.ToString());
        }

    }
}
