/*
 * Maps one row of the dbo.Interview table to an object for LINQ to SQL, following the same pattern
 * as Applicant: Storage fields that LINQ to SQL fills directly, and setters that raise
 * PropertyChanging before a write and PropertyChanged after it so a DataContext can track edits.
 * ApplicantID and PostingID hold keys to other rows as plain ints, with no association mapped. The
 * nested metadata class is linked through MetadataType but carries no attributes, so it adds no
 * validation rules. DashboardService reads these objects to list interviews whose Start is today
 * or later, sorted by Start.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Runtime.CompilerServices;

namespace Recruit.Web
{
    [MetadataType(typeof(InterviewMetadata))]
    [Table(Name = "dbo.Interview")]
    public class Interview : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by every PropertyChanging event, so that notice never names the property about to
        /// change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _InterviewID;

        private string _Subject;

        private string _Body;

        private System.DateTime _Start;

        private System.DateTime _End;

        private bool _IsAllDayEvent;

        private string _Location;

        private string _URL;

        private int _Type;

        private string _RecurrencePattern;

        private string _TimeZoneString;

        private string _ExceptionAppointments;

        private int _ApplicantID;

        private int _PostingID;

        private string _Importance;

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        public Interview()
        {
        }

        /// <summary>
        /// A new object holds 0 here until its insert is submitted; IsDbGenerated with
        /// AutoSync.OnInsert makes LINQ to SQL copy the database's identity value back into
        /// _InterviewID after the insert.
        /// </summary>
        [Column(Storage = "_InterviewID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int InterviewID
        {
            get
            {
                return this._InterviewID;
            }
            set
            {
                // Setting the value already held raises nothing, so the change tracker sees no
                // edit.
                if ((this._InterviewID != value))
                {
                    // Runs before the assignment so a tracking DataContext can record the original
                    // value first.
                    this.SendPropertyChanging();
                    this._InterviewID = value;
                    this.SendPropertyChanged("InterviewID");
                }
            }
        }

        [Column(Storage = "_Subject", DbType = "NVarChar(100)")]
        public string Subject
        {
            get
            {
                return this._Subject;
            }
            set
            {
                if ((this._Subject != value))
                {
                    this.SendPropertyChanging();
                    this._Subject = value;
                    this.SendPropertyChanged("Subject");
                }
            }
        }

        [Column(Storage = "_Body", DbType = "NVarChar(500)")]
        public string Body
        {
            get
            {
                return this._Body;
            }
            set
            {
                if ((this._Body != value))
                {
                    this.SendPropertyChanging();
                    this._Body = value;
                    this.SendPropertyChanged("Body");
                }
            }
        }

        /// <summary>
        /// DashboardService both filters and sorts on this value; nothing in this class requires
        /// Start to come before End.
        /// </summary>
        [Column(Storage = "_Start", DbType = "DateTime NOT NULL")]
        public System.DateTime Start
        {
            get
            {
                return this._Start;
            }
            set
            {
                if ((this._Start != value))
                {
                    this.SendPropertyChanging();
                    this._Start = value;
                    this.SendPropertyChanged("Start");
                }
            }
        }

        /// <summary>
        /// END is a reserved word in SQL, so the column name is bracketed to make the generated SQL
        /// read it as an identifier; the property keeps the plain name End.
        /// </summary>
        [Column(Name = "[End]", Storage = "_End", DbType = "DateTime NOT NULL")]
        public System.DateTime End
        {
            get
            {
                return this._End;
            }
            set
            {
                if ((this._End != value))
                {
                    this.SendPropertyChanging();
                    this._End = value;
                    this.SendPropertyChanged("End");
                }
            }
        }

        /// <summary>
        /// Bit NOT NULL maps to bool, and a new object starts as false.
        /// </summary>
        [Column(Storage = "_IsAllDayEvent", DbType = "Bit NOT NULL")]
        public bool IsAllDayEvent
        {
            get
            {
                return this._IsAllDayEvent;
            }
            set
            {
                if ((this._IsAllDayEvent != value))
                {
                    this.SendPropertyChanging();
                    this._IsAllDayEvent = value;
                    this.SendPropertyChanged("IsAllDayEvent");
                }
            }
        }

        [Column(Storage = "_Location", DbType = "NVarChar(200)")]
        public string Location
        {
            get
            {
                return this._Location;
            }
            set
            {
                if ((this._Location != value))
                {
                    this.SendPropertyChanging();
                    this._Location = value;
                    this.SendPropertyChanged("Location");
                }
            }
        }

        [Column(Storage = "_URL", DbType = "NVarChar(200)")]
        public string URL
        {
            get
            {
                return this._URL;
            }
            set
            {
                if ((this._URL != value))
                {
                    this.SendPropertyChanging();
                    this._URL = value;
                    this.SendPropertyChanged("URL");
                }
            }
        }

        /// <summary>
        /// Int NOT NULL, so a new object stores 0 unless set.
        /// </summary>
        [Column(Storage = "_Type", DbType = "Int NOT NULL")]
        public int Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                if ((this._Type != value))
                {
                    this.SendPropertyChanging();
                    this._Type = value;
                    this.SendPropertyChanged("Type");
                }
            }
        }

        /// <summary>
        /// VarChar rather than NVarChar, so only characters the column's code page can represent
        /// survive a save.
        /// </summary>
        [Column(Storage = "_RecurrencePattern", DbType = "VarChar(100)")]
        public string RecurrencePattern
        {
            get
            {
                return this._RecurrencePattern;
            }
            set
            {
                if ((this._RecurrencePattern != value))
                {
                    this.SendPropertyChanging();
                    this._RecurrencePattern = value;
                    this.SendPropertyChanged("RecurrencePattern");
                }
            }
        }

        [Column(Storage = "_TimeZoneString", DbType = "VarChar(100)")]
        public string TimeZoneString
        {
            get
            {
                return this._TimeZoneString;
            }
            set
            {
                if ((this._TimeZoneString != value))
                {
                    this.SendPropertyChanging();
                    this._TimeZoneString = value;
                    this.SendPropertyChanged("TimeZoneString");
                }
            }
        }

        /// <summary>
        /// 4000 is the largest fixed length SQL Server allows for nvarchar; a longer string fails
        /// when changes are submitted.
        /// </summary>
        [Column(Storage = "_ExceptionAppointments", DbType = "NVarChar(4000)")]
        public string ExceptionAppointments
        {
            get
            {
                return this._ExceptionAppointments;
            }
            set
            {
                if ((this._ExceptionAppointments != value))
                {
                    this.SendPropertyChanging();
                    this._ExceptionAppointments = value;
                    this.SendPropertyChanged("ExceptionAppointments");
                }
            }
        }

        /// <summary>
        /// Key of an applicant row held as a plain int; with no association mapped, loading an
        /// interview does not load its applicant.
        /// </summary>
        [Column(Storage = "_ApplicantID", DbType = "Int NOT NULL")]
        public int ApplicantID
        {
            get
            {
                return this._ApplicantID;
            }
            set
            {
                if ((this._ApplicantID != value))
                {
                    this.SendPropertyChanging();
                    this._ApplicantID = value;
                    this.SendPropertyChanged("ApplicantID");
                }
            }
        }

        [Column(Storage = "_PostingID", DbType = "Int NOT NULL")]
        public int PostingID
        {
            get
            {
                return this._PostingID;
            }
            set
            {
                if ((this._PostingID != value))
                {
                    this.SendPropertyChanging();
                    this._PostingID = value;
                    this.SendPropertyChanged("PostingID");
                }
            }
        }

        [Column(Storage = "_Importance", DbType = "NVarChar(20)")]
        public string Importance
        {
            get
            {
                return this._Importance;
            }
            set
            {
                if ((this._Importance != value))
                {
                    this.SendPropertyChanging();
                    this._Importance = value;
                    this.SendPropertyChanged("Importance");
                }
            }
        }

        /// <summary>
        /// Called by every setter before it writes; the null check skips the call when nothing has
        /// subscribed.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Called by every setter after it writes, building a fresh args object carrying the
        /// property's name.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region Class Metadata

        /// <summary>
        /// Every field here is bare, so MetadataType links no rules to any Interview property; an
        /// attribute added to a field would apply to the same-named property for consumers that
        /// honor MetadataType.
        /// </summary>
        internal sealed class InterviewMetadata
        {
            public int ApplicantID;

            public string Body;

            public System.DateTime End;

            public string ExceptionAppointments;

            public string Importance;

            public int InterviewID;

            public bool IsAllDayEvent;

            public string Location;

            public int PostingID;

            public string RecurrencePattern;

            public System.DateTime Start;

            public string Subject;

            public string TimeZoneString;

            public int Type;

            public string URL;

            /// <summary>
            /// Private so the class is never instantiated; only the attributes on its fields would
            /// matter.
            /// </summary>
            private InterviewMetadata()
            {
            }
        }

        #endregion
    }
}
