<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="MasterActiveDirectory_Add.aspx.cs" Inherits="MasterActiveDirectory_Add" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        window.onload = function () {
            if (document.getElementById('ctl00_ContentPlaceHolder1_hdnIsClose').value == '1') {
                if (window.opener && !window.opener.closed) window.opener.location.reload();
                CloseWindow();
            }
        };
    </script>
    <table class="dataEntry">
        <tr><td>Domain Name</td><td><asp:TextBox ID="txtDomainController" runat="server" /></td></tr>
        <tr><td>Server Name</td><td><asp:TextBox ID="txtSchema" runat="server" /></td></tr>
        <tr><td>Server Address</td><td><telerik:RadTextBox ID="txtIPAddress" runat="server" /></td></tr>
        <tr><td>Port</td><td><telerik:RadNumericTextBox ID="txtPortno" runat="server" /></td></tr>
        <tr><td>Type</td><td><telerik:RadComboBox ID="rcbType" runat="server"><Items><telerik:RadComboBoxItem Text="LDAP" Value="LDAP" /><telerik:RadComboBoxItem Text="GC" Value="GC" /></Items></telerik:RadComboBox></td></tr>
        <tr><td>Authentication</td><td><telerik:RadComboBox ID="rcbAuthtype" runat="server"><Items>
            <telerik:RadComboBoxItem Text="Secure" Value="Secure" /><telerik:RadComboBoxItem Text="None" Value="None" />
            <telerik:RadComboBoxItem Text="Anonymous" Value="Anonymous" /><telerik:RadComboBoxItem Text="SecureSocketsLayer" Value="SecureSocketsLayer" />
            <telerik:RadComboBoxItem Text="ServerBind" Value="ServerBind" /><telerik:RadComboBoxItem Text="FastBind" Value="FastBind" />
            <telerik:RadComboBoxItem Text="Signing" Value="Signing" /><telerik:RadComboBoxItem Text="Sealing" Value="Sealing" />
            <telerik:RadComboBoxItem Text="Encryption" Value="Encryption" /><telerik:RadComboBoxItem Text="Delegation" Value="Delegation" />
            <telerik:RadComboBoxItem Text="ReadonlyServer" Value="ReadonlyServer" /></Items></telerik:RadComboBox></td></tr>
        <tr><td><asp:CheckBox ID="chkUserGroup" runat="server" Text="Only users of the group" /></td><td><telerik:RadTextBox ID="txtApplicableGroup" runat="server" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkNested" runat="server" Text="Consider nested groups" /></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <input type="hidden" id="hdnIsClose" runat="server" />
</asp:Content>
