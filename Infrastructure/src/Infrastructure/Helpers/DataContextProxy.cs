/*
 * Exposes a value from its DataContext through its own DataSource property, which other bindings
 * can then target. When the element loads, it builds a binding whose source is the current
 * DataContext, with an optional property path and the configured mode. BindingPropertyName and
 * BindingMode are plain fields read only at load time, so they must be set beforehand.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Infrastructure.Helpers
{

    public class DataContextProxy : FrameworkElement
    {
        public static readonly DependencyProperty DataSourceProperty =
            DependencyProperty.Register("DataSource", typeof(object), typeof(DataContextProxy), null);

        public DataContextProxy()
        {
            this.Loaded += new RoutedEventHandler(DataContextProxy_Loaded);
        }

        private void DataContextProxy_Loaded(object sender, RoutedEventArgs e)
        {
            Binding bind = new Binding();
            // A null or empty name leaves the path unset, so DataSource becomes the DataContext
            // object itself.
            if (!String.IsNullOrEmpty(BindingPropertyName))
            {
                bind.Path = new PropertyPath(BindingPropertyName);
            }
            // Source is fixed to the object present at load; if DataContext changes afterwards,
            // this binding keeps the old object.
            bind.Source = DataContext;
            bind.Mode = BindingMode;

            SetBinding(DataSourceProperty, bind);
        }

        public object DataSource
        {
            get
            {
                return GetValue(DataSourceProperty);
            }
            set
            {
                SetValue(DataSourceProperty, value);
            }
        }
        string _bindingPropertyName;
        public string BindingPropertyName
        {
            get { return _bindingPropertyName; }
            set { _bindingPropertyName = value; }
        }
        BindingMode _bindingMode;
        public BindingMode BindingMode
        {
            get { return _bindingMode; }
            set { _bindingMode = value; }
        }
    }

}
