<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="serializer.aspx.cs" Inherits="serializer" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>AssetExpert - Schema snapshot</title>
    <link href="css/site.css" rel="stylesheet" type="text/css" />
    <script src="js/common.js" type="text/javascript"></script>
</head>
<body class="content">
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <uc:Global ID="Global1" runat="server" />
        <msg:ActionMessage ID="ActionMessage1" runat="server" />
        <p><asp:RadioButton ID="rdoMy" runat="server" GroupName="db" Text="MySQL (mysql.db, mymenu.xml)" Checked="true" />
            <asp:RadioButton ID="rdoMs" runat="server" GroupName="db" Text="SQL Server (mssql.db, msmenu.xml)" /></p>
        <asp:Button ID="btnSerializer" runat="server" Text="Write the schema snapshot" OnClick="btnSerializer_Click" />
        <asp:Button ID="btnMenuXml" runat="server" Text="Write the menu" OnClick="btnMenu" />
    </form>
</body>
</html>
