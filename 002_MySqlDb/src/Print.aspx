<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="print_aspx.cs" Inherits="Print" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>AssetExpert - Print</title>
    <link href="css/site.css" rel="stylesheet" type="text/css" />
    <script src="js/common.js" type="text/javascript"></script>
</head>
<body class="content">
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:HiddenField ID="hdnIsClose" runat="server" />
        <input type="hidden" id="hdnFile" runat="server" />
        <asp:Label ID="Label1" runat="server" CssClass="pageTitle" />
        <asp:Panel ID="pnl1" runat="server">
            <asp:Label ID="Label2" runat="server" Text="Export as" />
            <asp:DropDownList ID="ddlExp" runat="server">
                <asp:ListItem Value="htm" Text="HTML" />
                <asp:ListItem Value="rpt" Text="Report viewer" />
                <asp:ListItem Value="pdf" Text="PDF" />
                <asp:ListItem Value="doc" Text="Word" />
                <asp:ListItem Value="xls" Text="Excel" />
            </asp:DropDownList>
            <asp:Button ID="btnExp" runat="server" Text="Export" OnClick="btnExp_Click" />
            <asp:Button ID="btnClose" runat="server" Text="Close" OnClientClick="window.close();return false;" />
            <asp:Label ID="lblProc" runat="server" />
        </asp:Panel>
        <asp:Panel ID="pnl2" runat="server" Visible="false">
            <asp:Label ID="lblldownload" runat="server" Text="The labels are ready: " />
            <asp:LinkButton ID="lnkbtnDownload" runat="server" Text="Download PDF" OnClick="lnkbtnDownload_Click" />
        </asp:Panel>
        <script type="text/javascript">
            // The report is ready: "1" shows it in the report viewer, otherwise hdnFile names the exported file under temp/.
            var f = document.getElementById('hdnFile').value;
            if (f == '1') window.open('PrintCRV.aspx', '_self');
            else if (f != '') window.open('temp/' + f, '_blank');
        </script>
    </form>
</body>
</html>
