/*
 * Client-side RIA Services entity for one action history record, keyed by ActionID and serialized
 * under a fixed data-contract namespace. Each setter ignores a value equal to the current one.
 * Otherwise it validates the value against the property's attributes, then raises
 * DataMemberChanging, stores the field and raises DataMemberChanged, so the entity can track the
 * change and notify listeners. GetIdentity returns the key so entity sets can tell records apart.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Windows.Ria;

namespace Recruit.Web
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Recruit.Web")]
    public sealed class ActionHistory : Entity
    {
        private int _actionID;
        private int? _applicantID;
        private string _description;
        private int? _interviewID;
        private int? _postingID;
        private DateTime _timeStamp;

        public ActionHistory()
        {
        }

        /// <summary>
        /// Key marks ActionID as the identity; GetIdentity below returns the same field, so the two
        /// must stay in step.
        /// </summary>
        [Key]
        [DataMember]
        public int ActionID
        {
            get { return _actionID; }
            set
            {
                if (_actionID != value)
                {
                    ValidateProperty("ActionID", value);
                    RaiseDataMemberChanging("ActionID");
                    _actionID = value;
                    RaiseDataMemberChanged("ActionID");
                }
            }
        }

        /// <summary>
        /// The nullable IDs let a record point to an applicant, interview or posting, or to none;
        /// with int?, null != null is false, so clearing an ID that is already null does nothing.
        /// </summary>
        [DataMember]
        public int? ApplicantID
        {
            get { return _applicantID; }
            set
            {
                if (_applicantID != value)
                {
                    ValidateProperty("ApplicantID", value);
                    RaiseDataMemberChanging("ApplicantID");
                    _applicantID = value;
                    RaiseDataMemberChanged("ApplicantID");
                }
            }
        }

        /// <summary>
        /// StringLength(200) sets only a maximum: 200 characters pass, 201 fail validation, and
        /// null passes.
        /// </summary>
        [DataMember]
        [StringLength(200)]
        public string Description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    ValidateProperty("Description", value);
                    RaiseDataMemberChanging("Description");
                    _description = value;
                    RaiseDataMemberChanged("Description");
                }
            }
        }

        [DataMember]
        public int? InterviewID
        {
            get { return _interviewID; }
            set
            {
                if (_interviewID != value)
                {
                    ValidateProperty("InterviewID", value);
                    RaiseDataMemberChanging("InterviewID");
                    _interviewID = value;
                    RaiseDataMemberChanged("InterviewID");
                }
            }
        }

        [DataMember]
        public int? PostingID
        {
            get { return _postingID; }
            set
            {
                if (_postingID != value)
                {
                    ValidateProperty("PostingID", value);
                    RaiseDataMemberChanging("PostingID");
                    _postingID = value;
                    RaiseDataMemberChanged("PostingID");
                }
            }
        }

        /// <summary>
        /// A non-nullable DateTime, so a record whose time was never set carries DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set
            {
                if (_timeStamp != value)
                {
                    ValidateProperty("TimeStamp", value);
                    RaiseDataMemberChanging("TimeStamp");
                    _timeStamp = value;
                    RaiseDataMemberChanged("TimeStamp");
                }
            }
        }

        /// <summary>
        /// Returns the boxed key field directly, so two records with the same ActionID report equal
        /// identities.
        /// </summary>
        public override object GetIdentity()
        {
            return _actionID;
        }
    }
}
