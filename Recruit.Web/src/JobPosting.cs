/*
 * Maps one row of the dbo.JobPosting table to a LINQ to SQL entity whose columns are described by
 * the Column attributes on its properties. Each property setter compares the incoming value with
 * its backing field and, only when they differ, raises PropertyChanging before storing the value
 * and PropertyChanged after it, so a listening DataContext can record the original state before
 * the edit. PostingID is generated by the database as an identity and copied back into the entity
 * after an insert. The nested JobPostingMetadata class holds DataAnnotations validation
 * attributes, linked through MetadataTypeAttribute and matched to the entity's properties by
 * member name.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Recruit.Web
{
    /// <summary>
    /// Represents a JobPosting row in the database.
    /// </summary>
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(JobPosting.JobPostingMetadata))]
	[Table(Name="dbo.JobPosting")]
    public class JobPosting : INotifyPropertyChanging, INotifyPropertyChanged
    {
		/// <summary>
		/// One shared PropertyChangingEventArgs with an empty property name, passed on every
		/// changing notification so that a setter does not allocate for it; listeners to
		/// PropertyChanging therefore cannot tell from these args which property is about to
		/// change.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Holds the identity value, which stays 0 on a new entity until an insert succeeds and
		/// AutoSync.OnInsert copies the generated key back into it.
		/// </summary>
		private int _PostingID;
		
		private string _Location;
		
		private string _Description;
		
		private string _JobTitle;
		
		private string _Requirements;
		
		private string _Qualifications;
		
		private	bool _NeedsResume;
		
		private	bool _NeedsCV;
		
		private	bool _NeedsOverview;
		
		private	bool _IsActive;
		
        /// <summary>
        /// Unique identifier for a job posting
        /// </summary>
		[Column(Storage="_PostingID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PostingID
		{
			get
			{
				return this._PostingID;
			}
			set
			{
				// Assigning the value the field already holds raises neither event, so a no-op
				// assignment produces no change notification; the other setters follow the same
				// pattern.
				if ((this._PostingID != value))
				{
					// The changing notification has to come before the field is written, because a
					// change-tracking listener snapshots the entity's original values when it
					// receives it; writing first would let the snapshot capture the new value.
					this.SendPropertyChanging();
					this._PostingID = value;
					this.SendPropertyChanged("PostingID");
				}
			}
		}
		
        /// <summary>
        /// Location for the job posting
        /// </summary>
		[Column(Storage="_Location", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Location
		{
			get
			{
				return this._Location;
			}
			set
			{
				// String != compares text, not references, so assigning an equal string in a new
				// instance is not a change, while going from null to an empty string is; the
				// column is NOT NULL, so a null left here fails when the row is written.
				if ((this._Location != value))
				{
					this.SendPropertyChanging();
					this._Location = value;
					this.SendPropertyChanged("Location");
				}
			}
		}
		
        /// <summary>
        /// Description for the job posting
        /// </summary>
		[Column(Storage="_Description", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
        /// <summary>
        /// Job title for the posting
        /// </summary>
		[Column(Storage="_JobTitle", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string JobTitle
		{
			get
			{
				return this._JobTitle;
			}
			set
			{
				if ((this._JobTitle != value))
				{
					this.SendPropertyChanging();
					this._JobTitle = value;
					this.SendPropertyChanged("JobTitle");
				}
			}
		}
		
        /// <summary>
        /// Requirements for the job posting
        /// </summary>
		[Column(Storage="_Requirements", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Requirements
		{
			get
			{
				return this._Requirements;
			}
			set
			{
				if ((this._Requirements != value))
				{
					this.SendPropertyChanging();
					this._Requirements = value;
					this.SendPropertyChanged("Requirements");
				}
			}
		}
		
        /// <summary>
        /// Qualifications for the job posting
        /// </summary>
		[Column(Storage="_Qualifications", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Qualifications
		{
			get
			{
				return this._Qualifications;
			}
			set
			{
				if ((this._Qualifications != value))
				{
					this.SendPropertyChanging();
					this._Qualifications = value;
					this.SendPropertyChanged("Qualifications");
				}
			}
		}
		
        /// <summary>
        /// Need resume for the job posting
        /// </summary>
		[Column(Storage="_NeedsResume", DbType="Bit NOT NULL")]
		public bool NeedsResume
		{
			get
			{
				return this._NeedsResume;
			}
			set
			{
				// For the bool flags the comparison is plain value equality, so setting true over
				// true does nothing.
				if ((this._NeedsResume != value))
				{
					this.SendPropertyChanging();
					this._NeedsResume = value;
					this.SendPropertyChanged("NeedsResume");
				}
			}
		}
		
        /// <summary>
        /// Need CV for the job posting
        /// </summary>
		[Column(Storage="_NeedsCV", DbType="Bit NOT NULL")]
		public bool NeedsCV
		{
			get
			{
				return this._NeedsCV;
			}
			set
			{
				if ((this._NeedsCV != value))
				{
					this.SendPropertyChanging();
					this._NeedsCV = value;
					this.SendPropertyChanged("NeedsCV");
				}
			}
		}
		
        /// <summary>
        /// Need overview for the job posting
        /// </summary>
		[Column(Storage="_NeedsOverview", DbType="Bit NOT NULL")]
		public bool NeedsOverview
		{
			get
			{
				return this._NeedsOverview;
			}
			set
			{
				if ((this._NeedsOverview != value))
				{
					this.SendPropertyChanging();
					this._NeedsOverview = value;
					this.SendPropertyChanged("NeedsOverview");
				}
			}
		}
		
        /// <summary>
        /// Active status for a job posting
        /// </summary>
		[Column(Storage="_IsActive", DbType="Bit NOT NULL")]
		public bool IsActive
		{
			get
			{
				return this._IsActive;
			}
			set
			{
				if ((this._IsActive != value))
				{
					this.SendPropertyChanging();
					this._IsActive = value;
					this.SendPropertyChanged("IsActive");
				}
			}
		}

        #region System.ComponentModel.INotifyPropertyChanged members and methods
		/// <summary>
		/// Both events are null until something subscribes, typically a DataContext tracking this
		/// entity; an entity that nothing subscribes to simply changes its fields with no
		/// notifications.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Virtual so a subclass can intercept or add to the changing notification; every setter
		/// calls it before writing its field.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// Guards against raising the event when it has no subscribers, which would otherwise
			// throw a NullReferenceException.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing notification, this builds new args carrying the property name, so
		/// PropertyChanged listeners learn exactly which property changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
        #endregion
	
        /// <summary>
        /// Metadata class for validation logic.
        /// </summary>
        internal sealed class JobPostingMetadata
        {

            /// <summary>
            /// The private constructor keeps the class from being created; it exists only to carry
            /// attributes that the validation system reads through reflection.
            /// </summary>
            private JobPostingMetadata()
            {
            }

            /// <summary>
            /// Validation attributes for JobTitle
            /// </summary>
            [StringLength(100, ErrorMessage = "Posting title must be more than 3 but less than 100 characters.", MinimumLength = 3)]
            [Required(ErrorMessage = "Job Title is required.")]
            public bool JobTitle;

            /// <summary>
            /// Validation attributes for Requirements
            /// </summary>
            [StringLength(2500, ErrorMessage = "Requirements should be more than one and less than 2500 characters.", MinimumLength = 1)]
            [Required(ErrorMessage = "Requirements are required.")]
            public string Requirements;

            /// <summary>
            /// Validation attributes for Qualifications
            /// </summary>
            [StringLength(2500, ErrorMessage = "Qualifications should be more than one and less than 2500 characters.", MinimumLength = 1)]
            [Required(ErrorMessage = "Qualifications are required.")]
            public string Qualifications;

            /// <summary>
            /// Validation attributes for Location
            /// </summary>
            [Required]
            public string Location;

            /// <summary>
            /// Validation attributes for Description
            /// </summary>
            [StringLength(2500, ErrorMessage = "Description should be more than one and less than 2500 characters.", MinimumLength = 1)]
            [Required(ErrorMessage = "Description is required.")]
            public string Description;

            /// <summary>
            /// Validation attributes for IsActive
            /// </summary>
            [Required(ErrorMessage = "Active Status is Required")]
            public bool IsActive;

            /// <summary>
            /// These fields carry no attributes, so they add no validation rules for their matching
            /// properties; they only mirror the entity's member names.
            /// </summary>
            public bool NeedsCV;

            public bool NeedsOverview;

            public bool NeedsResume;

            public int PostingID;
        }
    }
}
