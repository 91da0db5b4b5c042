/*
 * Client-side RIA Services entity for a job applicant, keyed by ApplicantID and serialized under a
 * fixed data-contract namespace. Every setter skips a value equal to the current one. Otherwise it
 * validates the new value against the DataAnnotations attributes on that property, then raises
 * DataMemberChanging, stores the field and raises DataMemberChanged. The attributes therefore
 * define the input rules: which fields are required, their length limits and the posting range.
 * GetIdentity returns the same ApplicantID field that the Key attribute marks.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Windows.Ria;

namespace Recruit.Web
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Recruit.Web")]
    public sealed class Applicant : Entity
    {
        private int _applicantID;
        private DateTime _applicationDate;
        private string _coverLetter;
        private string _email;
        private string _firstName;
        private string _lastName;
        private string _linkedIn;
        private string _notes;
        private string _overviewProject;
        private string _phoneNumber;
        private int _postingID;
        private string _projectRating;
        private string _resume;
        private string _source;
        private string _status;
        private string _website;

        public Applicant()
        {
        }

        /// <summary>
        /// GetIdentity returns the field this property sets, so the Key attribute and GetIdentity
        /// must change together.
        /// </summary>
        [DataMember]
        [Key]
        public int ApplicantID
        {
            get { return _applicantID; }
            set
            {
                if (_applicantID != value)
                {
                    // Validation comes before the changing notification, so the attributes are
                    // checked against the incoming value before the entity records any change; the
                    // other setters follow the same order.
                    ValidateProperty("ApplicantID", value);
                    RaiseDataMemberChanging("ApplicantID");
                    _applicantID = value;
                    RaiseDataMemberChanged("ApplicantID");
                }
            }
        }

        [Required(ErrorMessage = "Application Date is required.")]
        [DataMember]
        public DateTime ApplicationDate
        {
            // As a DateTime this always holds a value; a new Applicant starts at
            // DateTime.MinValue.
            get { return _applicationDate; }
            set
            {
                if (_applicationDate != value)
                {
                    ValidateProperty("ApplicationDate", value);
                    RaiseDataMemberChanging("ApplicationDate");
                    _applicationDate = value;
                    RaiseDataMemberChanged("ApplicationDate");
                }
            }
        }

        /// <summary>
        /// Only a 100-character maximum applies, with the default message; null and empty values
        /// pass because StringLength ignores null and has no minimum here.
        /// </summary>
        [StringLength(100)]
        [DataMember]
        public string CoverLetter
        {
            get { return _coverLetter; }
            set
            {
                if (_coverLetter != value)
                {
                    ValidateProperty("CoverLetter", value);
                    RaiseDataMemberChanging("CoverLetter");
                    _coverLetter = value;
                    RaiseDataMemberChanged("CoverLetter");
                }
            }
        }

        /// <summary>
        /// Required rejects null and, by default, an empty string; StringLength then needs 2 to 50
        /// characters, so a one-character value fails with the length message, two characters pass,
        /// and 51 fail.
        /// </summary>
        [DataMember]
        [Required(ErrorMessage = "Email address cannot be null.")]
        [StringLength(50, ErrorMessage = "Cannot be less than 2 or more than 50 letters.", MinimumLength = 2)]
        public string Email
        {
            get { return _email; }
            set
            {
                if (_email != value)
                {
                    ValidateProperty("Email", value);
                    RaiseDataMemberChanging("Email");
                    _email = value;
                    RaiseDataMemberChanged("Email");
                }
            }
        }

        /// <summary>
        /// Same rule as Email: required, 2 to 50 characters; a one-letter first name is rejected
        /// with the length message.
        /// </summary>
        [Required(ErrorMessage = "First Name cannot be null.")]
        [StringLength(50, ErrorMessage = "Cannot be less than 2 or more than 50 letters.", MinimumLength = 2)]
        [DataMember]
        public string FirstName
        {
            get { return _firstName; }
            set
            {
                if (_firstName != value)
                {
                    ValidateProperty("FirstName", value);
                    RaiseDataMemberChanging("FirstName");
                    _firstName = value;
                    RaiseDataMemberChanged("FirstName");
                }
            }
        }

        /// <summary>
        /// Same checks as FirstName in a different attribute order: null or empty fails Required,
        /// one character or more than 50 fails StringLength.
        /// </summary>
        [StringLength(50, ErrorMessage = "Cannot be less than 2 or more than 50 letters.", MinimumLength = 2)]
        [Required(ErrorMessage = "Last Name cannot be null.")]
        [DataMember]
        public string LastName
        {
            get { return _lastName; }
            set
            {
                if (_lastName != value)
                {
                    ValidateProperty("LastName", value);
                    RaiseDataMemberChanging("LastName");
                    _lastName = value;
                    RaiseDataMemberChanged("LastName");
                }
            }
        }

        /// <summary>
        /// Optional; up to 100 characters, and a 101-character value fails with the message shown.
        /// </summary>
        [DataMember]
        [StringLength(100, ErrorMessage = "LinkedIn profile address cannot be longer than 100 characters.")]
        public string LinkedIn
        {
            get { return _linkedIn; }
            set
            {
                if (_linkedIn != value)
                {
                    ValidateProperty("LinkedIn", value);
                    RaiseDataMemberChanging("LinkedIn");
                    _linkedIn = value;
                    RaiseDataMemberChanged("LinkedIn");
                }
            }
        }

        /// <summary>
        /// Optional free text capped at 2000 characters: 2000 pass, 2001 fail.
        /// </summary>
        [StringLength(2000, ErrorMessage = "Notes cannot be longer than 2000 characters.")]
        [DataMember]
        public string Notes
        {
            get { return _notes; }
            set
            {
                if (_notes != value)
                {
                    ValidateProperty("Notes", value);
                    RaiseDataMemberChanging("Notes");
                    _notes = value;
                    RaiseDataMemberChanged("Notes");
                }
            }
        }

        /// <summary>
        /// Optional, at most 100 characters, with the default length message.
        /// </summary>
        [StringLength(100)]
        [DataMember]
        public string OverviewProject
        {
            get { return _overviewProject; }
            set
            {
                if (_overviewProject != value)
                {
                    ValidateProperty("OverviewProject", value);
                    RaiseDataMemberChanging("OverviewProject");
                    _overviewProject = value;
                    RaiseDataMemberChanged("OverviewProject");
                }
            }
        }

        /// <summary>
        /// Required with a 20-character cap and no minimum: empty fails Required, and a
        /// 21-character number fails StringLength.
        /// </summary>
        [DataMember]
        [Required(ErrorMessage = "Phone number is required.")]
        [StringLength(20)]
        public string PhoneNumber
        {
            get { return _phoneNumber; }
            set
            {
                if (_phoneNumber != value)
                {
                    ValidateProperty("PhoneNumber", value);
                    RaiseDataMemberChanging("PhoneNumber");
                    _phoneNumber = value;
                    RaiseDataMemberChanged("PhoneNumber");
                }
            }
        }

        /// <summary>
        /// Range allows 1 through int.MaxValue, so 0, the value when no posting is chosen, fails
        /// as negative values do.
        /// </summary>
        [DataMember]
        [Range(1, int.MaxValue, ErrorMessage = "Applicant must be applying to a position.")]
        [Required(ErrorMessage = "Applicant must be applying to a posting.")]
        public int PostingID
        {
            get { return _postingID; }
            set
            {
                if (_postingID != value)
                {
                    // Because the field starts at 0, assigning 0 to a new Applicant returns at the
                    // equality check and never reaches this validation; any other out-of-range
                    // value, such as -1, does.
                    ValidateProperty("PostingID", value);
                    RaiseDataMemberChanging("PostingID");
                    _postingID = value;
                    RaiseDataMemberChanged("PostingID");
                }
            }
        }

        /// <summary>
        /// Optional, at most 20 characters.
        /// </summary>
        [StringLength(20)]
        [DataMember]
        public string ProjectRating
        {
            get { return _projectRating; }
            set
            {
                if (_projectRating != value)
                {
                    ValidateProperty("ProjectRating", value);
                    RaiseDataMemberChanging("ProjectRating");
                    _projectRating = value;
                    RaiseDataMemberChanged("ProjectRating");
                }
            }
        }

        /// <summary>
        /// Optional, at most 100 characters; the limit applies to the stored text's length only.
        /// </summary>
        [DataMember]
        [StringLength(100)]
        public string Resume
        {
            get { return _resume; }
            set
            {
                if (_resume != value)
                {
                    ValidateProperty("Resume", value);
                    RaiseDataMemberChanging("Resume");
                    _resume = value;
                    RaiseDataMemberChanged("Resume");
                }
            }
        }

        /// <summary>
        /// Optional, capped at 50 characters with its own message.
        /// </summary>
        [DataMember]
        [StringLength(50, ErrorMessage = "Source cannot be more than 50 characters.")]
        public string Source
        {
            get { return _source; }
            set
            {
                if (_source != value)
                {
                    ValidateProperty("Source", value);
                    RaiseDataMemberChanging("Source");
                    _source = value;
                    RaiseDataMemberChanged("Source");
                }
            }
        }

        /// <summary>
        /// Required, so null or empty is rejected; otherwise up to 50 characters, with the default
        /// length message.
        /// </summary>
        [StringLength(50)]
        [Required(ErrorMessage = "Status is required")]
        [DataMember]
        public string Status
        {
            get { return _status; }
            set
            {
                if (_status != value)
                {
                    ValidateProperty("Status", value);
                    RaiseDataMemberChanging("Status");
                    _status = value;
                    RaiseDataMemberChanged("Status");
                }
            }
        }

        /// <summary>
        /// Optional, at most 100 characters; 101 fail with the website message.
        /// </summary>
        [StringLength(100, ErrorMessage = "Website address cannot be longer than 100 characters.")]
        [DataMember]
        public string Website
        {
            get { return _website; }
            set
            {
                if (_website != value)
                {
                    ValidateProperty("Website", value);
                    RaiseDataMemberChanging("Website");
                    _website = value;
                    RaiseDataMemberChanged("Website");
                }
            }
        }

        /// <summary>
        /// Returns the key field boxed as an object; two Applicant objects with equal ApplicantID
        /// report equal identities.
        /// </summary>
        public override object GetIdentity()
        {
            return _applicantID;
        }
    }
}
