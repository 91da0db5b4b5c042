/*
 * Exercises the web server through two client interfaces: the domain context RecruitingContext,
 * which inserts, updates and deletes records and runs the named queries, and the DashboardService
 * endpoint, called through its Begin/End pairs. All tests write into the one database the server
 * uses. Each test therefore names its rows with Unique prefixes and filters results by them,
 * ignoring rows that other tests left behind. Load, Posting and Unique are public because
 * ClientJobTests builds and reads its postings with them.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Windows.Ria;
using DashboardModule.DashService;
using Recruit.Web;
using Xunit;

namespace Recruit.Tests
{
    // Against the web server that test.sh starts: data goes in through RecruitingContext.
    public class ServerTests
    {
        /// <summary>
        /// Read once from the RecruitWebServer app setting. The relative paths below are resolved
        /// against it, so it needs a trailing slash; without one, its last path segment is replaced
        /// by the file name.
        /// </summary>
        public static readonly Uri Server = new Uri(ConfigurationManager.AppSettings["RecruitWebServer"]);

        public static string Unique(string prefix)
        {
            // The prefix plus the first eight hex digits of a new GUID, enough to tell this run's
            // rows from leftovers in the shared database.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        public static JobPosting Posting(string location, bool active)
        {
            return new JobPosting { JobTitle = "Developer", Location = location, Description = "Builds things",
                Requirements = "C#", Qualifications = "Degree", IsActive = active };
        }

        static Applicant NewApplicant(string lastName, DateTime applied)
        {
            return new Applicant { FirstName = "Ann", LastName = lastName, PhoneNumber = "555-0100", Email = "ann@example.org",
                Status = "New", PostingID = 1, ApplicationDate = applied };
        }

        static Interview NewInterview(string subject, DateTime start)
        {
            return new Interview { Subject = subject, Start = start, End = start.AddHours(1), ApplicantID = 1, PostingID = 1 };
        }

        /// <summary>
        /// Uses a fresh context on each call, so results come from the server and not from entities
        /// another context already holds. The list is that context's whole entity set, which holds
        /// just what this query loaded.
        /// </summary>
        public static List<T> Load<T>(Func<RecruitingContext, EntityQuery<T>> query) where T : Entity
        {
            var context = new RecruitingContext();
            context.Load(query(context));
            return context.EntityContainer.GetEntitySet<T>().ToList();
        }

        static T Call<T>(Func<AsyncCallback, object, IAsyncResult> begin, Func<IAsyncResult, T> end)
        {
            // FromAsync joins the Begin/End pair into a task; Result blocks until the reply
            // arrives and rethrows a failed call inside an AggregateException.
            return Task.Factory.FromAsync(begin, end, null).Result;
        }

        static DashboardService Dashboard()
        {
            var factory = new ChannelFactory<DashboardService>(new BasicHttpBinding(),
                new EndpointAddress(new Uri(Server, "DashboardService.svc")));
            return factory.CreateChannel();
        }

        [Fact]
        public void DashboardCountsPostingsPerLocationAndListsOpenJobs()
        {
            string busy = Unique("Busy"), closed = Unique("Closed");
            var context = new RecruitingContext();
            context.JobPostings.Add(Posting(busy, true));
            context.JobPostings.Add(Posting(busy, true));
            context.JobPostings.Add(Posting(closed, false));
            context.SubmitChanges();
            DashboardService dashboard = Dashboard();

            Dictionary<string, int> perLocation = Call(dashboard.BeginGetOpenJobsPerLocation, dashboard.EndGetOpenJobsPerLocation);
            Assert.Equal(2, perLocation[busy]);
            // A location whose only posting is inactive still appears, with a count of 0.
            Assert.Equal(0, perLocation[closed]);

            var open = Call(dashboard.BeginGetOpenJobs, dashboard.EndGetOpenJobs);
            Assert.Equal(2, open.Count(j => j.Location == busy));
            Assert.DoesNotContain(open, j => j.Location == closed || !j.IsActive);
        }

        [Fact]
        public void DashboardWithNoPostingsGivesAnEmptyDictionary()
        {
            var context = new RecruitingContext();
            context.Load(context.GetJobPostingsQuery());
            // This removes every posting, other tests' postings included, which is why the tests
            // in this assembly run one at a time.
            foreach (JobPosting posting in context.JobPostings.ToList())
            {
                context.JobPostings.Remove(posting);
            }
            context.SubmitChanges();
            DashboardService dashboard = Dashboard();

            // With no postings at all, the dictionary comes back empty rather than null.
            Assert.Empty(Call(dashboard.BeginGetOpenJobsPerLocation, dashboard.EndGetOpenJobsPerLocation));
        }

        [Fact]
        public void DashboardListsLastMonthsApplicantsAndInterviewsFromToday()
        {
            string name = Unique("Applicant"), subject = Unique("Interview");
            DateTime cutoff = DateTime.Today.AddMonths(-1);
            var context = new RecruitingContext();
            // The cutoff is exactly one month before midnight today. The applicant dated at the
            // cutoff must be left out and the one a minute later kept, so the range excludes its
            // start.
            context.Applicants.Add(NewApplicant(name + "AtCutoff", cutoff));
            context.Applicants.Add(NewApplicant(name + "Recent", cutoff.AddMinutes(1)));
            foreach (int hours in new[] { 50, -1, 0, 3 })
            {
                // Interviews start at -1, 0, 3 and 50 hours from midnight. The expected list drops
                // the one before midnight, keeps the one exactly at it, and orders the rest by
                // start (0, 3, 50), so "next" reaches past tomorrow.
                context.Interviews.Add(NewInterview(subject + hours, DateTime.Today.AddHours(hours)));
            }
            context.SubmitChanges();
            DashboardService dashboard = Dashboard();

            var applicants = Call(dashboard.BeginGetApplicantsForLastMonth, dashboard.EndGetApplicantsForLastMonth);
            Assert.Equal(new[] { name + "Recent" }, applicants.Select(a => a.LastName).Where(n => n.StartsWith(name)));

            var interviews = Call(dashboard.BeginGetNextInterviews, dashboard.EndGetNextInterviews);
            Assert.Equal(new[] { subject + 0, subject + 3, subject + 50 },
                interviews.Select(i => i.Subject).Where(s => s.StartsWith(subject)));
        }

        [Fact]
        public void DomainServiceInsertsUpdatesAndDeletesPostings()
        {
            string location = Unique("Town");
            var context = new RecruitingContext();
            JobPosting posting = Posting(location, true);
            context.JobPostings.Add(posting);
            context.SubmitChanges();
            Assert.True(posting.PostingID > 0);

            posting.JobTitle = "Lead Developer";
            context.SubmitChanges();
            JobPosting stored = Load(c => c.GetJobPostingsQuery()).Single(j => j.PostingID == posting.PostingID);
            Assert.Equal("Lead Developer", stored.JobTitle);

            context.JobPostings.Remove(posting);
            context.SubmitChanges();
            Assert.DoesNotContain(Load(c => c.GetJobPostingsQuery()), j => j.PostingID == posting.PostingID);
        }

        [Fact]
        public void DomainServiceQueriesReturnOnlyTheirRows()
        {
            string location = Unique("Town"), name = Unique("Applicant"), subject = Unique("Interview");
            var context = new RecruitingContext();
            JobPosting open = Posting(location, true), closed = Posting(location, false);
            context.JobPostings.Add(open);
            context.JobPostings.Add(closed);
            context.Applicants.Add(NewApplicant(name + "Old", DateTime.Today.AddMonths(-2)));
            context.Applicants.Add(NewApplicant(name + "New", DateTime.Today));
            context.Interviews.Add(NewInterview(subject + "Past", DateTime.Today.AddDays(-1)));
            context.Interviews.Add(NewInterview(subject + "Next", DateTime.Today.AddDays(1)));
            context.SubmitChanges();
            var forJob = new ActionHistory { PostingID = open.PostingID, Description = "job", TimeStamp = DateTime.Now };
            // The applicant and interview histories reuse the posting's key only as a known
            // number, so each history query given that one id must return just the record of its
            // own kind.
            var forApplicant = new ActionHistory { ApplicantID = open.PostingID, Description = "applicant", TimeStamp = DateTime.Now };
            var forInterview = new ActionHistory { InterviewID = open.PostingID, Description = "interview", TimeStamp = DateTime.Now };
            context.ActionHistories.Add(forJob);
            context.ActionHistories.Add(forApplicant);
            context.ActionHistories.Add(forInterview);
            context.SubmitChanges();

            Assert.Equal(new[] { open.PostingID }, Load(c => c.GetOpenJobPostingsQuery()).Where(j => j.Location == location).Select(j => j.PostingID));
            Assert.Equal(2, Load(c => c.GetJobPostingsQuery()).Count(j => j.Location == location));
            Assert.Equal(new[] { forJob.ActionID }, Load(c => c.GetHistoryForJobQuery(open.PostingID)).Select(a => a.ActionID));
            Assert.Equal(new[] { forApplicant.ActionID }, Load(c => c.GetHistoryForApplicantQuery(open.PostingID)).Select(a => a.ActionID));
            Assert.Equal(new[] { forInterview.ActionID }, Load(c => c.GetHistoryForInterviewQuery(open.PostingID)).Select(a => a.ActionID));
            // Tests run one at a time, so the three records just added should be the only
            // histories at or above the first new key.
            Assert.Equal(3, Load(c => c.GetActionHistoriesQuery()).Count(a => a.ActionID >= forJob.ActionID));
            // The applicant from two months back falls outside the last month, and the interview
            // from yesterday is not a next one.
            Assert.Equal(new[] { name + "New" }, Load(c => c.GetLastMonthApplicantsQuery()).Select(a => a.LastName).Where(n => n.StartsWith(name)));
            Assert.Equal(2, Load(c => c.GetApplicantsQuery()).Count(a => a.LastName.StartsWith(name)));
            Assert.Equal(new[] { subject + "Next" }, Load(c => c.GetNextInterviewsQuery()).Select(i => i.Subject).Where(s => s.StartsWith(subject)));
            Assert.Equal(2, Load(c => c.GetInterviewsQuery()).Count(i => i.Subject.StartsWith(subject)));
        }

        [Fact]
        public void SubmitRefusedByTheDatabaseFailsAndKeepsTheRecordNew()
        {
            var context = new RecruitingContext();
            // Description is left unset so the database refuses the insert; the error must name
            // that column and the record must stay New.
            var action = new ActionHistory { PostingID = 1, TimeStamp = DateTime.Now };
            context.ActionHistories.Add(action);

            var error = Assert.Throws<InvalidOperationException>(() => context.SubmitChanges());

            Assert.Contains("Description", error.Message);
            Assert.Equal(EntityState.New, action.EntityState);
        }

        [Fact]
        public void SubmitOfAnApplicantWithNoPostingIsRefusedByItsRules()
        {
            string name = Unique("Applicant");
            var context = new RecruitingContext();
            // PostingID is never assigned, so the setter rule checked in LibraryTests does not
            // fire; a rule with the same message refuses the record at submit, and nothing is
            // stored.
            context.Applicants.Add(new Applicant { FirstName = "Ann", LastName = name, PhoneNumber = "555-0100",
                Email = "ann@example.org", Status = "New", ApplicationDate = DateTime.Today });

            var error = Assert.Throws<InvalidOperationException>(() => context.SubmitChanges());

            Assert.Equal("Submit failed: Applicant must be applying to a position.", error.Message);
            Assert.DoesNotContain(Load(c => c.GetApplicantsQuery()), a => a.LastName == name);
        }

        [Fact]
        public void DashboardPageRendersItsTwoLinks()
        {
            using (var client = new HttpClient())
            {
                HttpResponseMessage response = client.GetAsync(new Uri(Server, "Dashboard.aspx")).Result;
                string page = response.Content.ReadAsStringAsync().Result;

                Assert.Equal(200, (int)response.StatusCode);
                // Checks only that the page rendered its form and both link ids, not where the
                // links lead.
                Assert.Contains("id=\"form1\"", page);
                Assert.Contains("id=\"LinkOne\"", page);
                Assert.Contains("id=\"LinkTwo\"", page);
            }
        }
    }
}
