<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AddUser.aspx.cs" Inherits="AddUser" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Create" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        function fld(id) { return document.getElementById('ctl00_ContentPlaceHolder1_' + id); }
        // A new role is typed in txtRoles instead of picked from ddlRoles.
        function EnableNewRole(chk) { fld('txtRoles').disabled = !chk.checked; fld('ddlRoles').disabled = chk.checked; }
        // On edit the password is entered only when "Change password" is ticked.
        function EnableChange(chk) { fld('txtPassword').disabled = !chk.checked; }
        function Check() {
            if (fld('txtUserName').value == '') { alert('Enter the user name.'); return false; }
            if (!fld('txtPassword').disabled && fld('txtPassword').value == '') { alert('Enter the password.'); return false; }
            return true;
        }
        window.onload = function () {
            if (fld('hdnIsClose').value == '1') {
                if (window.opener && !window.opener.closed) window.opener.location.reload();
                CloseWindow();
            }
            if (fld('chkChange')) fld('txtPassword').disabled = !fld('chkChange').checked;
            fld('txtRoles').disabled = !fld('chkNewRole').checked;
        };
    </script>
    <table class="dataEntry">
        <tr><td>First Name</td><td><asp:TextBox ID="txtFirstName" runat="server" /></td></tr>
        <tr><td>Last Name</td><td><asp:TextBox ID="txtLastName" runat="server" /></td></tr>
        <tr><td>User Name</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
        <tr><td>Password</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /> <asp:CheckBox ID="chkChange" runat="server" Text="Change password" /></td></tr>
        <tr><td>Role</td><td><asp:DropDownList ID="ddlRoles" runat="server" /> <asp:CheckBox ID="chkNewRole" runat="server" Text="New role" /> <asp:TextBox ID="txtRoles" runat="server" /></td></tr>
        <tr><td>E-mail</td><td><asp:TextBox ID="txtEmailID" runat="server" /></td></tr>
        <tr><td>Reminders by e-mail</td><td>
            <telerik:RadListBox ID="rlbReminder" runat="server" CheckBoxes="true">
                <Items>
                    <telerik:RadListBoxItem Text="AMC" Value="AMC" />
                    <telerik:RadListBoxItem Text="Insurance" Value="INSURANCE" />
                    <telerik:RadListBoxItem Text="Warranty" Value="WARRANTY" />
                    <telerik:RadListBoxItem Text="Lease" Value="LEASE" />
                    <telerik:RadListBoxItem Text="Asset expiry" Value="ASSET" />
                    <telerik:RadListBoxItem Text="Excise" Value="EXCISE" />
                </Items>
            </telerik:RadListBox></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkMaker" runat="server" Text="Maker" /> <asp:CheckBox ID="chkChecker" runat="server" Text="Checker" /></td></tr>
        <tr><td><asp:Label ID="lblAdusername" runat="server" Text="AD User Name" /></td><td><asp:TextBox ID="txtAdusername" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblActivedir" runat="server" Text="Active Directory" /></td><td><telerik:RadComboBox ID="rcbAD" runat="server" /></td></tr>
        <tr><td>Locations</td><td><asp:TreeView ID="tvwLocation" runat="server" ShowCheckBoxes="All" /></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Create" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnClose" runat="server" Text="Close" />
    <input type="hidden" id="hdnIsClose" runat="server" />
</asp:Content>
