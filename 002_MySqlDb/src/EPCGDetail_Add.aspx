<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="EPCGDetail_Add.aspx.cs" Inherits="EPCGDetail_Add" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // hdnSuccess 1: saved (the list reloads and the window closes).
        window.onload = function () {
            if (document.getElementById('ctl00_ContentPlaceHolder1_hdnSuccess').value == '1') {
                if (window.opener && !window.opener.closed) window.opener.location.reload();
                CloseWindow();
            }
        };
    </script>
    <asp:Panel ID="pnlDataEntry" runat="server">
    <table class="dataEntry">
        <tr><td>Invoice No.</td><td><asp:TextBox ID="txtInvNo" runat="server" /></td></tr>
        <tr><td>Invoice Date</td><td><asp:TextBox ID="txtDate" runat="server" /></td></tr>
        <tr><td>Amount</td><td><asp:TextBox ID="txtAmount" runat="server" /></td></tr>
        <tr><td>Description</td><td><asp:TextBox ID="txtDesc" runat="server" TextMode="MultiLine" /></td></tr>
    </table>
    </asp:Panel>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <input type="hidden" id="hdnSuccess" runat="server" />
</asp:Content>
