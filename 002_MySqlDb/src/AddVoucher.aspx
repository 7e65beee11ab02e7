<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AddVoucher.aspx.cs" Inherits="AddVoucher" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmitVoucher" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // The Submit button's script calls CloseWindow() once the form checks out: here that lets the form post,
        // and the window closes after the save (hdnSuccess 1), reloading the asset's voucher list.
        function CloseWindow() { return true; }
        window.onload = function () {
            if (document.getElementById('ctl00_ContentPlaceHolder1_hdnSuccess').value == '1') {
                if (window.opener && !window.opener.closed) window.opener.location.reload();
                MDI.Close();
            }
        };
    </script>
    <table class="dataEntry">
        <tr><td>Vendor</td><td><asp:DropDownList ID="ddlVVendor" runat="server" /></td></tr>
        <tr><td>Voucher No</td><td><asp:TextBox ID="txtVoucherNo" runat="server" /></td></tr>
        <tr><td>Voucher Date</td><td><asp:TextBox ID="txtVVoucherDate" runat="server" /></td></tr>
        <tr><td>Bill No</td><td><asp:TextBox ID="txtVBillNo" runat="server" /></td></tr>
        <tr><td>Bill Date</td><td><asp:TextBox ID="txtVBillDate" runat="server" /></td></tr>
        <tr><td>PO No</td><td><asp:TextBox ID="txtVPONo" runat="server" /></td></tr>
        <tr><td>PO Date</td><td><asp:TextBox ID="txtVPODate" runat="server" /></td></tr>
        <tr><td>Amount</td><td><asp:TextBox ID="txtVAmount" runat="server" /></td></tr>
        <tr><td>CIN</td><td><asp:TextBox ID="txtCin" runat="server" /></td></tr>
        <tr><td>Particulars</td><td><asp:TextBox ID="txtVParticulars" runat="server" TextMode="MultiLine" /></td></tr>
        <tr><td>Remarks</td><td><asp:TextBox ID="txtVRemarks" runat="server" TextMode="MultiLine" /></td></tr>
    </table>
    <asp:Button ID="btnSubmitVoucher" runat="server" Text="Submit" OnClick="btnSubmitVoucher_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <input type="hidden" id="hdnSuccess" runat="server" />
</asp:Content>
