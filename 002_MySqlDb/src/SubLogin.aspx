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
    <script type="text/javascript">
        // The re-login dialog opens inside the home page, which holds the signed-in user's globals.
        function FillSubLogin() {
            var p = window.parent != window ? window.parent : window.opener;
            if (p && p.DBName) {
                document.getElementById('hdnDB').value = p.DBName;
                document.getElementById('hdnUsr').value = p.UserName;
                document.getElementById('hdnCompanyID').value = p.CompanyID;
            }
            return true;
        }
    </script>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <uc:Global ID="Global1" runat="server" />
        <msg:ActionMessage ID="ActionMessage1" runat="server" />
        <input type="hidden" id="hdnDB" runat="server" />
        <input type="hidden" id="hdnUsr" runat="server" />
        <input type="hidden" id="hdnCompanyID" runat="server" />
        <div class="loginBox">
            <h3>Your session has ended. Please log in again.</h3>
            <p>Password <asp:TextBox ID="txtLoginPassword" runat="server" TextMode="Password" /></p>
            <p><asp:Button ID="btnLoginSubmit" runat="server" Text="Login" OnClick="btnLoginSubmit_Click" OnClientClick="return FillSubLogin();" /></p>
            <asp:Label ID="lblMessage" runat="server" />
        </div>
    </form>
</body>
</html>
