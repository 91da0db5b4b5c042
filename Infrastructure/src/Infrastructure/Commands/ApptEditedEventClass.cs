/*
 * Gives a RadScheduler an attached Command that runs on appointment edits. Assigning it calls
 * OnSetCommandCallback. That callback reuses or creates one ApptEditedEventBehavior, cached in the
 * ApptEditedEventBehaviorProperty attached property of that scheduler, and passes it the command.
 * The behavior itself carries out the event subscription.
 */
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Composite.Presentation.Commands;
using Telerik.Windows.Controls;


namespace Infrastructure.Commands
{
    public class ApptEditedEventClass
    {
        #region Dependency Property Definition
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(ApptEditedEventClass),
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
            // Anything other than a RadScheduler is skipped without error, so the attached command
            // has no effect there.
            RadScheduler element = dependencyObject as RadScheduler;
            if (element != null)
            {
                ApptEditedEventBehavior behavior = GetOrCreateBehavior(element);
                // Assigning null, as when a binding clears, leaves the behavior subscribed but
                // with no command to run.
                behavior.Command = e.NewValue as ICommand;
            }
        }

        #endregion

        public static readonly DependencyProperty ApptEditedEventBehaviorProperty =
            DependencyProperty.RegisterAttached("ApptEditedEventBehavior", typeof(ApptEditedEventBehavior),
            typeof(ApptEditedEventClass), null);

        /// <summary>
        /// Creates the behavior lazily on first use and caches it; because its constructor
        /// subscribes to AppointmentEdited, creating it again would add a second handler and run
        /// each edit's command twice.
        /// </summary>
        public static ApptEditedEventBehavior GetOrCreateBehavior(RadScheduler element)
        {
            var behavior = element.GetValue(ApptEditedEventBehaviorProperty) as ApptEditedEventBehavior;
            if (behavior == null)
            {
                behavior = new ApptEditedEventBehavior(element);
                element.SetValue(ApptEditedEventBehaviorProperty, behavior);
            }
            return behavior;
        }

        public static ApptEditedEventBehavior GetApptEditedEventBehavior(DependencyObject obj)
        {
            return (ApptEditedEventBehavior)obj.GetValue(ApptEditedEventBehaviorProperty);
        }

        public static void SetApptEditedEventBehavior(DependencyObject obj, ApptEditedEventBehavior value)
        {
            obj.SetValue(ApptEditedEventBehaviorProperty, value);
        }


    }
}
