/*
 * Maps one row of the dbo.Applicant table to an object for LINQ to SQL and attaches validation
 * rules to its properties. Each Column attribute names a private field as Storage, so LINQ to SQL
 * fills and reads those fields directly. Code that sets a property goes through a setter that
 * raises PropertyChanging before the write and PropertyChanged after it, and a DataContext uses
 * those events to learn which loaded objects changed before SubmitChanges. The nested metadata
 * class carries DataAnnotations rules that MetadataType links to the same-named properties, and
 * DashboardService returns lists of these objects filtered on ApplicationDate.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Runtime.CompilerServices;

namespace Recruit.Web
{
    [MetadataType(typeof(ApplicantMetadata))]
    [Table(Name = "dbo.Applicant")]
    public class Applicant : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance with an empty property name serves every PropertyChanging event, so
        /// raising it allocates nothing; listeners learn that the object is about to change but not
        /// which property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _ApplicantID;

        private string _FirstName;

        private string _LastName;

        private string _PhoneNumber;

        private string _Email;

        private string _LinkedIn;

        private string _Website;

        private int _PostingID;

        private string _Status;

        private string _Resume;

        private string _CoverLetter;

        private string _OverviewProject;

        private string _ProjectRating;

        private string _Notes;

        private string _Source;

        private System.DateTime _ApplicationDate;

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        public Applicant()
        {
        }

        /// <summary>
        /// A new object holds 0 here until an insert is submitted; with IsDbGenerated and
        /// AutoSync.OnInsert, LINQ to SQL writes the identity value the database assigns back into
        /// _ApplicantID after the row is inserted.
        /// </summary>
        [Column(Storage = "_ApplicantID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int ApplicantID
        {
            get
            {
                return this._ApplicantID;
            }
            set
            {
                // Assigning the value already held raises neither event, so the change tracker
                // never sees it as an edit.
                if ((this._ApplicantID != value))
                {
                    // Raised before the field is overwritten so a tracking DataContext can copy
                    // the original value first; raising it after the assignment would leave only
                    // the new value to copy.
                    this.SendPropertyChanging();
                    this._ApplicantID = value;
                    // Listeners such as data binding match this string against property names, so
                    // it must spell the property exactly.
                    this.SendPropertyChanged("ApplicantID");
                }
            }
        }

        /// <summary>
        /// The setter itself accepts null; only the NOT NULL column and the Required rule in the
        /// metadata class reject it.
        /// </summary>
        [Column(Storage = "_FirstName", DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string FirstName
        {
            get
            {
                return this._FirstName;
            }
            set
            {
                // String != compares contents rather than references, so assigning an equal string
                // built elsewhere raises no events.
                if ((this._FirstName != value))
                {
                    this.SendPropertyChanging();
                    this._FirstName = value;
                    this.SendPropertyChanged("FirstName");
                }
            }
        }

        [Column(Storage = "_LastName", DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string LastName
        {
            get
            {
                return this._LastName;
            }
            set
            {
                if ((this._LastName != value))
                {
                    this.SendPropertyChanging();
                    this._LastName = value;
                    this.SendPropertyChanged("LastName");
                }
            }
        }

        [Column(Storage = "_PhoneNumber", DbType = "NVarChar(20) NOT NULL", CanBeNull = false)]
        public string PhoneNumber
        {
            get
            {
                return this._PhoneNumber;
            }
            set
            {
                if ((this._PhoneNumber != value))
                {
                    this.SendPropertyChanging();
                    this._PhoneNumber = value;
                    this.SendPropertyChanged("PhoneNumber");
                }
            }
        }

        [Column(Storage = "_Email", DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string Email
        {
            get
            {
                return this._Email;
            }
            set
            {
                if ((this._Email != value))
                {
                    this.SendPropertyChanging();
                    this._Email = value;
                    this.SendPropertyChanged("Email");
                }
            }
        }

        [Column(Storage = "_LinkedIn", DbType = "NVarChar(100)")]
        public string LinkedIn
        {
            get
            {
                return this._LinkedIn;
            }
            set
            {
                if ((this._LinkedIn != value))
                {
                    this.SendPropertyChanging();
                    this._LinkedIn = value;
                    this.SendPropertyChanged("LinkedIn");
                }
            }
        }

        [Column(Storage = "_Website", DbType = "NVarChar(100)")]
        public string Website
        {
            get
            {
                return this._Website;
            }
            set
            {
                if ((this._Website != value))
                {
                    this.SendPropertyChanging();
                    this._Website = value;
                    this.SendPropertyChanged("Website");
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

        [Column(Storage = "_Status", DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                if ((this._Status != value))
                {
                    this.SendPropertyChanging();
                    this._Status = value;
                    this.SendPropertyChanged("Status");
                }
            }
        }

        [Column(Storage = "_Resume", DbType = "NVarChar(100)")]
        public string Resume
        {
            get
            {
                return this._Resume;
            }
            set
            {
                if ((this._Resume != value))
                {
                    this.SendPropertyChanging();
                    this._Resume = value;
                    this.SendPropertyChanged("Resume");
                }
            }
        }

        [Column(Storage = "_CoverLetter", DbType = "NVarChar(100)")]
        public string CoverLetter
        {
            get
            {
                return this._CoverLetter;
            }
            set
            {
                if ((this._CoverLetter != value))
                {
                    this.SendPropertyChanging();
                    this._CoverLetter = value;
                    this.SendPropertyChanged("CoverLetter");
                }
            }
        }

        [Column(Storage = "_OverviewProject", DbType = "NVarChar(100)")]
        public string OverviewProject
        {
            get
            {
                return this._OverviewProject;
            }
            set
            {
                if ((this._OverviewProject != value))
                {
                    this.SendPropertyChanging();
                    this._OverviewProject = value;
                    this.SendPropertyChanged("OverviewProject");
                }
            }
        }

        [Column(Storage = "_ProjectRating", DbType = "NVarChar(20)")]
        public string ProjectRating
        {
            get
            {
                return this._ProjectRating;
            }
            set
            {
                if ((this._ProjectRating != value))
                {
                    this.SendPropertyChanging();
                    this._ProjectRating = value;
                    this.SendPropertyChanged("ProjectRating");
                }
            }
        }

        /// <summary>
        /// NVarChar(MAX) sets no length limit of its own; the 2000-character StringLength rule in
        /// the metadata class is the cap that validation applies.
        /// </summary>
        [Column(Storage = "_Notes", DbType = "NVarChar(MAX)")]
        public string Notes
        {
            get
            {
                return this._Notes;
            }
            set
            {
                if ((this._Notes != value))
                {
                    this.SendPropertyChanging();
                    this._Notes = value;
                    this.SendPropertyChanged("Notes");
                }
            }
        }

        [Column(Storage = "_Source", DbType = "NVarChar(50)")]
        public string Source
        {
            get
            {
                return this._Source;
            }
            set
            {
                if ((this._Source != value))
                {
                    this.SendPropertyChanging();
                    this._Source = value;
                    this.SendPropertyChanged("Source");
                }
            }
        }

        [Column(Storage = "_ApplicationDate", DbType = "DateTime NOT NULL")]
        public System.DateTime ApplicationDate
        {
            get
            {
                return this._ApplicationDate;
            }
            set
            {
                // DateTime != compares tick counts and ignores Kind, so a value that differs from
                // the stored one only in Kind raises no events.
                if ((this._ApplicationDate != value))
                {
                    this.SendPropertyChanging();
                    this._ApplicationDate = value;
                    this.SendPropertyChanged("ApplicationDate");
                }
            }
        }

        /// <summary>
        /// Called by every setter before it writes; the null check skips the call when nothing has
        /// subscribed, and every call passes the same shared args object.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Called by every setter after it writes, with that property's name; a new args object is
        /// built for each call.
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
        /// Its fields hold no data and only carry attributes: consumers that honor MetadataType
        /// apply each field's attributes to the Applicant property of the same name, so renaming a
        /// property without renaming its field here drops that property's rules without any error.
        /// The private constructor keeps the class from being instantiated.
        /// </summary>
        internal sealed class ApplicantMetadata
        {
            public int ApplicantID;

            /// <summary>
            /// Required never fails for a DateTime, which cannot be null; an unset date is
            /// DateTime.MinValue and passes, so callers must set the date themselves.
            /// </summary>
            [Required(ErrorMessage = "Application Date is required.")]
            public DateTime ApplicationDate;

            public string CoverLetter;

            /// <summary>
            /// AllowEmptyStrings = false makes an empty or whitespace-only string fail as well as
            /// null, while StringLength lets null through and checks only non-null values; together
            /// they demand 2 to 50 characters, so "a" fails on length and "   " fails Required.
            /// </summary>
            [Required(AllowEmptyStrings = false, ErrorMessage = "Email address cannot be null.")]
            [StringLength(50, ErrorMessage = "Cannot be less than 2 or more than 50 letters.", MinimumLength = 2)]
            public string Email;

            /// <summary>
            /// Same pair of rules as Email: a one-letter name such as "J" fails MinimumLength = 2,
            /// and a 51-character name fails the upper bound.
            /// </summary>
            [StringLength(50, ErrorMessage = "Cannot be less than 2 or more than 50 letters.", MinimumLength = 2)]
            [Required(AllowEmptyStrings = false, ErrorMessage = "First Name cannot be null.")]
            public string FirstName;

            [Required(AllowEmptyStrings = false, ErrorMessage = "Last Name cannot be null.")]
            [StringLength(50, ErrorMessage = "Cannot be less than 2 or more than 50 letters.", MinimumLength = 2)]
            public string LastName;

            /// <summary>
            /// Only an upper bound applies: null and empty strings both pass, matching the nullable
            /// NVarChar(100) column.
            /// </summary>
            [StringLength(100, ErrorMessage = "LinkedIn profile address cannot be longer than 100 characters.")]
            public string LinkedIn;

            [StringLength(2000, ErrorMessage = "Notes cannot be longer than 2000 characters.")]
            public string Notes;

            public string OverviewProject;

            /// <summary>
            /// Required alone: a null, empty or whitespace-only number fails, and no length or
            /// format rule is checked here.
            /// </summary>
            [Required(AllowEmptyStrings = false, ErrorMessage = "Phone number is required.")]
            public string PhoneNumber;

            /// <summary>
            /// Range accepts 1 through int.MaxValue, so an unset int, which is 0, fails;
            /// Required never fails on a non-null int.
            /// </summary>
            [Required(ErrorMessage = "Applicant must be applying to a posting.")]
            [Range(1, int.MaxValue, ErrorMessage = "Applicant must be applying to a position.")]
            public int PostingID;

            public string ProjectRating;

            public string Resume;

            [StringLength(50, ErrorMessage = "Source cannot be more than 50 characters.")]
            public string Source;

            /// <summary>
            /// Required only, so any non-blank text passes; this class keeps no list of allowed
            /// status values.
            /// </summary>
            [Required(AllowEmptyStrings = false, ErrorMessage = "Status is required")]
            public string Status;

            [StringLength(100, ErrorMessage = "Website address cannot be longer than 100 characters.")]
            public string Website;

            private ApplicantMetadata()
            {
            }
        }

        #endregion
    }
}
