/*
 * Attaches an ICommand to a RadScheduler through the attached Command property and hands it to an
 * AppointmentAddedEventBehavior object. Setting Command fires OnSetCommandCallback, which fetches
 * the scheduler's behavior or creates one and passes it the new command. The behavior is cached in
 * a second attached property on the same scheduler, so later changes to Command reuse one
 * instance. On any element that is not a RadScheduler, the value is stored but no behavior is
 * created or updated.
 */
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;

namespace Infrastructure.Commands
{
    public class AppointmentAddedEventClass
    {        
        /// <summary>
        /// Appointment added event DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached(
                "Command",
                typeof(ICommand),
                typeof(AppointmentAddedEventClass),
                new PropertyMetadata(OnSetCommandCallback)
            );        

        /// <summary>
        /// Get command DependencyProperty.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static ICommand GetCommand(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(CommandProperty);
        }

        /// <summary>
        /// Set command DependencyProperty.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        public static void SetCommand(DependencyObject obj, ICommand value)
        {
            obj.SetValue(CommandProperty, value);
        }
         
        /// <summary>
        /// Sets the commandDependencyProperty value.
        /// </summary>
        /// <param name="dependencyObject">RadScheduler instance.</param>
        /// <param name="e">Dependency property changed event arguments</param>
        public static void OnSetCommandCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs e)
        {
            // The cast yields null for other element types, and those are skipped.
            RadScheduler scheduler = dependencyObject as RadScheduler;
            if (scheduler != null)
            {
                var behavior = GetOrCreateBehavior(scheduler);
                // NewValue is null when the command is cleared, so the behavior then holds no
                // command rather than keeping the old one.
                behavior.Command = e.NewValue as ICommand;
            }
        }

        /// <summary>
        /// AppointmentAddedEventBehaviorProperty DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty AppointmentAddedEventBehaviorProperty =
            DependencyProperty.RegisterAttached(
                "AppointmentAddedEventBehavior",
                typeof(AppointmentAddedEventBehavior),
                typeof(AppointmentAddedEventClass),
                null
            );

        /// <summary>
        /// Get or creates a EventBehavior.
        /// </summary>
        /// <param name="element">Instance of the DependencyObject to which the EventBehavior is attached.</param>
        /// <returns>EventBehavior instance.</returns>
        public static AppointmentAddedEventBehavior GetOrCreateBehavior(RadScheduler element)
        {
            AppointmentAddedEventBehavior behavior =
                element.GetValue(AppointmentAddedEventBehaviorProperty) as AppointmentAddedEventBehavior;

            // Lazy creation: the first Command assignment builds the behavior, and every later one
            // finds it here.
            if (behavior == null)
            {
                behavior = new AppointmentAddedEventBehavior(element);
                // Storing the behavior on the scheduler ties its lifetime to that element and
                // keeps one behavior per scheduler.
                element.SetValue(AppointmentAddedEventBehaviorProperty, behavior);
            }

            return behavior;
        }

        /// <summary>
        /// Returns null for an element whose behavior has not yet been created.
        /// </summary>
        public static AppointmentAddedEventBehavior GetAppointmentAddedEventBehavior(DependencyObject obj)
        {
            return (AppointmentAddedEventBehavior)obj.GetValue(AppointmentAddedEventBehaviorProperty);
        }

        public static void SetAppointmentAddedEventBehavior(DependencyObject obj, AppointmentAddedEventBehavior value)
        {
            obj.SetValue(AppointmentAddedEventBehaviorProperty, value);
        }
    }    
}
