/*
 * Connects an ICommand to a DataControl through an attached Command property. When the property is
 * set, OnSetCommandCallback fetches the SelectedItemChangedEventBehavior cached on the control in
 * a second attached property, creating and storing one on first use. It then passes that behavior
 * the new command.
 */
using Microsoft.Practices.Composite.Presentation.Commands;
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;


namespace Infrastructure.Commands
{
    public class SelectedItemChangedEventClass
    {
        #region Dependency Property Definition
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(SelectedItemChangedEventClass),
                                   new PropertyMetadata(OnSetCommandCallback));

        public static ICommand GetCommand(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(CommandProperty);
        }

        public static void SetCommand(DependencyObject obj, ICommand value)
        {
            obj.SetValue(CommandProperty, value);
        }

        public static void OnSetCommandCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            // Only DataControl targets get a behavior; on any other element the value is stored
            // and nothing else happens.
            DataControl element = dependencyObject as DataControl;
            if (element != null)
            {
                SelectedItemChangedEventBehavior behavior = GetOrCreateBehavior(element);
                // The as-cast turns a null or non-command value into null, clearing the behavior's
                // command while the behavior stays attached.
                behavior.Command = e.NewValue as ICommand;
            }
        }

        #endregion

        /// <summary>
        /// Registered with no metadata; it only caches the behavior per control, so repeated
        /// Command assignments find the existing instance instead of building another.
        /// </summary>
        public static readonly DependencyProperty SelectedItemChangedEventBehaviorProperty =
            DependencyProperty.RegisterAttached("SelectedItemChangedEventBehavior", typeof(SelectedItemChangedEventBehavior),
            typeof(SelectedItemChangedEventClass), null);

        public static SelectedItemChangedEventBehavior GetOrCreateBehavior(DataControl element)
        {
            // A missing value yields null through the as-cast, which triggers building the
            // behavior and storing it so later assignments reuse the same instance.
            var behavior = element.GetValue(SelectedItemChangedEventBehaviorProperty) as SelectedItemChangedEventBehavior;
            if (behavior == null)
            {
                behavior = new SelectedItemChangedEventBehavior(element);
                element.SetValue(SelectedItemChangedEventBehaviorProperty, behavior);
            }
            return behavior;
        }

        public static SelectedItemChangedEventBehavior GetSelectedItemChangedEventBehavior(DependencyObject obj)
        {
            return (SelectedItemChangedEventBehavior)obj.GetValue(SelectedItemChangedEventBehaviorProperty);
        }

        public static void SetSelectedItemChangedEventBehavior(DependencyObject obj, SelectedItemChangedEventBehavior value)
        {
            obj.SetValue(SelectedItemChangedEventBehaviorProperty, value);
        }


    }
}
