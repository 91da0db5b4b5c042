// Stand-in for the Telerik controls the views use (grid, scheduler, alert), as plain WPF controls.
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.Scheduler;

namespace Telerik.Windows
{
    /// <summary>Base of the controls' event arguments.</summary>
    public class RadRoutedEventArgs : RoutedEventArgs
    {
    }
}

namespace Telerik.Windows.Controls
{
    public class SelectionChangeEventArgs : RadRoutedEventArgs
    {
        public IList AddedItems { get; internal set; }
    }

    /// <summary>WPF's DataGrid, reporting its own selection changes as SelectionChangeEventArgs.</summary>
    public class DataControl : DataGrid
    {
        public new event EventHandler<SelectionChangeEventArgs> SelectionChanged;

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            // Only AddedItems is filled; this stub has no RemovedItems, which Telerik's event
            // arguments also carry.
            SelectionChanged?.Invoke(this, new SelectionChangeEventArgs { AddedItems = e.AddedItems });
        }
    }

    public class RadGridView : DataControl
    {
    }

    public class AppointmentCreatingEventArgs : RadRoutedEventArgs
    {
        public IAppointment NewAppointment { get; set; }
    }

    public class AppointmentAddedEventArgs : RadRoutedEventArgs
    {
        public IAppointment Appointment { get; internal set; }
    }

    public class AppointmentEditedEventArgs : RadRoutedEventArgs
    {
        public IAppointment Appointment { get; internal set; }
    }

    public class AppointmentDeletedEventArgs : RadRoutedEventArgs
    {
        public IAppointment Appointment { get; internal set; }
    }

    /// <summary>A bare scheduler: it shows no calendar and raises the appointment events.</summary>
    public class RadScheduler : Control
    {
        public event EventHandler<AppointmentCreatingEventArgs> AppointmentCreating;
        public event EventHandler<AppointmentAddedEventArgs> AppointmentAdded;
        public event EventHandler<AppointmentEditedEventArgs> AppointmentEdited;
        public event EventHandler<AppointmentDeletedEventArgs> AppointmentDeleted;

        /// <summary>A Creating handler supplies NewAppointment; Added then reports it.</summary>
        public IAppointment CreateAppointment()
        {
            var creating = new AppointmentCreatingEventArgs();
            AppointmentCreating?.Invoke(this, creating);
            AppointmentAdded?.Invoke(this, new AppointmentAddedEventArgs { Appointment = creating.NewAppointment });
            return creating.NewAppointment;
        }

        public void EditAppointment(IAppointment appointment) =>
            AppointmentEdited?.Invoke(this, new AppointmentEditedEventArgs { Appointment = appointment });

        public void DeleteAppointment(IAppointment appointment) =>
            AppointmentDeleted?.Invoke(this, new AppointmentDeletedEventArgs { Appointment = appointment });
    }

    public static class RadWindow
    {
        /// <summary>
        /// Here the alert is WPF's MessageBox showing the content's string form, which blocks until
        /// closed, not Telerik's styled alert window.
        /// </summary>
        public static void Alert(object content) => MessageBox.Show(Convert.ToString(content));
    }
}
