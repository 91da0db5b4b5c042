/*
 * Runs the job listing. It loads all postings into MyJobs, loads the action history of whichever
 * posting is selected, and starts an add or edit by publishing AddJobEvent or EditJobEvent to the
 * form. It then handles the matching completion events, saves through its own RecruitingContext,
 * and records an ActionHistory entry only after a successful submit. Finally it switches
 * MainRegion back to the listing. An edit is opened here with EditItem and closed with CommitEdit
 * or CancelEdit when EditJobCompleteEvent returns.
 */
using Infrastructure.Helpers;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Commands;
using Microsoft.Practices.Composite.Regions;
using Recruit.Web;
using Infrastructure.Events;
using Telerik.Windows.Data;

namespace JobsModule.ViewModels
{
    public class JobPostingViewModel : ViewModelBase
    {
        private readonly IEventAggregator eventAggregator;
        private readonly IRegionManager regionManager;
        public RecruitingContext context;

        public DelegateCommand<object> AddRecord { get; set; }
        public DelegateCommand<object> EditRecord { get; set; }
        public DelegateCommand<object> SelectedItemChanged { get; set; }

        private QueryableCollectionView _myJobs;
        public QueryableCollectionView MyJobs
        {
            get { return _myJobs; }
        }

        private QueryableCollectionView _selectedJobActionHistory;
        public QueryableCollectionView SelectedJobActionHistory
        {
            get { return _selectedJobActionHistory; }
        }


        private JobPosting _selectedJob;
        public JobPosting SelectedJob
        {
            get { return _selectedJob; }
            set
            {
                if (value != _selectedJob)
                {
                    _selectedJob = value;
                    NotifyChanged("SelectedJob");
                }
            }
        }

        public SubscriptionToken editToken = new SubscriptionToken();
        public SubscriptionToken addToken = new SubscriptionToken();

        public JobPostingViewModel(IEventAggregator eventAgg, IRegionManager regionmanager)
        {
            eventAggregator = eventAgg;
            regionManager = regionmanager;

            context = new RecruitingContext();
            // The view wraps the entity set before Load is issued; Load completes asynchronously,
            // and the postings it brings in then appear through MyJobs.
            _myJobs = new QueryableCollectionView(context.JobPostings);
            context.Load(context.GetJobPostingsQuery());

            AddRecord = new DelegateCommand<object>(AddNewRecord);
            EditRecord = new DelegateCommand<object>(EditExistingRecord);
            SelectedItemChanged = new DelegateCommand<object>(SelectedRecordChanged);

            SetSubscriptions();

        }

        public void AddNewRecord(object obj)
        {
            eventAggregator.GetEvent<AddJobEvent>().Publish(true);
        }

        public void EditExistingRecord(object obj)
        {
            if (_selectedJob == null)
            {
                eventAggregator.GetEvent<NotifyUserEvent>().Publish("No job selected.");
            }
            else
            {
                // EditItem makes the selected posting the view's CurrentEditItem, which
                // EditCompleteEventHandler later commits or cancels; the same instance is then
                // passed to the form.
                _myJobs.EditItem(_selectedJob);
                eventAggregator.GetEvent<EditJobEvent>().Publish(_selectedJob);
            }
        }

        public void SelectedRecordChanged(object obj)
        {
            // Null selections and ActionHistory rows are ignored, so only selecting a JobPosting
            // reloads history.
            if (obj == null || obj.GetType() == typeof(ActionHistory))
            {
                return;
            }
            else
            {
                JobPosting job = obj as JobPosting;
                if (job != null)
                {
                    GrabHistory(job.PostingID);
                }
            }
        }

        public void SetSubscriptions()
        {
            EditJobCompleteEvent editJobCompleteEvent = eventAggregator.GetEvent<EditJobCompleteEvent>();
            // Unsubscribing the stored token first keeps one handler per completion event when
            // this is called again.
            if (editToken != null) editJobCompleteEvent.Unsubscribe(editToken);
            editToken = editJobCompleteEvent.Subscribe(EditCompleteEventHandler);

            AddJobCompleteEvent addJobCompleteEvent = eventAggregator.GetEvent<AddJobCompleteEvent>();
            if (addToken != null) addJobCompleteEvent.Unsubscribe(addToken);
            addToken = addJobCompleteEvent.Subscribe(AddCompleteEventHandler);
        }

        public void EditCompleteEventHandler(bool complete)
        {
            if (complete)
            {
                // CurrentEditItem is read before CommitEdit because committing ends the edit and
                // clears it; the captured posting supplies the history entry in the callback.
                JobPosting thisJob = _myJobs.CurrentEditItem as JobPosting;
                _myJobs.CommitEdit();

                // The history entry is published only from the submit callback, after the server
                // round trip, and only when the submit succeeded; a failure is shown to the user.
                context.SubmitChanges(s =>
                {
                    if (s.HasError)
                    {
                        eventAggregator.GetEvent<NotifyUserEvent>().Publish("Job could not be saved: " + s.Error.Message);
                        return;
                    }
                    // Add the completed action to the history
                    ActionHistory a = new ActionHistory();
                    a.PostingID = thisJob.PostingID;
                    a.Description = string.Format("Job '{0}' has been edited by {1}",
                        thisJob.JobTitle,
                        "default user");
                    a.TimeStamp = System.DateTime.Now;
                    eventAggregator.GetEvent<AddActionEvent>().Publish(a);
                    
                }, null);
            }
            else
            {
                // Discards the changes held on the posting since EditItem was called.
                _myJobs.CancelEdit();
            }

            // Return to the joblisting
            MakeMeActive(this.regionManager, "MainRegion", "JobPostingsView");
        }

        public void AddCompleteEventHandler(JobPosting job)
        {
            if (job == null)
            {
                // Cancelled: nothing is added, and the listing is shown again below.
            }
            else
            {
                // Adding to the entity set puts the posting into MyJobs and marks it for insertion
                // by the SubmitChanges that follows.
                context.JobPostings.Add(job);
                context.SubmitChanges(s =>
                {
                    if (s.HasError)
                    {
                        eventAggregator.GetEvent<NotifyUserEvent>().Publish("Job could not be saved: " + s.Error.Message);
                        return;
                    }
                    // Add the completed action to the history
                    ActionHistory a = new ActionHistory();
                    // PostingID is read only once the submit has returned without error, so the
                    // history entry uses the value the posting holds after saving.
                    a.PostingID = job.PostingID;
                    a.Description = string.Format("Job '{0}' has been added by {1}",
                        job.JobTitle,
                        "default user");
                    a.TimeStamp = System.DateTime.Now;
                    eventAggregator.GetEvent<AddActionEvent>().Publish(a);

                }, null);
                
            }

            // Return to the joblisting
            MakeMeActive(this.regionManager, "MainRegion", "JobPostingsView");
        }

        public void GrabHistory(int postID)
        {

                // Clearing ActionHistories and wrapping it in a fresh view makes the grid show
                // only what the following query loads for postID, not the previous posting's
                // entries. NotifyChanged makes the binding pick up the new view object.
                context.ActionHistories.Clear();
                _selectedJobActionHistory = new QueryableCollectionView(context.ActionHistories);
                NotifyChanged("SelectedJobActionHistory");
                // The query runs asynchronously, so the history fills the view once loading
                // finishes.
                context.Load(context.GetHistoryForJobQuery(postID));
        }
    }
}
