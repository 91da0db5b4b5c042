/*
 * Scheduler appointment type that adds applicant, posting and interview IDs plus a body text to
 * Telerik's AppointmentBase. Each setter raises a change notification only when the value actually
 * changes. Copy and CopyFrom override the base so that duplicating an appointment carries these
 * four extra fields along with the base ones.
 */
using Telerik.Windows.Controls.Scheduler;


namespace Infrastructure.CustomClasses
{
    public class InterviewAppointment :AppointmentBase
    {
        
        #region Properties
        private int _applicantID = default(int);
        /// <summary>
        /// Starts at 0 like the other IDs; assigning the current value again raises no
        /// PropertyChanged.
        /// </summary>
        public int ApplicantID
        {
            get
            {
                return _applicantID;
            }
            set
            {
                if (_applicantID != value)
                {
                    _applicantID = value;
                    OnPropertyChanged("ApplicantID");
                }
            }
        }

        private int _postingID = default(int);
        public int PostingID
        {
            get
            {
                return _postingID;
            }
            set
            {
                if (_postingID != value)
                {
                    _postingID = value;
                    OnPropertyChanged("PostingID");
                }
            }
        }

        private string _body = default(string);
        public string Body
        {
            get
            {
                return _body;
            }
            set
            {
                // String != compares contents, so assigning an equal but separate string instance
                // raises nothing.
                if (_body != value)
                {
                    _body = value;
                    OnPropertyChanged("Body");
                }
            }
        }

        private int _interviewID = default(int);
        public int InterviewID
        {
            get
            {
                return _interviewID;
            }
            set
            {
                if (_interviewID != value)
                {
                    _interviewID = value;
                    OnPropertyChanged("InterviewID");
                }
            }
        }
        #endregion

        public override IAppointment Copy()
        {
            // Building an InterviewAppointment keeps the copy's runtime type, so it has the four
            // extra properties for CopyFrom to fill.
            IAppointment appointment = new InterviewAppointment();
            appointment.CopyFrom(this);
            return appointment;
        }

        #region CopyFrom
        public override void CopyFrom(IAppointment other)
        {
            base.CopyFrom(other);

            // When other is a plain appointment the cast gives null, only base fields are copied,
            // and the four extra fields keep their current values (0 and null on a fresh copy).
            var source = other as InterviewAppointment;
            if (source != null)
            {
                this.ApplicantID = source.ApplicantID;
                this.PostingID = source.PostingID;
                this.Body = source.Body;
                this.InterviewID = source.InterviewID;

            }
        }
        #endregion


    }
}
