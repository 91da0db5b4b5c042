// Stand-in for Prism 2 modules and regions (Microsoft.Practices.Composite.Modularity, .Regions).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Microsoft.Practices.Composite.Modularity
{
    public interface IModule
    {
        void Initialize();
    }
}

namespace Microsoft.Practices.Composite.Regions
{
    public interface IRegionManager
    {
        RegionCollection Regions { get; }
    }

    public interface IRegion : INotifyPropertyChanged
    {
        /// <summary>The activated view, else the first view added; null while empty.</summary>
        object ActiveView { get; }
        void Add(object view);
        void Add(object view, string viewName);
        void Activate(object view);
        object GetView(string viewName);
    }

    /// <summary>A region comes into being the first time its name is used.</summary>
    public class RegionCollection
    {
        private readonly Dictionary<string, IRegion> regions = new Dictionary<string, IRegion>();

        public IRegion this[string regionName]
        {
            get
            {
                // An unknown region name here silently creates an empty Region, whereas Prism's
                // region collection throws a KeyNotFoundException for a name that no region
                // manager has registered.
                if (!regions.TryGetValue(regionName, out IRegion region))
                {
                    regions.Add(regionName, region = new Region());
                }
                return region;
            }
        }
    }

    public class Region : IRegion
    {
        private readonly List<object> views = new List<object>();
        private readonly Dictionary<string, object> names = new Dictionary<string, object>();
        private object active;

        public event PropertyChangedEventHandler PropertyChanged;

        public object ActiveView => active ?? (views.Count > 0 ? views[0] : null);

        public void Add(object view)
        {
            views.Add(view);
            if (active == null && views.Count == 1)
            {
                OnActiveViewChanged();
            }
        }

        public void Add(object view, string viewName)
        {
            names.Add(viewName, view);
            Add(view);
        }

        public void Activate(object view)
        {
            if (view == null)
                throw new ArgumentNullException("view");
            if (!views.Contains(view))
                throw new InvalidOperationException("The view is not in this region.");
            active = view;
            OnActiveViewChanged();
        }

        public object GetView(string viewName)
        {
            return names.TryGetValue(viewName, out object view) ? view : null;
        }

        private void OnActiveViewChanged() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ActiveView"));
    }

    /// <summary>The attached properties' WPF side is in RegionBinder, so Regions runs without WPF.</summary>
    public class RegionManager : IRegionManager
    {
        private readonly RegionCollection regions = new RegionCollection();

        public RegionCollection Regions => regions;

        public static string GetRegionName(DependencyObject d) => (string)d.GetValue(RegionBinder.RegionNameProperty);
        public static void SetRegionName(DependencyObject d, string value) => d.SetValue(RegionBinder.RegionNameProperty, value);
        public static IRegionManager GetRegionManager(DependencyObject d) => (IRegionManager)d.GetValue(RegionBinder.RegionManagerProperty);
        public static void SetRegionManager(DependencyObject d, IRegionManager value) => d.SetValue(RegionBinder.RegionManagerProperty, value);
    }

    internal static class RegionBinder
    {
        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(Bind));

        public static readonly DependencyProperty RegionManagerProperty = DependencyProperty.RegisterAttached(
            "RegionManager", typeof(IRegionManager), typeof(RegionManager),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, Bind));

        // Runs when either changes (the manager also when inherited on joining the tree): a
        // ContentControl with both shows its region's active view.
        private static void Bind(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var name = (string)d.GetValue(RegionNameProperty);
            var manager = (IRegionManager)d.GetValue(RegionManagerProperty);
            // Only a ContentControl host gets bound here, so a region named on an ItemsControl or
            // Selector shows nothing, whereas Prism also adapts those hosts through its
            // ItemsControl and Selector region adapters.
            if (d is ContentControl control && name != null && manager != null)
            {
                control.SetBinding(ContentControl.ContentProperty,
                    new Binding("ActiveView") { Source = manager.Regions[name] });
            }
        }
    }
}
