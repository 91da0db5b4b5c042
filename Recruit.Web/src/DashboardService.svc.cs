using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel.Activation;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace Recruit.Web
{
    /// <summary>
    /// An empty Namespace puts the contract in the empty XML namespace instead of the WCF default.
    /// Allowed lets the service run whether or not the host turns on ASP.NET compatibility mode.
    /// </summary>
    [ServiceContract(Namespace = "")]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class DashboardService
    {
        // Returns List<Applicant> of all applicants within last month
        [OperationContract]
        public List<Applicant> GetApplicantsForLastMonth()
        {
            RecruitingDBMLDataContext dataContext = new RecruitingDBMLDataContext();
            // The cutoff is midnight today, local server time, minus one calendar month, and the
            // comparison is strict, so an application stamped exactly at the cutoff is left out.
            // On 31 March the cutoff is midnight on the last day of February, because AddMonths
            // clamps to the month's end.
            return dataContext.Applicants.Where(x => x.ApplicationDate > DateTime.Today.AddMonths(-1)).ToList();
        }

        // Returns Dictionary<string,int> of the number of open job postings per location
        [OperationContract]
        public Dictionary<string, int> GetOpenJobsPerLocation()
        {
            RecruitingDBMLDataContext dataContext = new RecruitingDBMLDataContext();
            Dictionary<string, int> jobsPerLocation = new Dictionary<string, int>();

            // Creates list of each unique Location that has a job posting
            List<string> theLocations = dataContext.JobPostings.Select(x => x.Location).Distinct().ToList();

            // Goes through each Location and adds the Name and # of job postings
            // To the dictionary
            foreach (string aLocation in theLocations)
            {
                // Keys come from the distinct list, so Add never meets a duplicate here. Each
                // location's count runs as its own query against the table and counts only active
                // postings, so a location whose postings are all closed counts 0.
                jobsPerLocation.Add(aLocation, dataContext.JobPostings.Where(x => x.Location == aLocation && x.IsActive == true).Count());
            }

            // With no postings the dictionary comes back empty, not null.
            return jobsPerLocation;
        }

        // Returns List<JobPosting> of all open jobs
        [OperationContract]
        public List<JobPosting> GetOpenJobs()
        {
            RecruitingDBMLDataContext dataContext = new RecruitingDBMLDataContext();
            return dataContext.JobPostings.Where(x => x.IsActive == true).ToList();
        }

        // Returns List<Interview> in ascending order of next interview
        [OperationContract]
        public List<Interview> GetNextInterviews()
        {
            RecruitingDBMLDataContext dataContext = new RecruitingDBMLDataContext();
            // Today is midnight, so interviews that started earlier today are still included.
            // Order among interviews with the same Start is not fixed.
            return dataContext.Interviews.Where(x => x.Start >= DateTime.Today).OrderBy(x => x.Start).ToList();
        }
    }
}
