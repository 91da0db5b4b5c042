/*
 * Behavior that subscribes to a RadScheduler's AppointmentEdited event when constructed, and on
 * each edit runs its command with the edited appointment as parameter, which is set just before
 * execution.
 */
using System;
using System.Windows;
using Microsoft.Practices.Composite.Presentation.Commands;
using Telerik.Windows.Controls;

namespace Infrastructure.Commands
{
    public class ApptEditedEventBehavior : CommandBehaviorBase<RadScheduler>
    {
        public ApptEditedEventBehavior(RadScheduler element)
            : base(element)
        {
            element.AppointmentEdited += new EventHandler<AppointmentEditedEventArgs>(element_AppointmentEdited);
        }

        private void element_AppointmentEdited(object sender, AppointmentEditedEventArgs e)
        {
            base.CommandParameter = e.Appointment;
            base.ExecuteCommand();
        }
    }
}
