namespace DashboardModule.DashService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="", ConfigurationName="DashService.DashboardService")]
    public interface DashboardService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DashboardService/GetApplicantsForLastMonth", ReplyAction="urn:DashboardService/GetApplicantsForLastMonthResponse")]
        System.IAsyncResult BeginGetApplicantsForLastMonth(System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Recruit.Web.Applicant> EndGetApplicantsForLastMonth(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DashboardService/GetOpenJobsPerLocation", ReplyAction="urn:DashboardService/GetOpenJobsPerLocationResponse")]
        System.IAsyncResult BeginGetOpenJobsPerLocation(System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<string, int> EndGetOpenJobsPerLocation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DashboardService/GetOpenJobs", ReplyAction="urn:DashboardService/GetOpenJobsResponse")]
        System.IAsyncResult BeginGetOpenJobs(System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Recruit.Web.JobPosting> EndGetOpenJobs(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:DashboardService/GetNextInterviews", ReplyAction="urn:DashboardService/GetNextInterviewsResponse")]
        System.IAsyncResult BeginGetNextInterviews(System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Recruit.Web.Interview> EndGetNextInterviews(System.IAsyncResult result);
    }
}
