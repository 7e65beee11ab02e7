<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AddVoucherVendor.aspx.cs" Inherits="AddVoucherVendor" Title="Vendor" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <input type="hidden" id="hdnIsClose" runat="server" />
    <input type="hidden" id="hdnasset" runat="server" />
    <div class="pageTitle">Vendor</div>
    <table class="entry">
        <tr><td>Vendor Name</td><td><asp:TextBox ID="txtVoucherVendorName" runat="server" MaxLength="255" /></td></tr>
        <tr><td>Vendor Code</td><td><asp:TextBox ID="txtVoucherVendorCode" runat="server" MaxLength="255" /></td></tr>
        <tr><td>Address</td><td><asp:TextBox ID="txtAddress" runat="server" TextMode="MultiLine" Rows="3" /></td></tr>
        <tr><td>City</td><td><asp:TextBox ID="txtCity" runat="server" MaxLength="255" /></td></tr>
        <tr><td>Pincode</td><td><asp:TextBox ID="txtPincode" runat="server" MaxLength="255" /></td></tr>
        <tr><td>State</td><td><asp:TextBox ID="txtState" runat="server" MaxLength="255" /></td></tr>
        <tr><td>Country</td><td><asp:TextBox ID="txtCountry" runat="server" MaxLength="255" /></td></tr>
        <tr><td>Contact No 1</td><td><asp:TextBox ID="txtContactNo1" runat="server" MaxLength="255" /></td></tr>
        <tr><td>Contact No 2</td><td><asp:TextBox ID="txtContactNo2" runat="server" MaxLength="255" /></td></tr>
        <tr><td>Fax</td><td><asp:TextBox ID="txtFax" runat="server" MaxLength="255" /></td></tr>
        <tr><td>Mobile No</td><td><asp:TextBox ID="txtMobileNo" runat="server" MaxLength="255" /></td></tr>
        <tr><td>Email</td><td><asp:TextBox ID="txtEmail" runat="server" MaxLength="255" /></td></tr>
        <tr><td>Website</td><td><asp:TextBox ID="txtWebsite" runat="server" MaxLength="255" /></td></tr>
        <tr><td>PAN No</td><td><asp:TextBox ID="txtPAN" runat="server" MaxLength="255" /></td></tr>
        <tr><td>Service Tax No</td><td><asp:TextBox ID="txtServiceTaxNo" runat="server" MaxLength="255" /></td></tr>
        <tr><td>VAT TIN No</td><td><asp:TextBox ID="txtVatTinNo" runat="server" MaxLength="255" /></td></tr>
        <tr><td>Excise No</td><td><asp:TextBox ID="txtExciseNo" runat="server" MaxLength="255" /></td></tr>
        <tr><td>GST No</td><td><asp:TextBox ID="txtGSTNo" runat="server" MaxLength="255" /></td></tr>
        <tr><td></td><td>
            <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
            <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
        </td></tr>
    </table>
    <script type="text/javascript">
        // After a save (1) the list that opened this window is reloaded and the window closes; a
        // quick add from the asset page (hdnasset 5) just closes it.
        if (document.getElementById('<%= hdnIsClose.ClientID %>').value == '1') {
            if (window.opener && !window.opener.closed) window.opener.location.href = window.opener.location.href;
            window.setTimeout(CloseWindow, 2000);
        }
        else if (document.getElementById('<%= hdnasset.ClientID %>').value == '5') window.setTimeout(CloseWindow, 2000);
    </script>
</asp:Content>
