<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AddCustodian.aspx.cs" Inherits="AddCustodian" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // After a save the page reports through hdnIsClose: 1 saved (the list is refreshed and the window closed).
        window.onload = function () {
            if (document.getElementById('ctl00_ContentPlaceHolder1_hdnIsClose').value == '1') {
                if (window.opener && !window.opener.closed) window.opener.location.reload();
                CloseWindow();
            }
        };
    </script>
    <table class="dataEntry">
            <tr><td>Custodian Name</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
            <tr><td>Custodian Code</td><td><asp:TextBox ID="txtCode" runat="server" /></td></tr>
            <tr><td>Address</td><td><asp:TextBox ID="txtAddress" runat="server" /></td></tr>
            <tr><td>City</td><td><asp:TextBox ID="txtCity" runat="server" /></td></tr>
            <tr><td>Pincode</td><td><asp:TextBox ID="txtPincode" runat="server" /></td></tr>
            <tr><td>State</td><td><asp:TextBox ID="txtState" runat="server" /></td></tr>
            <tr><td>Country</td><td><asp:TextBox ID="txtCountry" runat="server" /></td></tr>
            <tr><td>Fax</td><td><asp:TextBox ID="txtFax" runat="server" /></td></tr>
            <tr><td>Contact No 1</td><td><asp:TextBox ID="txtContactNo1" runat="server" /></td></tr>
            <tr><td>Contact No 2</td><td><asp:TextBox ID="txtContactNo2" runat="server" /></td></tr>
            <tr><td>Mobile No</td><td><asp:TextBox ID="txtMobileNo" runat="server" /></td></tr>
            <tr><td>Email</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
            <tr><td>Website</td><td><asp:TextBox ID="txtWebsite" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <input type="hidden" id="hdnIsClose" runat="server" />
    <input type="hidden" id="hdnasset" runat="server" />
</asp:Content>
