// Stand-in for Telerik's appointments and collection view; no WPF types, so they run under Mono.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Telerik.Windows.Controls.Scheduler
{
    public interface IAppointment
    {
        string Subject { get; set; }
        DateTime Start { get; set; }
        DateTime End { get; set; }
        IAppointment Copy();
        void CopyFrom(IAppointment other);
    }

    public abstract class AppointmentBase : IAppointment, INotifyPropertyChanged
    {
        private string subject;
        private DateTime start;
        private DateTime end;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Subject
        {
            get { return subject; }
            set { if (subject != value) { subject = value; OnPropertyChanged("Subject"); } }
        }

        public DateTime Start
        {
            get { return start; }
            set { if (start != value) { start = value; OnPropertyChanged("Start"); } }
        }

        public DateTime End
        {
            get { return end; }
            set { if (end != value) { end = value; OnPropertyChanged("End"); } }
        }

        public abstract IAppointment Copy();

        /// <summary>
        /// Copies only these three fields; Telerik's appointments also copy the rest of their
        /// state, such as the all-day flag and the recurrence rule.
        /// </summary>
        public virtual void CopyFrom(IAppointment other)
        {
            Subject = other.Subject;
            Start = other.Start;
            End = other.End;
        }

        protected void OnPropertyChanged(string propertyName) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}

namespace Telerik.Windows.Data
{
    /// <summary>A live view of a source collection; editing drives the item's IEditableObject.</summary>
    public class QueryableCollectionView : IEnumerable, INotifyCollectionChanged
    {
        private readonly IEnumerable source;

        public QueryableCollectionView(IEnumerable source)
        {
            this.source = source;
            if (source is INotifyCollectionChanged observable)
            {
                observable.CollectionChanged += (sender, e) => CollectionChanged?.Invoke(this, e);
            }
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public object CurrentEditItem { get; private set; }

        /// <summary>
        /// Enumerates the source as it is: no sorting, filtering, grouping or paging, which
        /// Telerik's view applies.
        /// </summary>
        public IEnumerator GetEnumerator() => source.GetEnumerator();

        /// <summary>An edit still open on another item is committed first.</summary>
        public void EditItem(object item)
        {
            CommitEdit();
            CurrentEditItem = item;
            (item as IEditableObject)?.BeginEdit();
        }

        public void CommitEdit()
        {
            (CurrentEditItem as IEditableObject)?.EndEdit();
            CurrentEditItem = null;
        }

        public void CancelEdit()
        {
            (CurrentEditItem as IEditableObject)?.CancelEdit();
            CurrentEditItem = null;
        }
    }
}
