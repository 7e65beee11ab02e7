<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SubLogin.aspx.cs" Inherits="SubLogin" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>AssetExpert - Login</title>
    <link href="css/site.css" rel="stylesheet" type="text/css" />
    <script src="js/common.js" type="text/javascript"></script>
</head>
<body class="login">
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <uc:Global ID="Global1" runat="server" />
        <msg:ActionMessage ID="ActionMessage1" runat="server" />
        <input type="hidden" id="hdnDB" runat="server" />
        <input type="hidden" id="hdnUsr" runat="server" />
        <input type="hidden" id="hdnCompanyID" runat="server" />
        <div class="loginBox">
            <h3>AssetExpert</h3>
            <table>
                <tr><td>Database</td><td><input type="text" id="txtDB" /></td></tr>
                <tr><td>Company code</td><td><input type="text" id="txtCompanyCode" /></td></tr>
                <tr><td>User name</td><td><input type="text" id="txtUser" /></td></tr>
                <tr><td>Password</td><td><asp:TextBox ID="txtLoginPassword" runat="server" TextMode="Password" /></td></tr>
                <tr><td></td><td><asp:Button ID="btnLoginSubmit" runat="server" Text="Login" OnClick="btnLoginSubmit_Click" OnClientClick="return Login(this.form);" /></td></tr>
            </table>
            <asp:Label ID="lblMessage" runat="server" />
        </div>
    </form>
</body>
</html>
