<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FAMS_deploy.cs" Inherits="AutoReg" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>AssetExpert - Online registration</title>
    <link href="css/site.css" rel="stylesheet" type="text/css" />
    <script src="js/common.js" type="text/javascript"></script>
    <script type="text/javascript">
        // A new user gives the company details; an existing one only the contact, user name and password.
        function Hide() {
            var rows = document.getElementsByTagName('tr'), isNew = document.getElementById('rdoNewUser').checked;
            for (var i = 0; i < rows.length; i++) if (rows[i].className == 'newOnly') rows[i].style.display = isNew ? '' : 'none';
            return true;
        }
    </script>
</head>
<body onload="Hide();">
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <uc:Global ID="Global1" runat="server" />
        <msg:ActionMessage ID="ActionMessage1" runat="server" />
        <input type="hidden" id="hdnClose" runat="server" />
        <p><asp:RadioButton ID="rdoNewUser" runat="server" GroupName="user" Text="New user" />
            <asp:RadioButton ID="rdoExistUser" runat="server" GroupName="user" Text="Existing user" /></p>
        <table class="dataEntry">
            <tr class="newOnly"><td><asp:Label ID="Label1" runat="server" Text="Company" /><asp:Label ID="Label2" runat="server" Text="*" /></td><td><asp:TextBox ID="txtCompanyName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblCont" runat="server" Text="Contact person *" /></td><td><asp:TextBox ID="txtContactPerson" runat="server" /></td></tr>
            <tr class="newOnly"><td><asp:Label ID="Label4" runat="server" Text="Address *" /></td><td><asp:TextBox ID="txtAddress" runat="server" /></td></tr>
            <tr class="newOnly"><td><asp:Label ID="Label5" runat="server" Text="City" /></td><td><asp:TextBox ID="txtCity" runat="server" /></td></tr>
            <tr class="newOnly"><td><asp:Label ID="Label6" runat="server" Text="State" /></td><td><asp:TextBox ID="txtState" runat="server" /></td></tr>
            <tr class="newOnly"><td><asp:Label ID="Label7" runat="server" Text="Pin code" /></td><td><asp:TextBox ID="txtPincode" runat="server" /></td></tr>
            <tr class="newOnly"><td><asp:Label ID="Label8" runat="server" Text="STD code" /></td><td><asp:TextBox ID="txtSTDCode" runat="server" /></td></tr>
            <tr class="newOnly"><td><asp:Label ID="Label9" runat="server" Text="Phone 1 *" /></td><td><asp:TextBox ID="txtPhone1" runat="server" /></td></tr>
            <tr class="newOnly"><td><asp:Label ID="Label10" runat="server" Text="Phone 2" /></td><td><asp:TextBox ID="txtPhone2" runat="server" /></td></tr>
            <tr class="newOnly"><td><asp:Label ID="Label11" runat="server" Text="Mobile" /></td><td><asp:TextBox ID="txtMobile" runat="server" /></td></tr>
            <tr class="newOnly"><td><asp:Label ID="Label12" runat="server" Text="Fax" /></td><td><asp:TextBox ID="txtFax" runat="server" /></td></tr>
            <tr class="newOnly"><td><asp:Label ID="Label13" runat="server" Text="E-mail *" /></td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
            <tr class="newOnly"><td><asp:Label ID="Label14" runat="server" Text="Purchased from" /></td><td><asp:TextBox ID="txtPurchaseFrom" runat="server" /></td></tr>
            <tr class="newOnly"><td><asp:Label ID="Label15" runat="server" Text="Installed by" /></td><td><asp:TextBox ID="txtInstallBy" runat="server" /></td></tr>
            <tr><td colspan="2"><asp:Label ID="Label16" runat="server" Text="Your login at the registration service" /></td></tr>
            <tr><td><asp:Label ID="Label17" runat="server" Text="User name *" /></td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label18" runat="server" Text="Password *" /></td><td><asp:TextBox ID="txtPwd" runat="server" TextMode="Password" /></td></tr>
            <tr class="newOnly"><td><asp:Label ID="Label19" runat="server" Text="Confirm password *" /></td><td><asp:TextBox ID="txtConfirmPwd" runat="server" TextMode="Password" /></td></tr>
        </table>
        <asp:Button ID="btnOk" runat="server" Text="Register" OnClick="btnOk_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
        <p><asp:Label ID="lblKey" runat="server" /></p>
        <script type="text/javascript">
            var c = document.getElementById('hdnClose').value;
            if (c.indexOf('Error:') == 0) alert(c.substring(6));
            else if (c == '1') { if (window.opener) window.opener.location.reload(); CloseWindow(); }
        </script>
    </form>
</body>
</html>
