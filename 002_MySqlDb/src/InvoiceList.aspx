<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="InvoiceList.aspx.cs" Inherits="InvoiceList" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Pending Invoices</title>
    <link href="css/site.css" rel="stylesheet" type="text/css" />
    <script src="js/common.js" type="text/javascript"></script>
</head>
<body>
    <form id="form1" runat="server">
        <uc:Global ID="Global1" runat="server" />
        <msg:ActionMessage ID="ActionMessage1" runat="server" />
        <asp:DataGrid ID="dgInvoice" runat="server" AutoGenerateColumns="true" CssClass="grid" />
    </form>
</body>
</html>
