<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="deletecompany.aspx.cs" Inherits="deletecompany" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>AssetExpert - Delete a company</title>
    <link href="css/site.css" rel="stylesheet" type="text/css" />
    <script src="js/common.js" type="text/javascript"></script>
</head>
<body class="content">
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <uc:Global ID="Global1" runat="server" />
        <msg:ActionMessage ID="ActionMessage1" runat="server" />
        <p>Database <asp:DropDownList ID="ddlDatabaseName" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDatabaseName_SelectedIndexChanged" />
            Company <asp:DropDownList ID="ddlCompany" runat="server" />
            <asp:Button ID="btnDel" runat="server" Text="Delete" OnClick="btnDel_Click" OnClientClick="return confirm('Delete all data of this company?');" /></p>
        <asp:Label ID="lblMsg" runat="server" />
    </form>
</body>
</html>
