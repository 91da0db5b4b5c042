/*
 * Drives the job and notification view models through the event aggregator, the way the client
 * modules wire them, and checks the effect on the server's stored postings and on the main region.
 * Each test gets its own Unity container in which the aggregator and region manager are
 * singletons, so the view models resolved from it publish and subscribe on the same aggregator the
 * test listens to. Published action records and user notices are collected in two lists for the
 * assertions. The main region holds two placeholder views, the strings "listing" and "form"
 * registered as JobPostingsView and AddEditJobView, and starts with the form active, so a return
 * to the listing shows as ActiveView being "listing".
 */
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Events;
using JobsModule.ViewModels;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Regions;
using Microsoft.Practices.Unity;
using NotificationModule.ViewModels;
using Recruit.Web;
using Xunit;

namespace Recruit.Tests
{
    // The client's view models as the modules create them, against the web server test.sh starts.
    public class ClientJobTests
    {
        readonly IUnityContainer container = new UnityContainer();
        readonly IEventAggregator events;
        readonly IRegion mainRegion;
        readonly List<ActionHistory> actions = new List<ActionHistory>();
        readonly List<string> notices = new List<string>();

        public ClientJobTests()
        {
            container.RegisterType<IEventAggregator, EventAggregator>(new ContainerControlledLifetimeManager());
            container.RegisterType<IRegionManager, RegionManager>(new ContainerControlledLifetimeManager());
            events = container.Resolve<IEventAggregator>();
            events.GetEvent<AddActionEvent>().Subscribe(actions.Add);
            events.GetEvent<NotifyUserEvent>().Subscribe(notices.Add);
            mainRegion = container.Resolve<IRegionManager>().Regions["MainRegion"];
            mainRegion.Add("listing", "JobPostingsView");
            mainRegion.Add("form", "AddEditJobView");
            mainRegion.Activate("form");
        }

        /// <summary>
        /// Reads the posting back through a fresh context, so the check sees what the server stored
        /// and not the view model's object; Single throws if the key is missing.
        /// </summary>
        JobPosting Stored(int postingID)
        {
            return ServerTests.Load(c => c.GetJobPostingsQuery()).Single(j => j.PostingID == postingID);
        }

        [Fact]
        public void AddedPostingIsInsertedWithItsKeyAndHistory()
        {
            var jobs = container.Resolve<JobPostingViewModel>();
            JobPosting posting = ServerTests.Posting(ServerTests.Unique("Town"), true);

            // Publishing a finished add is what makes the view model submit the posting; a
            // PostingID above zero afterwards shows the generated key was written back into this
            // same object.
            events.GetEvent<AddJobCompleteEvent>().Publish(posting);

            Assert.True(posting.PostingID > 0);
            Assert.Equal(posting.Location, Stored(posting.PostingID).Location);
            Assert.Contains(posting, jobs.MyJobs.Cast<JobPosting>());
            ActionHistory action = Assert.Single(actions);
            Assert.Equal(posting.PostingID, action.PostingID);
            Assert.Equal("Job 'Developer' has been added by default user", action.Description);
            Assert.Equal("listing", mainRegion.ActiveView);

            mainRegion.Activate("form");
            // A null add stands for a cancelled form: no action is recorded, the listing is shown
            // again, and the earlier posting is still stored exactly once.
            events.GetEvent<AddJobCompleteEvent>().Publish(null);
            Assert.Single(actions);
            Assert.Equal("listing", mainRegion.ActiveView);
            Assert.Single(ServerTests.Load(c => c.GetJobPostingsQuery()), j => j.Location == posting.Location);
        }

        [Fact]
        public void EditedPostingIsSavedOrRolledBack()
        {
            var context = new RecruitingContext();
            // Inserted through a separate context so it is already on the server when the view
            // model loads MyJobs; that context holds only this one posting, so Single on it gives
            // the new key.
            context.JobPostings.Add(ServerTests.Posting(ServerTests.Unique("Town"), true));
            context.SubmitChanges();
            var jobs = container.Resolve<JobPostingViewModel>();
            JobPosting posting = jobs.MyJobs.Cast<JobPosting>().Single(j => j.PostingID == context.JobPostings.Single().PostingID);

            // With nothing selected, EditRecord only posts a notice.
            jobs.EditRecord.Execute(null);
            Assert.Equal(new[] { "No job selected." }, notices);

            jobs.SelectedJob = posting;
            jobs.EditRecord.Execute(null);
            posting.JobTitle = "Tester";
            events.GetEvent<EditJobCompleteEvent>().Publish(true);
            Assert.Equal("Tester", Stored(posting.PostingID).JobTitle);
            Assert.Equal("Job 'Tester' has been edited by default user", Assert.Single(actions).Description);
            Assert.Equal("listing", mainRegion.ActiveView);

            jobs.EditRecord.Execute(null);
            posting.JobTitle = "Typed but cancelled";
            // false cancels the edit: the typed title is rolled back on the object and no second
            // action is published.
            events.GetEvent<EditJobCompleteEvent>().Publish(false);
            Assert.Equal("Tester", posting.JobTitle);
            Assert.Single(actions);
        }

        [Fact]
        public void SelectingAPostingLoadsItsHistory()
        {
            container.Resolve<NotificationViewModel>();
            var jobs = container.Resolve<JobPostingViewModel>();
            events.GetEvent<AddJobCompleteEvent>().Publish(ServerTests.Posting(ServerTests.Unique("Town"), true));
            JobPosting posting = jobs.MyJobs.Cast<JobPosting>().Single(j => j.PostingID == actions[0].PostingID);
            events.GetEvent<AddActionEvent>().Publish(new ActionHistory { PostingID = posting.PostingID, Description = "Reviewed", TimeStamp = actions[0].TimeStamp });

            jobs.SelectedItemChanged.Execute(posting);
            var history = jobs.SelectedJobActionHistory;
            // Sorted by description length, longest first, so the assertion does not depend on the
            // order in which the server returns the two records.
            Assert.Equal(new[] { "Job 'Developer' has been added by default user", "Reviewed" },
                history.Cast<ActionHistory>().Select(a => a.Description).OrderBy(d => d.Length).Reverse());

            // Executing the command with something that is not a posting leaves the history
            // collection as it was.
            jobs.SelectedItemChanged.Execute(history.Cast<ActionHistory>().First());
            Assert.Same(history, jobs.SelectedJobActionHistory);
        }

        [Fact]
        public void NoticesShowAndClear()
        {
            var notification = container.Resolve<NotificationViewModel>();

            events.GetEvent<NotifyUserEvent>().Publish("Saved.");
            Assert.Equal("Saved.", notification.notificationMessage);

            events.GetEvent<ClearNotifyEvent>().Publish(null);
            Assert.Equal("", notification.notificationMessage);
        }
    }
}
