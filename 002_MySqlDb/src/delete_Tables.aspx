<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="delete_Tables.aspx.cs" Inherits="delete_Tables" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>AssetExpert - Empty tables</title>
    <link href="css/site.css" rel="stylesheet" type="text/css" />
    <script src="js/common.js" type="text/javascript"></script>
</head>
<body class="content">
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <uc:Global ID="Global1" runat="server" />
        <msg:ActionMessage ID="ActionMessage1" runat="server" />
        <table class="dataEntry">
            <tr><td>Server</td><td><asp:TextBox ID="txtServer" runat="server" /></td></tr>
            <tr><td>root password</td><td><asp:TextBox ID="txtPwd" runat="server" TextMode="Password" /> <asp:Button ID="btnLoadDdl" runat="server" Text="Connect" OnClick="btnLoadDdl_Click" /></td></tr>
            <tr id="trDdl" runat="server" visible="false"><td>Database</td><td><asp:DropDownList ID="ddlDatabase" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDatabase_SelectedIndexChanged" /></td></tr>
        </table>
        <asp:DataGrid ID="dgData" runat="server" AutoGenerateColumns="false" DataKeyField="table_name">
            <Columns><asp:BoundColumn DataField="table_name" HeaderText="Table" /></Columns>
        </asp:DataGrid>
        <sg:GridExtender ID="GridExtender1" runat="server">
            <sg:GridProps GridId="dgData" EnableExtender="true" ShowRowHeader="true" RowHeaderSelectable="true" />
        </sg:GridExtender>
        <asp:Button ID="btnDelete" runat="server" Text="Delete records of the checked tables" OnClick="btnDelete_Click" />
        <asp:Label ID="lblMsg" runat="server" />
        <asp:Panel ID="pnlQry" runat="server" Visible="false">
            <asp:TextBox ID="txtQuery" runat="server" TextMode="MultiLine" Rows="5" Columns="80" />
            <asp:Button ID="btnFire" runat="server" Text="Run" OnClick="btnFire_Click" />
            <asp:Label ID="lblUodate" runat="server" />
        </asp:Panel>
    </form>
</body>
</html>
