/*
 * Attaches an ICommand to a RadScheduler so that it runs whenever an appointment is deleted, with
 * the deleted appointment as the command parameter. Setting the attached Command property triggers
 * OnSetCommandCallback. That callback gets or creates a single ApptDeletedEventBehavior, stored in
 * a second attached property on the same scheduler, and gives it the command. The behavior
 * subscribes to AppointmentDeleted in its constructor, so creating it once per scheduler keeps
 * exactly one handler.
 */
using System;
using Microsoft.Practices.Composite.Presentation.Commands;
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;


namespace Infrastructure.Commands
{
    public class ApptDeletedEventClass
    {
        #region Dependency Property Definition
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(ApptDeletedEventClass),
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
            RadScheduler element = dependencyObject as RadScheduler;
            if (element != null)
            {
                // Looking up the stored behavior first means reassigning Command only swaps the
                // command; building a new behavior each time would add another AppointmentDeleted
                // handler and run each deletion through several behaviors.
                ApptDeletedEventBehavior behavior = GetOrCreateBehavior(element);
                behavior.Command = e.NewValue as ICommand;
            }
        }

        #endregion

        /// <summary>
        /// Registered without metadata, so it has no callback; it only caches the behavior on the
        /// scheduler.
        /// </summary>
        public static readonly DependencyProperty ApptDeletedEventBehaviorProperty =
            DependencyProperty.RegisterAttached("ApptDeletedEventBehavior",
                                                typeof(ApptDeletedEventBehavior),
                                                typeof(ApptDeletedEventClass), null);

        public static ApptDeletedEventBehavior GetOrCreateBehavior(RadScheduler element)
        {
            // The as-cast yields null when nothing is stored yet, which is the signal to create
            // and store a new behavior.
            var behavior = element.GetValue(ApptDeletedEventBehaviorProperty) as ApptDeletedEventBehavior;
            if (behavior == null)
            {
                behavior = new ApptDeletedEventBehavior(element);
                element.SetValue(ApptDeletedEventBehaviorProperty, behavior);
            }
            return behavior;
        }

        public static ApptDeletedEventBehavior GetApptDeletedEventBehavior(DependencyObject obj)
        {
            return (ApptDeletedEventBehavior)obj.GetValue(ApptDeletedEventBehaviorProperty);
        }

        public static void SetApptDeletedEventBehavior(DependencyObject obj, ApptDeletedEventBehavior value)
        {
            obj.SetValue(ApptDeletedEventBehaviorProperty, value);
        }


    }
  


    public class ApptDeletedEventBehavior : CommandBehaviorBase<RadScheduler>
    {
        public ApptDeletedEventBehavior(RadScheduler element)
            : base(element)
        {
            element.AppointmentDeleted += new EventHandler<AppointmentDeletedEventArgs>(element_AppointmentDeleted);
        }

        private void element_AppointmentDeleted(object sender, AppointmentDeletedEventArgs e)
        {
            // Setting the parameter before executing matters: ExecuteCommand hands
            // CommandParameter to the command, so the handler receives this deleted appointment
            // rather than the previous one.
            base.CommandParameter = e.Appointment;
            base.ExecuteCommand();
        }
    }
}
