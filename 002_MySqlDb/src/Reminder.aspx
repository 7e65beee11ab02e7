<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="Reminder.aspx.cs" Inherits="Reminder" Title="Reminder" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <input type="hidden" id="hdnfld" runat="server" />
    <div class="pageTitle">Reminder</div>
    <table class="entry">
        <tr><td>Reminder Date (dd-mm-yyyy)</td><td><asp:TextBox ID="txtDate" runat="server" MaxLength="10" /></td></tr>
        <tr><td>Description</td><td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" Rows="4" /></td></tr>
    </table>
    <asp:Panel ID="pnlSubmit" runat="server">
        <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    </asp:Panel>
    <script type="text/javascript">
        // After a save (1) the list that opened this window is reloaded and the window closes.
        if (document.getElementById('<%= hdnfld.ClientID %>').value == '1') {
            if (window.opener && !window.opener.closed) window.opener.location.href = window.opener.location.href;
            window.setTimeout(gotoroot, 2000);
        }
    </script>
</asp:Content>
