/*
 * Client-side records for interviews and job postings, plus the context that loads them from the
 * recruiting service and sends edits back. Every property setter runs the attribute checks on the
 * new value before it raises the change notifications, so the context can track each edit.
 * RecruitingContext keeps one entity set per record type, in a container it builds from
 * CreateEntityContainer. Its query methods build a named request that fetches nothing until the
 * caller passes it to the context to load, and the loaded records land in those sets. The nested
 * service contract lists the async Begin/End pairs that each query name and the change submission
 * map onto.
 */
namespace Recruit.Web {
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.Windows.Ria;
    using System.Windows.Ria.Services;
    
    
    /// <summary>
    /// The data contract namespace must match the one the service uses for this type, or the
    /// members won't line up when records are read from or written to the wire.
    /// </summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Recruit.Web")]
    public sealed class Interview : Entity {
        
        /// <summary>
        /// Backing fields for the properties below. A setter writes its field only after the check
        /// passes, and GetIdentity reads _interviewID directly rather than going through the
        /// property.
        /// </summary>
        private int _applicantID;
        
        private string _body;
        
        private System.DateTime _end;
        
        private string _exceptionAppointments;
        
        private string _importance;
        
        private int _interviewID;
        
        private bool _isAllDayEvent;
        
        private string _location;
        
        private int _postingID;
        
        private string _recurrencePattern;
        
        private System.DateTime _start;
        
        private string _subject;
        
        private string _timeZoneString;
        
        private int _type;
        
        private string _url;
        
        /// <summary>
        /// Leaves every field at its default: ints 0, strings null, bools false and both dates
        /// DateTime.MinValue. A new Interview therefore has key 0 until InterviewID is set.
        /// </summary>
        public Interview() {
        }
        
        /// <summary>
        /// No attribute limits this value, so any int passes ValidateProperty, including 0 and
        /// negative numbers.
        /// </summary>
        [DataMember()]
        public int ApplicantID {
            get {
                return this._applicantID;
            }
            // Assigning the value already held does nothing: there is no check and no event.
            // Otherwise the value is checked first, and a failed check throws before
            // RaiseDataMemberChanging, so the field and change tracking keep the old value.
            // Changing is raised before the assignment and Changed after it, so listeners can see
            // the state on both sides of the edit.
            set {
                if ((this._applicantID != value)) {
                    this.ValidateProperty("ApplicantID", value);
                    this.RaiseDataMemberChanging("ApplicantID");
                    this._applicantID = value;
                    this.RaiseDataMemberChanged("ApplicantID");
                }
            }
        }
        
        /// <summary>
        /// StringLength(500) rejects text longer than 500 characters. There is no Required
        /// attribute, so null and empty text pass.
        /// </summary>
        [DataMember()]
        [StringLength(500)]
        public string Body {
            get {
                return this._body;
            }
            set {
                if ((this._body != value)) {
                    this.ValidateProperty("Body", value);
                    this.RaiseDataMemberChanging("Body");
                    this._body = value;
                    this.RaiseDataMemberChanged("Body");
                }
            }
        }
        
        /// <summary>
        /// Start and End carry no attributes, so ValidateProperty accepts any DateTime here,
        /// whatever the other one holds.
        /// </summary>
        [DataMember()]
        public System.DateTime End {
            get {
                return this._end;
            }
            set {
                if ((this._end != value)) {
                    this.ValidateProperty("End", value);
                    this.RaiseDataMemberChanging("End");
                    this._end = value;
                    this.RaiseDataMemberChanged("End");
                }
            }
        }
        
        /// <summary>
        /// At 4000 characters this is the largest length limit on the type. Null passes because the
        /// field is optional.
        /// </summary>
        [DataMember()]
        [StringLength(4000)]
        public string ExceptionAppointments {
            get {
                return this._exceptionAppointments;
            }
            set {
                if ((this._exceptionAppointments != value)) {
                    this.ValidateProperty("ExceptionAppointments", value);
                    this.RaiseDataMemberChanging("ExceptionAppointments");
                    this._exceptionAppointments = value;
                    this.RaiseDataMemberChanged("ExceptionAppointments");
                }
            }
        }
        
        /// <summary>
        /// Importance is held as text of at most 20 characters, not as a number, so any string that
        /// short is accepted.
        /// </summary>
        [DataMember()]
        [StringLength(20)]
        public string Importance {
            get {
                return this._importance;
            }
            set {
                if ((this._importance != value)) {
                    this.ValidateProperty("Importance", value);
                    this.RaiseDataMemberChanging("Importance");
                    this._importance = value;
                    this.RaiseDataMemberChanged("Importance");
                }
            }
        }
        
        /// <summary>
        /// [Key] marks this as the record's identity. GetIdentity returns the same field, so the
        /// two always agree.
        /// </summary>
        [DataMember()]
        [Key()]
        public int InterviewID {
            get {
                return this._interviewID;
            }
            set {
                if ((this._interviewID != value)) {
                    this.ValidateProperty("InterviewID", value);
                    this.RaiseDataMemberChanging("InterviewID");
                    this._interviewID = value;
                    this.RaiseDataMemberChanged("InterviewID");
                }
            }
        }
        
        [DataMember()]
        public bool IsAllDayEvent {
            get {
                return this._isAllDayEvent;
            }
            set {
                if ((this._isAllDayEvent != value)) {
                    this.ValidateProperty("IsAllDayEvent", value);
                    this.RaiseDataMemberChanging("IsAllDayEvent");
                    this._isAllDayEvent = value;
                    this.RaiseDataMemberChanged("IsAllDayEvent");
                }
            }
        }
        
        /// <summary>
        /// Up to 200 characters and optional. The JobPosting Location limit is 50, so a posting's
        /// location always fits here.
        /// </summary>
        [DataMember()]
        [StringLength(200)]
        public string Location {
            get {
                return this._location;
            }
            set {
                if ((this._location != value)) {
                    this.ValidateProperty("Location", value);
                    this.RaiseDataMemberChanging("Location");
                    this._location = value;
                    this.RaiseDataMemberChanged("Location");
                }
            }
        }
        
        /// <summary>
        /// Holds a posting number by value only. No association ties it to a JobPosting in this
        /// code, so nothing on the client checks that such a posting exists.
        /// </summary>
        [DataMember()]
        public int PostingID {
            get {
                return this._postingID;
            }
            set {
                if ((this._postingID != value)) {
                    this.ValidateProperty("PostingID", value);
                    this.RaiseDataMemberChanging("PostingID");
                    this._postingID = value;
                    this.RaiseDataMemberChanged("PostingID");
                }
            }
        }
        
        /// <summary>
        /// RecurrencePattern, Subject and TimeZoneString share the 100-character limit, and none of
        /// them is required.
        /// </summary>
        [DataMember()]
        [StringLength(100)]
        public string RecurrencePattern {
            get {
                return this._recurrencePattern;
            }
            set {
                if ((this._recurrencePattern != value)) {
                    this.ValidateProperty("RecurrencePattern", value);
                    this.RaiseDataMemberChanging("RecurrencePattern");
                    this._recurrencePattern = value;
                    this.RaiseDataMemberChanged("RecurrencePattern");
                }
            }
        }
        
        /// <summary>
        /// Like End, Start has no attribute, so every DateTime value is accepted.
        /// </summary>
        [DataMember()]
        public System.DateTime Start {
            get {
                return this._start;
            }
            set {
                if ((this._start != value)) {
                    this.ValidateProperty("Start", value);
                    this.RaiseDataMemberChanging("Start");
                    this._start = value;
                    this.RaiseDataMemberChanged("Start");
                }
            }
        }
        
        [DataMember()]
        [StringLength(100)]
        public string Subject {
            get {
                return this._subject;
            }
            set {
                if ((this._subject != value)) {
                    this.ValidateProperty("Subject", value);
                    this.RaiseDataMemberChanging("Subject");
                    this._subject = value;
                    this.RaiseDataMemberChanged("Subject");
                }
            }
        }
        
        [DataMember()]
        [StringLength(100)]
        public string TimeZoneString {
            get {
                return this._timeZoneString;
            }
            set {
                if ((this._timeZoneString != value)) {
                    this.ValidateProperty("TimeZoneString", value);
                    this.RaiseDataMemberChanging("TimeZoneString");
                    this._timeZoneString = value;
                    this.RaiseDataMemberChanged("TimeZoneString");
                }
            }
        }
        
        /// <summary>
        /// A plain int with no range attribute, so any value passes the check.
        /// </summary>
        [DataMember()]
        public int Type {
            get {
                return this._type;
            }
            set {
                if ((this._type != value)) {
                    this.ValidateProperty("Type", value);
                    this.RaiseDataMemberChanging("Type");
                    this._type = value;
                    this.RaiseDataMemberChanged("Type");
                }
            }
        }
        
        /// <summary>
        /// Only the length is checked here, up to 200 characters. The text is not checked for any
        /// URL form.
        /// </summary>
        [DataMember()]
        [StringLength(200)]
        public string URL {
            get {
                return this._url;
            }
            set {
                if ((this._url != value)) {
                    this.ValidateProperty("URL", value);
                    this.RaiseDataMemberChanging("URL");
                    this._url = value;
                    this.RaiseDataMemberChanged("URL");
                }
            }
        }
        
        /// <summary>
        /// Returns the key boxed as an object. The entity set uses this value to tell records
        /// apart, so two loaded Interviews that both have InterviewID 7 count as the same record.
        /// </summary>
        public override object GetIdentity() {
            return this._interviewID;
        }
    }
    
    /// <summary>
    /// A job posting whose text fields carry Required and length rules with their own error
    /// messages. ValidateProperty reports those messages when a setter is given a value that breaks
    /// a rule.
    /// </summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Recruit.Web")]
    public sealed class JobPosting : Entity {
        
        /// <summary>
        /// Backing fields. Setters only write them after the attribute checks succeed, and
        /// GetIdentity reads _postingID directly.
        /// </summary>
        private string _description;
        
        private bool _isActive;
        
        private string _jobTitle;
        
        private string _location;
        
        private bool _needsCV;
        
        private bool _needsOverview;
        
        private bool _needsResume;
        
        private int _postingID;
        
        private string _qualifications;
        
        private string _requirements;
        
        /// <summary>
        /// A new posting starts with every text field null and every flag false. The Required rules
        /// below are only checked when each text property is assigned through its setter.
        /// </summary>
        public JobPosting() {
        }
        
        /// <summary>
        /// The length must be from 1 to 2500 characters. An empty string fails, and a
        /// 2501-character text fails with the length message; null is caught by Required.
        /// </summary>
        [DataMember()]
        [StringLength(2500, ErrorMessage="Description should be more than one and less than 2500 characters.", MinimumLength=1)]
        [Required(ErrorMessage="Description is required.")]
        public string Description {
            get {
                return this._description;
            }
            set {
                if ((this._description != value)) {
                    this.ValidateProperty("Description", value);
                    this.RaiseDataMemberChanging("Description");
                    this._description = value;
                    this.RaiseDataMemberChanged("Description");
                }
            }
        }
        
        /// <summary>
        /// Required only rejects null or empty text, which a bool never holds, so both true and
        /// false pass this check.
        /// </summary>
        [DataMember()]
        [Required(ErrorMessage="Active Status is Required")]
        public bool IsActive {
            get {
                return this._isActive;
            }
            set {
                if ((this._isActive != value)) {
                    this.ValidateProperty("IsActive", value);
                    this.RaiseDataMemberChanging("IsActive");
                    this._isActive = value;
                    this.RaiseDataMemberChanged("IsActive");
                }
            }
        }
        
        /// <summary>
        /// MinimumLength is inclusive. "Dev" (3 characters) passes, "QA" (2 characters) fails with
        /// the length message, and anything over 100 characters fails too.
        /// </summary>
        [DataMember()]
        [StringLength(100, ErrorMessage="Posting title must be more than 3 but less than 100 characters.", MinimumLength=3)]
        [Required(ErrorMessage="Job Title is required.")]
        public string JobTitle {
            get {
                return this._jobTitle;
            }
            set {
                if ((this._jobTitle != value)) {
                    this.ValidateProperty("JobTitle", value);
                    this.RaiseDataMemberChanging("JobTitle");
                    this._jobTitle = value;
                    this.RaiseDataMemberChanged("JobTitle");
                }
            }
        }
        
        /// <summary>
        /// Required with a 50-character limit, and both use the default error messages because none
        /// are given.
        /// </summary>
        [DataMember()]
        [Required()]
        [StringLength(50)]
        public string Location {
            get {
                return this._location;
            }
            set {
                if ((this._location != value)) {
                    this.ValidateProperty("Location", value);
                    this.RaiseDataMemberChanging("Location");
                    this._location = value;
                    this.RaiseDataMemberChanged("Location");
                }
            }
        }
        
        /// <summary>
        /// NeedsCV, NeedsOverview and NeedsResume have no checks, so any combination of the three
        /// flags is accepted.
        /// </summary>
        [DataMember()]
        public bool NeedsCV {
            get {
                return this._needsCV;
            }
            set {
                if ((this._needsCV != value)) {
                    this.ValidateProperty("NeedsCV", value);
                    this.RaiseDataMemberChanging("NeedsCV");
                    this._needsCV = value;
                    this.RaiseDataMemberChanged("NeedsCV");
                }
            }
        }
        
        [DataMember()]
        public bool NeedsOverview {
            get {
                return this._needsOverview;
            }
            set {
                if ((this._needsOverview != value)) {
                    this.ValidateProperty("NeedsOverview", value);
                    this.RaiseDataMemberChanging("NeedsOverview");
                    this._needsOverview = value;
                    this.RaiseDataMemberChanged("NeedsOverview");
                }
            }
        }
        
        [DataMember()]
        public bool NeedsResume {
            get {
                return this._needsResume;
            }
            set {
                if ((this._needsResume != value)) {
                    this.ValidateProperty("NeedsResume", value);
                    this.RaiseDataMemberChanging("NeedsResume");
                    this._needsResume = value;
                    this.RaiseDataMemberChanged("NeedsResume");
                }
            }
        }
        
        /// <summary>
        /// [Key] makes PostingID the record's identity; GetIdentity returns the same field.
        /// </summary>
        [DataMember()]
        [Key()]
        public int PostingID {
            get {
                return this._postingID;
            }
            set {
                if ((this._postingID != value)) {
                    this.ValidateProperty("PostingID", value);
                    this.RaiseDataMemberChanging("PostingID");
                    this._postingID = value;
                    this.RaiseDataMemberChanged("PostingID");
                }
            }
        }
        
        /// <summary>
        /// The same 1-to-2500 character rule as Description. A value that is null or empty fails
        /// Required.
        /// </summary>
        [DataMember()]
        [StringLength(2500, ErrorMessage="Qualifications should be more than one and less than 2500 characters.", MinimumLength=1)]
        [Required(ErrorMessage="Qualifications are required.")]
        public string Qualifications {
            get {
                return this._qualifications;
            }
            set {
                if ((this._qualifications != value)) {
                    this.ValidateProperty("Qualifications", value);
                    this.RaiseDataMemberChanging("Qualifications");
                    this._qualifications = value;
                    this.RaiseDataMemberChanged("Qualifications");
                }
            }
        }
        
        /// <summary>
        /// The same rules as Qualifications, with the attributes listed in the other order.
        /// </summary>
        [DataMember()]
        [Required(ErrorMessage="Requirements are required.")]
        [StringLength(2500, ErrorMessage="Requirements should be more than one and less than 2500 characters.", MinimumLength=1)]
        public string Requirements {
            get {
                return this._requirements;
            }
            set {
                if ((this._requirements != value)) {
                    this.ValidateProperty("Requirements", value);
                    this.RaiseDataMemberChanging("Requirements");
                    this._requirements = value;
                    this.RaiseDataMemberChanged("Requirements");
                }
            }
        }
        
        /// <summary>
        /// Returns the posting key boxed as an object, which the entity set uses to tell postings
        /// apart.
        /// </summary>
        public override object GetIdentity() {
            return this._postingID;
        }
    }
    
    /// <summary>
    /// The 'RecruitingContext' domain context.
    /// </summary>
    public sealed class RecruitingContext : DomainContext {
        
        /// <summary>
        /// The service path is relative, so it resolves against where the application was loaded
        /// from. All three constructors end in the DomainClient constructor.
        /// </summary>
        public RecruitingContext() : 
                this(new WebDomainClient<IRecruitingServiceContract>(new System.Uri("Recruit-Web-RecruitingService.svc", System.UriKind.Relative))) {
        }

        /// <summary>
        /// Lets the caller point the context at a different service address while keeping the same
        /// contract.
        /// </summary>
        public RecruitingContext(System.Uri serviceUri) : 
                this(new WebDomainClient<IRecruitingServiceContract>(serviceUri)) {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="RecruitingContext"/> class with the specified <paramref name="domainClient"/>.
        /// </summary>
        public RecruitingContext(DomainClient domainClient) : 
                base(domainClient) {
        }
        
        /// <summary>
        /// Each set property looks up the set the container registered for that type. The container
        /// comes from CreateEntityContainer, and all four types are registered there, so these
        /// lookups find their sets.
        /// </summary>
        public EntitySet<ActionHistory> ActionHistories {
            get {
                return this.EntityContainer.GetEntitySet<ActionHistory>();
            }
        }
        
        public EntitySet<Applicant> Applicants {
            get {
                return this.EntityContainer.GetEntitySet<Applicant>();
            }
        }
        
        public EntitySet<Interview> Interviews {
            get {
                return this.EntityContainer.GetEntitySet<Interview>();
            }
        }
        
        public EntitySet<JobPosting> JobPostings {
            get {
                return this.EntityContainer.GetEntitySet<JobPosting>();
            }
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery{ActionHistory}"/> instance that represents a call to the 'GetActionHistories' query.
        /// </summary>
        public EntityQuery<ActionHistory> GetActionHistoriesQuery() {
            // ValidateMethod checks the call against the context's operations before the query is
            // built. A method without parameters passes null.
            this.ValidateMethod("GetActionHistoriesQuery", null);
            // The query name must match the Begin/End pair in the service contract. The false
            // marks the query as free of side effects, and the true lets callers add further LINQ
            // operators before loading.
            return this.CreateQuery<ActionHistory>("GetActionHistories", null, false, true);
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery{Applicant}"/> instance that represents a call to the 'GetApplicants' query.
        /// </summary>
        public EntityQuery<Applicant> GetApplicantsQuery() {
            this.ValidateMethod("GetApplicantsQuery", null);
            return this.CreateQuery<Applicant>("GetApplicants", null, false, true);
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery{ActionHistory}"/> instance that represents a call to the 'GetHistoryForApplicant' query.
        /// </summary>
        public EntityQuery<ActionHistory> GetHistoryForApplicantQuery(int applicantID) {
            // The dictionary key must match the parameter name of the service operation. For
            // example, GetHistoryForApplicantQuery(42) sends applicantID = 42.
            System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
            parameters.Add("applicantID", applicantID);
            // The parameter values are checked before the query is built, so an invalid call fails
            // here rather than at load time.
            this.ValidateMethod("GetHistoryForApplicantQuery", parameters);
            return this.CreateQuery<ActionHistory>("GetHistoryForApplicant", parameters, false, true);
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery{ActionHistory}"/> instance that represents a call to the 'GetHistoryForInterview' query.
        /// </summary>
        public EntityQuery<ActionHistory> GetHistoryForInterviewQuery(int interviewID) {
            // Same pattern as the applicant history query, keyed by interviewID.
            System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
            parameters.Add("interviewID", interviewID);
            this.ValidateMethod("GetHistoryForInterviewQuery", parameters);
            return this.CreateQuery<ActionHistory>("GetHistoryForInterview", parameters, false, true);
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery{ActionHistory}"/> instance that represents a call to the 'GetHistoryForJob' query.
        /// </summary>
        public EntityQuery<ActionHistory> GetHistoryForJobQuery(int jobID) {
            // The key is "jobID", matching the jobID parameter of BeginGetHistoryForJob, even
            // though postings elsewhere use PostingID.
            System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
            parameters.Add("jobID", jobID);
            this.ValidateMethod("GetHistoryForJobQuery", parameters);
            return this.CreateQuery<ActionHistory>("GetHistoryForJob", parameters, false, true);
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery{Interview}"/> instance that represents a call to the 'GetInterviews' query.
        /// </summary>
        public EntityQuery<Interview> GetInterviewsQuery() {
            // The query sends no filter, so whatever the server returns for GetInterviews is
            // loaded into Interviews.
            this.ValidateMethod("GetInterviewsQuery", null);
            return this.CreateQuery<Interview>("GetInterviews", null, false, true);
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery{JobPosting}"/> instance that represents a call to the 'GetJobPostings' query.
        /// </summary>
        public EntityQuery<JobPosting> GetJobPostingsQuery() {
            // Loads into the same JobPostings set that GetOpenJobPostingsQuery fills, so results
            // from both queries share that one set.
            this.ValidateMethod("GetJobPostingsQuery", null);
            return this.CreateQuery<JobPosting>("GetJobPostings", null, false, true);
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery{Applicant}"/> instance that represents a call to the 'GetLastMonthApplicants' query.
        /// </summary>
        public EntityQuery<Applicant> GetLastMonthApplicantsQuery() {
            // The client sends no dates, so the server alone decides which applicants count as
            // last month's.
            this.ValidateMethod("GetLastMonthApplicantsQuery", null);
            return this.CreateQuery<Applicant>("GetLastMonthApplicants", null, false, true);
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery{Interview}"/> instance that represents a call to the 'GetNextInterviews' query.
        /// </summary>
        public EntityQuery<Interview> GetNextInterviewsQuery() {
            // No parameters are sent, so the server alone decides which interviews count as next.
            this.ValidateMethod("GetNextInterviewsQuery", null);
            return this.CreateQuery<Interview>("GetNextInterviews", null, false, true);
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery{JobPosting}"/> instance that represents a call to the 'GetOpenJobPostings' query.
        /// </summary>
        public EntityQuery<JobPosting> GetOpenJobPostingsQuery() {
            // The server does the filtering to open postings; the client sends nothing extra.
            this.ValidateMethod("GetOpenJobPostingsQuery", null);
            return this.CreateQuery<JobPosting>("GetOpenJobPostings", null, false, true);
        }

        /// <summary>
        /// The base class calls this to build the container that backs the entity set properties
        /// above.
        /// </summary>
        protected override EntityContainer CreateEntityContainer() {
            return new RecruitingContextEntityContainer();
        }
        
        /// <summary>
        /// Each query is an async Begin/End pair marked AsyncPattern. A service-side failure comes
        /// back as the DomainServiceFault type named in each FaultContract.
        /// </summary>
        [ServiceContract()]
        public interface IRecruitingServiceContract {
            
            /// <summary>
            /// Contract method corresponding to EntityQuery member 'GetActionHistories'.
            /// </summary>
            [OperationContract(AsyncPattern=true, Action="http://tempuri.org/RecruitingService/GetActionHistories", ReplyAction="http://tempuri.org/RecruitingService/GetActionHistoriesResponse")]
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/RecruitingService/GetActionHistoriesDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            System.IAsyncResult BeginGetActionHistories(System.AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// End async method corresponding to EntityQuery member 'GetActionHistories'.
            /// </summary>
            QueryResult<ActionHistory> EndGetActionHistories(System.IAsyncResult result);
            
            /// <summary>
            /// Contract method corresponding to EntityQuery member 'GetHistoryForApplicant'.
            /// </summary>
            [OperationContract(AsyncPattern=true, Action="http://tempuri.org/RecruitingService/GetHistoryForApplicant", ReplyAction="http://tempuri.org/RecruitingService/GetHistoryForApplicantResponse")]
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/RecruitingService/GetHistoryForApplicantDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            System.IAsyncResult BeginGetHistoryForApplicant(int applicantID, System.AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// End async method corresponding to EntityQuery member 'GetHistoryForApplicant'.
            /// </summary>
            QueryResult<ActionHistory> EndGetHistoryForApplicant(System.IAsyncResult result);
            
            /// <summary>
            /// Contract method corresponding to EntityQuery member 'GetHistoryForJob'.
            /// </summary>
            [OperationContract(AsyncPattern=true, Action="http://tempuri.org/RecruitingService/GetHistoryForJob", ReplyAction="http://tempuri.org/RecruitingService/GetHistoryForJobResponse")]
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/RecruitingService/GetHistoryForJobDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            System.IAsyncResult BeginGetHistoryForJob(int jobID, System.AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// End async method corresponding to EntityQuery member 'GetHistoryForJob'.
            /// </summary>
            QueryResult<ActionHistory> EndGetHistoryForJob(System.IAsyncResult result);
            
            /// <summary>
            /// Contract method corresponding to EntityQuery member 'GetHistoryForInterview'.
            /// </summary>
            [OperationContract(AsyncPattern=true, Action="http://tempuri.org/RecruitingService/GetHistoryForInterview", ReplyAction="http://tempuri.org/RecruitingService/GetHistoryForInterviewResponse")]
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/RecruitingService/GetHistoryForInterviewDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            System.IAsyncResult BeginGetHistoryForInterview(int interviewID, System.AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// End async method corresponding to EntityQuery member 'GetHistoryForInterview'.
            /// </summary>
            QueryResult<ActionHistory> EndGetHistoryForInterview(System.IAsyncResult result);
            
            /// <summary>
            /// Contract method corresponding to EntityQuery member 'GetApplicants'.
            /// </summary>
            [OperationContract(AsyncPattern=true, Action="http://tempuri.org/RecruitingService/GetApplicants", ReplyAction="http://tempuri.org/RecruitingService/GetApplicantsResponse")]
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/RecruitingService/GetApplicantsDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            System.IAsyncResult BeginGetApplicants(System.AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// End async method corresponding to EntityQuery member 'GetApplicants'.
            /// </summary>
            QueryResult<Applicant> EndGetApplicants(System.IAsyncResult result);
            
            /// <summary>
            /// Contract method corresponding to EntityQuery member 'GetLastMonthApplicants'.
            /// </summary>
            [OperationContract(AsyncPattern=true, Action="http://tempuri.org/RecruitingService/GetLastMonthApplicants", ReplyAction="http://tempuri.org/RecruitingService/GetLastMonthApplicantsResponse")]
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/RecruitingService/GetLastMonthApplicantsDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            System.IAsyncResult BeginGetLastMonthApplicants(System.AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// End async method corresponding to EntityQuery member 'GetLastMonthApplicants'.
            /// </summary>
            QueryResult<Applicant> EndGetLastMonthApplicants(System.IAsyncResult result);
            
            /// <summary>
            /// Contract method corresponding to EntityQuery member 'GetInterviews'.
            /// </summary>
            [OperationContract(AsyncPattern=true, Action="http://tempuri.org/RecruitingService/GetInterviews", ReplyAction="http://tempuri.org/RecruitingService/GetInterviewsResponse")]
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/RecruitingService/GetInterviewsDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            System.IAsyncResult BeginGetInterviews(System.AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// End async method corresponding to EntityQuery member 'GetInterviews'.
            /// </summary>
            QueryResult<Interview> EndGetInterviews(System.IAsyncResult result);
            
            /// <summary>
            /// Contract method corresponding to EntityQuery member 'GetNextInterviews'.
            /// </summary>
            [OperationContract(AsyncPattern=true, Action="http://tempuri.org/RecruitingService/GetNextInterviews", ReplyAction="http://tempuri.org/RecruitingService/GetNextInterviewsResponse")]
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/RecruitingService/GetNextInterviewsDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            System.IAsyncResult BeginGetNextInterviews(System.AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// End async method corresponding to EntityQuery member 'GetNextInterviews'.
            /// </summary>
            QueryResult<Interview> EndGetNextInterviews(System.IAsyncResult result);
            
            /// <summary>
            /// Contract method corresponding to EntityQuery member 'GetJobPostings'.
            /// </summary>
            [OperationContract(AsyncPattern=true, Action="http://tempuri.org/RecruitingService/GetJobPostings", ReplyAction="http://tempuri.org/RecruitingService/GetJobPostingsResponse")]
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/RecruitingService/GetJobPostingsDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            System.IAsyncResult BeginGetJobPostings(System.AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// End async method corresponding to EntityQuery member 'GetJobPostings'.
            /// </summary>
            QueryResult<JobPosting> EndGetJobPostings(System.IAsyncResult result);
            
            /// <summary>
            /// Contract method corresponding to EntityQuery member 'GetOpenJobPostings'.
            /// </summary>
            [OperationContract(AsyncPattern=true, Action="http://tempuri.org/RecruitingService/GetOpenJobPostings", ReplyAction="http://tempuri.org/RecruitingService/GetOpenJobPostingsResponse")]
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/RecruitingService/GetOpenJobPostingsDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            System.IAsyncResult BeginGetOpenJobPostings(System.AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// End async method corresponding to EntityQuery member 'GetOpenJobPostings'.
            /// </summary>
            QueryResult<JobPosting> EndGetOpenJobPostings(System.IAsyncResult result);
            
            /// <summary>
            /// Contract method corresponding to Submit.
            /// </summary>
            [OperationContract(AsyncPattern=true, Action="http://tempuri.org/RecruitingService/SubmitChanges", ReplyAction="http://tempuri.org/RecruitingService/SubmitChangesResponse")]
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/RecruitingService/SubmitChangesDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            System.IAsyncResult BeginSubmitChanges(System.Collections.Generic.IEnumerable<ChangeSetEntry> changeSet, System.AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// End async method corresponding to Submit.
            /// </summary>
            System.Collections.Generic.IEnumerable<ChangeSetEntry> EndSubmitChanges(System.IAsyncResult result);
        }
        
        /// <summary>
        /// Registers the four record types with EntitySetOperations.All, so the client may add,
        /// edit and remove records of each type before submitting.
        /// </summary>
        internal sealed class RecruitingContextEntityContainer : EntityContainer {
            
            public RecruitingContextEntityContainer() {
                this.CreateEntitySet<ActionHistory>(EntitySetOperations.All);
                this.CreateEntitySet<Applicant>(EntitySetOperations.All);
                this.CreateEntitySet<Interview>(EntitySetOperations.All);
                this.CreateEntitySet<JobPosting>(EntitySetOperations.All);
            }
        }
    }
}
