/*
 * Drives the add/edit form for a job posting, and is fed entirely by events. An AddJobEvent or
 * EditJobEvent loads activeJob, sets the heading and button text, and switches MainRegion to the
 * form. The add/edit command validates activeJob, then reports either the errors through
 * DisplayValidationErrorsEvent or the outcome through AddJobCompleteEvent or EditJobCompleteEvent;
 * cancel reports a null posting or false the same way. isNewJob is set by whichever start event
 * came last and picks which completion event is used.
 */
using Infrastructure.Helpers;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Commands;
using Microsoft.Practices.Composite.Regions;
using Recruit.Web;
using System.Collections.Generic;
using Infrastructure.Events;
using System.ComponentModel.DataAnnotations;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using ValidationResult = System.ComponentModel.DataAnnotations.ValidationResult;

namespace JobsModule.ViewModels
{
    public class AddEditJobViewModel : ViewModelBase
    {
        private readonly IEventAggregator eventAggregator;
        private readonly IRegionManager regionManager;
        public RecruitingContext context;

        private JobPosting _activeJob;
        /// <summary>
        /// The handlers below assign null before the new value, so this setter raises a change
        /// notification even when the same posting is set again; it only notifies when the
        /// reference differs.
        /// </summary>
        public JobPosting activeJob
        {
            get
            {
                return _activeJob;
            }
            set
            {
                if (_activeJob != value)
                {
                    _activeJob = value;
                    NotifyChanged("activeJob");
                }
            }
        }

        public bool isNewJob;

        private string _addEditString;
        public string AddEditString
        {
            get { return _addEditString; }
            set
            {
                if (_addEditString != value)
                {
                    _addEditString = value;
                    NotifyChanged("AddEditString");
                }
            }
        }

        private string _addEditButtonString;
        public string AddEditButtonString
        {
            get { return _addEditButtonString; }
            set
            {
                if (_addEditButtonString != value)
                {
                    _addEditButtonString = value;
                    NotifyChanged("AddEditButtonString");
                }
            }
        }

        public DelegateCommand<object> AddEditCommand { get; set; }
        public DelegateCommand<object> CancelCommand { get; set; }

        /// <summary>
        /// Any entry in Errors stops the add/edit command before attribute validation runs, and the
        /// entries' exception messages are sent instead.
        /// </summary>
        private ObservableCollection<ValidationError> _errors = new ObservableCollection<ValidationError>();
        private ObservableCollection<ValidationResult> _valResults = new ObservableCollection<ValidationResult>();

        public ObservableCollection<ValidationError> Errors
        {
            get { return _errors; }
        }

        public ObservableCollection<ValidationResult> ValResults
        {
            get { return _valResults; }
        }

        public SubscriptionToken addJobToken = new SubscriptionToken();
        public SubscriptionToken editJobToken = new SubscriptionToken();

        public AddEditJobViewModel(IEventAggregator eventAgg, IRegionManager regionmanager)
        {
            eventAggregator = eventAgg;
            regionManager = regionmanager;

            context = new RecruitingContext();

            AddEditCommand = new DelegateCommand<object>(AddEditJobCommand);
            CancelCommand = new DelegateCommand<object>(CancelAddEditCommand);

            SetSubscriptions();
        }

        /// <summary>
        /// Unsubscribing the stored token before subscribing again leaves one handler per event if
        /// this runs more than once.
        /// </summary>
        public void SetSubscriptions()
        {
            AddJobEvent addJobEvent = eventAggregator.GetEvent<AddJobEvent>();
            if (addJobToken != null) addJobEvent.Unsubscribe(addJobToken);
            addJobToken = addJobEvent.Subscribe(AddJobEventHandler);

            EditJobEvent editJobEvent = eventAggregator.GetEvent<EditJobEvent>();
            if (editJobToken != null) editJobEvent.Unsubscribe(editJobToken);
            editJobToken = editJobEvent.Subscribe(EditJobEventHandler);
        }

        public void AddJobEventHandler(bool isNew)
        {
            activeJob = null;
            // A new posting starts active, and isNewJob routes the later command and cancel to
            // AddJobCompleteEvent.
            activeJob = new JobPosting();
            activeJob.IsActive = true;
            isNewJob = true;
            AddEditString = "Add New Job Posting";
            AddEditButtonString = "Add Job";
            MakeMeActive(this.regionManager, "MainRegion", "AddEditJobView");
        }

        public void EditJobEventHandler(JobPosting editJob)
        {
            activeJob = null;
            // The posting arrives by reference from the listing, which has already begun an edit
            // on it. Form changes therefore land on that same object and are committed or
            // cancelled there.
            activeJob = editJob;
            isNewJob = false;
            AddEditString = "Edit Job Posting";
            AddEditButtonString = "Edit Job";
            MakeMeActive(this.regionManager, "MainRegion", "AddEditJobView");
            
        }

        public void AddEditJobCommand(object obj)
        {
            if (Errors.Count > 0)
            {
                List<string> errList = new List<string>();
                foreach (ValidationError err in Errors)
                {
                    errList.Add(err.Exception.Message);
                }
                eventAggregator.GetEvent<DisplayValidationErrorsEvent>().Publish(errList);
                return;
            }


            // Checks every property's data annotations (the final true) and appends the failures
            // to _valResults. Clearing it after publishing makes each attempt report only its own
            // messages; for example, two failing fields give a list of two strings.
            if (!Validator.TryValidateObject(activeJob,new ValidationContext(activeJob,null,null),_valResults,true))
            {
                List<string> errList = new List<string>();
                foreach (ValidationResult err in ValResults)
                {
                    errList.Add(err.ErrorMessage);
                }
                ValResults.Clear();
                eventAggregator.GetEvent<DisplayValidationErrorsEvent>().Publish(errList);
                return;
            }

            // Only the new-posting path sends the object itself; an edit reports just true,
            // because the listing already holds the edited instance.
            if (isNewJob)
            {
                eventAggregator.GetEvent<AddJobCompleteEvent>().Publish(activeJob);
            }
            else
            {
                eventAggregator.GetEvent<EditJobCompleteEvent>().Publish(true);                
            }
        }

        public void CancelAddEditCommand(object obj)
        {
            // Cancel mirrors the command: null tells the listing nothing was added, and false
            // tells it to discard the pending edit.
            if (isNewJob)
            {
                eventAggregator.GetEvent<AddJobCompleteEvent>().Publish(null);
            }
            else
            {
                eventAggregator.GetEvent<EditJobCompleteEvent>().Publish(false);                        
            }

        }

    }
}
