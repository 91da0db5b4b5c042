/*
 * Base class for view models: raises PropertyChanged for a named property and activates a named
 * view in a named Prism region.
 */
using System;
using System.ComponentModel;
using Microsoft.Practices.Composite.Regions;

namespace Infrastructure.Helpers
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyChanged(string propertyName)
        {
            // Empty names are refused, though listeners commonly read an empty name as all
            // properties changed.
            if (string.IsNullOrEmpty(propertyName))
                throw new ArgumentException("propertyName");

            // Copying the delegate first avoids a null call if the last subscriber detaches
            // between the check and the call.
            var handler = this.PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

         public void MakeMeActive(IRegionManager regionManager, string regionName, string viewName)
        {
            // Any exception from the region lookup or activation is swallowed, leaving the current
            // view as it was.
            try
            {
                var region = regionManager.Regions[regionName];
                var view = region.GetView(viewName);
                region.Activate(view);
            }
            catch
            {
            }
        }

        #endregion
    }
}
