<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="MasterEmailConfig_Add.aspx.cs" Inherits="MasterEmailConfig_Add" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <asp:UpdatePanel ID="updActionMessage1" runat="server"><ContentTemplate><msg:ActionMessage ID="ActionMessage1" runat="server" /></ContentTemplate></asp:UpdatePanel>
    <script type="text/javascript">
        // On edit the stored password is kept unless "Change password" is ticked.
        function HandleChangePassword(chk) { document.getElementById('ctl00_ContentPlaceHolder1_txtLoginPassword').disabled = !chk.checked; return true; }
        window.onload = function () {
            if (document.getElementById('ctl00_ContentPlaceHolder1_hdnIsClose').value == '1') {
                if (window.opener && !window.opener.closed) window.opener.location.reload();
                CloseWindow();
            }
        };
    </script>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <asp:Panel ID="pnlHead" runat="server">
    <table class="dataEntry">
        <tr><td><asp:Label ID="lblServerType" runat="server" Text="Server Type" /></td><td><telerik:RadComboBox ID="cboServerType" runat="server"><Items><telerik:RadComboBoxItem Text="SMTP" Value="smtp" /><telerik:RadComboBoxItem Text="Exchange" Value="exchange" /></Items></telerik:RadComboBox></td></tr>
        <tr><td><asp:Label ID="lblEmailConfigName" runat="server" Text="Name" /><asp:Label ID="lblc1" runat="server" Text="*" /></td><td><telerik:RadTextBox ID="txtEmailConfigName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmailID" runat="server" Text="E-mail" /><asp:Label ID="lblc2" runat="server" Text="*" /></td><td><telerik:RadTextBox ID="txtEmailID" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblcc" runat="server" Text="Cc" /></td><td><telerik:RadTextBox ID="txtCC" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblbcc" runat="server" Text="Bcc" /></td><td><telerik:RadTextBox ID="txtbcc" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblSMTPServer" runat="server" Text="SMTP Server" /></td><td><telerik:RadTextBox ID="txtSMTPServer" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblPortNo" runat="server" Text="Port" /></td><td><telerik:RadNumericTextBox ID="txtPortNo" runat="server" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkIsSSL" runat="server" Text="SSL" /></td></tr>
        <tr><td><asp:Label ID="lblExchangeName" runat="server" Text="Exchange Server URL" /></td><td><telerik:RadTextBox ID="txtExhangeServerUrl" runat="server" /> <asp:CheckBox ID="chkAutoDiscovery" runat="server" Text="Auto discovery" /></td></tr>
        <tr><td><asp:Label ID="lblServerType1" runat="server" Text="Exchange Version" /></td><td><telerik:RadComboBox ID="cboExchangeServerType" runat="server"><Items>
            <telerik:RadComboBoxItem Text="Exchange 2007 SP1" Value="Exchange2007_SP1" /><telerik:RadComboBoxItem Text="Exchange 2010" Value="Exchange2010" />
            <telerik:RadComboBoxItem Text="Exchange 2010 SP1" Value="Exchange2010_SP1" /><telerik:RadComboBoxItem Text="Exchange 2010 SP2" Value="Exchange2010_SP2" /></Items></telerik:RadComboBox></td></tr>
        <tr><td><asp:Label ID="lblLoginUserID" runat="server" Text="Login User" /></td><td><telerik:RadTextBox ID="txtLoginUserID" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblLoginPassword" runat="server" Text="Login Password" /></td><td><telerik:RadTextBox ID="txtLoginPassword" runat="server" TextMode="Password" />
            <asp:Panel ID="tblChkChangePassword" runat="server"><asp:CheckBox ID="chkChangePassword" runat="server" Text="Change password" /></asp:Panel></td></tr>
    </table>
    </asp:Panel>
    <asp:Panel ID="pnlButton" runat="server">
        <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
        <asp:Button ID="btnTest" runat="server" Text="Test Mail" OnClick="btnTest_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    </asp:Panel>
    <asp:HiddenField ID="hdnIsClose" runat="server" />
    </ContentTemplate></asp:UpdatePanel>
</asp:Content>
