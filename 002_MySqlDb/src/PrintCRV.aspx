<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PrintCRV.aspx.cs" Inherits="PrintCRV" %>
<%@ Register Assembly="CrystalDecisions" Namespace="CrystalDecisions.Web" TagPrefix="CR" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>AssetExpert - Report</title>
    <link href="css/site.css" rel="stylesheet" type="text/css" />
</head>
<body class="content">
    <form id="form1" runat="server">
        <CR:CrystalReportViewer ID="CrystalReportViewer1" runat="server" OnNavigate="CrystalReportViewer1_Navigate" />
    </form>
</body>
</html>
