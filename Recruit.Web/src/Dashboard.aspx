<%@ Page Language="C#" AutoEventWireup="true" Inherits="Recruit.Web._Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Recruiting Dashboard</title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <asp:HyperLink ID="LinkOne" runat="server" NavigateUrl="~/DashboardService.svc">Dashboard service</asp:HyperLink>
            <asp:HyperLink ID="LinkTwo" runat="server" NavigateUrl="~/Recruit-Web-RecruitingService.svc/GetOpenJobPostings">Open job postings</asp:HyperLink>
        </div>
    </form>
</body>
</html>
