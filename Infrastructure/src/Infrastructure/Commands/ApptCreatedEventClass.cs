/*
 * Lets XAML attach an ICommand to a RadScheduler so the command runs when an appointment is being
 * created. Setting the attached Command property calls OnSetCommandCallback. That callback fetches
 * the ApptCreatedEventBehavior cached on the scheduler in a second attached property, creating and
 * storing one on first use, and hands it the command. The behavior subscribes to
 * AppointmentCreating once, swaps in an InterviewAppointment as the new appointment, then executes
 * the command. AppointmentAddedEventBehavior uses the same base for AppointmentAdded and passes
 * the added appointment as the command parameter.
 */
using System;
using Microsoft.Practices.Composite.Presentation.Commands;
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Infrastructure.CustomClasses;


namespace Infrastructure.Commands
{
    public class ApptCreatedEventClass
    {
        #region Dependency Property Definition
        /// <summary>
        /// The callback in the metadata is the only link between setting this property and
        /// attaching a behavior; without it the command would be stored on the element but never
        /// executed.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(ApptCreatedEventClass),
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
            // Targets other than a RadScheduler are ignored without error, so the value is stored
            // on them and nothing runs.
            RadScheduler element = dependencyObject as RadScheduler;
            if (element != null)
            {
                // Reusing the cached behavior means a second assignment, e.g. a binding that moves
                // from one command to another, only replaces the command instead of subscribing to
                // AppointmentCreating again and running the command twice per event.
                ApptCreatedEventBehavior behavior = GetOrCreateBehavior(element);
                // A null or non-ICommand value becomes null here; the behavior stays subscribed,
                // and Prism's ExecuteCommand does nothing while Command is null.
                behavior.Command = e.NewValue as ICommand;
            }
        }

        #endregion

        public static readonly DependencyProperty ApptCreatedEventBehaviorProperty =
            DependencyProperty.RegisterAttached("ApptCreatedEventBehavior", typeof(ApptCreatedEventBehavior),
            typeof(ApptCreatedEventClass), null);

        public static ApptCreatedEventBehavior GetOrCreateBehavior(RadScheduler element)
        {
            var behavior = element.GetValue(ApptCreatedEventBehaviorProperty) as ApptCreatedEventBehavior;
            if (behavior == null)
            {
                behavior = new ApptCreatedEventBehavior(element);
                element.SetValue(ApptCreatedEventBehaviorProperty, behavior);
            }
            return behavior;
        }

        public static ApptCreatedEventBehavior GetApptCreatedEventBehavior(DependencyObject obj)
        {
            return (ApptCreatedEventBehavior)obj.GetValue(ApptCreatedEventBehaviorProperty);
        }

        public static void SetApptCreatedEventBehavior(DependencyObject obj, ApptCreatedEventBehavior value)
        {
            obj.SetValue(ApptCreatedEventBehaviorProperty, value);
        }


    }
    public class ApptCreatedEventBehavior : CommandBehaviorBase<RadScheduler>
    {
        public ApptCreatedEventBehavior(RadScheduler element)
            : base(element)
        {
            element.AppointmentCreating += new EventHandler<AppointmentCreatingEventArgs>(element_AppointmentCreating);
        }


        void element_AppointmentCreating(object sender, AppointmentCreatingEventArgs e)
        {
            // Replacing NewAppointment makes the scheduler create an InterviewAppointment, so the
            // new item carries the interview fields. No CommandParameter is assigned, so the
            // command gets whatever the base holds, null by default.
            e.NewAppointment = new InterviewAppointment();
            base.ExecuteCommand();
        }



    }

    public class AppointmentAddedEventBehavior : CommandBehaviorBase<RadScheduler>
    {
        public AppointmentAddedEventBehavior(RadScheduler element)
            : base(element)
        {
            element.AppointmentAdded += new EventHandler<AppointmentAddedEventArgs>(element_AppointmentAdded);
        }

        private void element_AppointmentAdded(object sender, AppointmentAddedEventArgs e)
        {
            // The parameter is set first because ExecuteCommand passes CommandParameter to the
            // command's Execute.
            base.CommandParameter = e.Appointment;
            base.ExecuteCommand();
        }
    }
}
