<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AddCurrency.aspx.cs" Inherits="AddCurrency" Title="Currency" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <input type="hidden" id="hdnIsClose" runat="server" />
    <div class="pageTitle">Currency</div>
    <table class="entry">
        <tr><td>Currency Name</td><td><asp:TextBox ID="txtName" runat="server" MaxLength="255" /></td></tr>
        <tr><td>Currency Code</td><td><asp:TextBox ID="txtCode" runat="server" MaxLength="255" /></td></tr>
        <tr><td></td><td>
            <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
            <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
        </td></tr>
    </table>
    <script type="text/javascript">
        // After a save (1) the list that opened this window is reloaded and the window closes.
        if (document.getElementById('<%= hdnIsClose.ClientID %>').value == '1') {
            if (window.opener && !window.opener.closed) window.opener.location.href = window.opener.location.href;
            window.setTimeout(CloseWindow, 2000);
        }
    </script>
</asp:Content>
