/*
 * Publishes the RecruitingDBMLDataContext tables to clients as a RIA domain service, and the Get,
 * Insert, Update and Delete method names tell the framework which operation each method serves.
 * Query methods return IQueryable, so filters and ordering added here and by the client compose
 * into one SQL query that runs only when enumerated. The insert, update and delete methods only
 * stage entities on the context, and the base LinqToSqlDomainService submits them together when it
 * persists the change set. Update methods pair each client entity with its original from the
 * ChangeSet so LINQ to SQL can work out which columns changed.
 */
using System;
using System.Linq;
using System.Web.DomainServices;
using System.Web.DomainServices.Providers;
using System.Web.Ria;

namespace Recruit.Web
{
// Implements application logic using the RecruitingDBMLDataContext context.
[EnableClientAccess()]
public class RecruitingService : LinqToSqlDomainService<RecruitingDBMLDataContext>
{
    public IQueryable<ActionHistory> GetActionHistories()
    {
        return this.DataContext.ActionHistories;
    }
    /// <summary>
    /// Filters on the applicant foreign key; an ID with no history yields an empty result rather
    /// than an error.
    /// </summary>
    public IQueryable<ActionHistory> GetHistoryForApplicant(int applicantID)
    {
        return this.DataContext.ActionHistories.Where(x => x.ApplicantID == applicantID);
    }
    public IQueryable<ActionHistory> GetHistoryForJob(int jobID)
    {
        return this.DataContext.ActionHistories.Where(x => x.PostingID == jobID);
    }
    public IQueryable<ActionHistory> GetHistoryForInterview(int interviewID)
    {
        return this.DataContext.ActionHistories.Where(x => x.InterviewID == interviewID);
    }
    /// <summary>
    /// Only queues the row; PostingID-style identity keys are not available until the base service
    /// submits the changes.
    /// </summary>
    public void InsertActionHistory(ActionHistory actionHistory)
    {
        this.DataContext.ActionHistories.InsertOnSubmit(actionHistory);
    }

    public void UpdateActionHistory(ActionHistory currentActionHistory)
    {
        // The entity arriving from the client is not tracked by this context, so it is attached
        // together with its original copy; LINQ to SQL then compares the two to build an UPDATE of
        // only the changed columns and to check the originals for concurrency conflicts.
        this.DataContext.ActionHistories.Attach(currentActionHistory, this.ChangeSet.GetOriginal(currentActionHistory));
    }

    public void DeleteActionHistory(ActionHistory actionHistory)
    {
        // DeleteOnSubmit throws for an entity the context is not tracking, so the client's entity
        // must be attached first.
        this.DataContext.ActionHistories.Attach(actionHistory);
        this.DataContext.ActionHistories.DeleteOnSubmit(actionHistory);
    }

    public IQueryable<Applicant> GetApplicants()
    {
        return this.DataContext.Applicants;
    }
    public IQueryable<Applicant> GetLastMonthApplicants()
    {
        // The cutoff is midnight today moved back one month, and the comparison is strict, so an
        // application stamped exactly at that midnight is excluded; AddMonths clamps the day, so
        // when today is the 31st and the previous month is shorter, the cutoff falls on that
        // month's last day.
        return this.DataContext.Applicants.Where(x => x.ApplicationDate > DateTime.Today.AddMonths(-1));
    }

    public void InsertApplicant(Applicant applicant)
    {
        this.DataContext.Applicants.InsertOnSubmit(applicant);
    }

    public void UpdateApplicant(Applicant currentApplicant)
    {
        this.DataContext.Applicants.Attach(currentApplicant, this.ChangeSet.GetOriginal(currentApplicant));
    }

    public void DeleteApplicant(Applicant applicant)
    {
        this.DataContext.Applicants.Attach(applicant);
        this.DataContext.Applicants.DeleteOnSubmit(applicant);
    }

    public IQueryable<Interview> GetInterviews()
    {
        return this.DataContext.Interviews;
    }
    public IQueryable<Interview> GetNextInterviews()
    {
        // DateTime.Today is midnight, so interviews that started earlier today are still included;
        // results come back in ascending order of start time.
        return this.DataContext.Interviews.Where(x => x.Start >= DateTime.Today).OrderBy(x => x.Start);
    }

    public void InsertInterview(Interview interview)
    {
        this.DataContext.Interviews.InsertOnSubmit(interview);
    }

    public void UpdateInterview(Interview currentInterview)
    {
        this.DataContext.Interviews.Attach(currentInterview, this.ChangeSet.GetOriginal(currentInterview));
    }

    public void DeleteInterview(Interview interview)
    {
        this.DataContext.Interviews.Attach(interview);
        this.DataContext.Interviews.DeleteOnSubmit(interview);
    }

    public IQueryable<JobPosting> GetJobPostings()
    {
        return this.DataContext.JobPostings;
    }
    public IQueryable<JobPosting> GetOpenJobPostings()
    {
        // Returns only postings flagged active; inactive postings stay reachable through
        // GetJobPostings.
        return this.DataContext.JobPostings.Where(x=>x.IsActive==true);
    }
    public void InsertJobPosting(JobPosting jobPosting)
    {
        this.DataContext.JobPostings.InsertOnSubmit(jobPosting);
    }

    public void UpdateJobPosting(JobPosting currentJobPosting)
    {
        this.DataContext.JobPostings.Attach(currentJobPosting, this.ChangeSet.GetOriginal(currentJobPosting));
    }

    public void DeleteJobPosting(JobPosting jobPosting)
    {
        // Attaching first is required here for the same reason as in the other delete methods: the
        // posting comes from the client and is untracked.
        this.DataContext.JobPostings.Attach(jobPosting);
        this.DataContext.JobPostings.DeleteOnSubmit(jobPosting);
    }
}
}
