<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AddAssetUsers.aspx.cs" Inherits="AddAssetUsers" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // After a save the page reports through hdnSuccess: 1 saved (the list is refreshed and the window closed).
        window.onload = function () {
            if (document.getElementById('ctl00_ContentPlaceHolder1_hdnSuccess').value == '1') {
                if (window.opener && !window.opener.closed) window.opener.location.reload();
                CloseWindow();
            }
        };
    </script>
    <asp:Panel ID="pnlDataEntry" runat="server">
    <table class="dataEntry">
            <tr><td>Name of User</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
            <tr><td>User Code</td><td><asp:TextBox ID="txtCode" runat="server" /></td></tr>
            <tr><td>Designation</td><td><asp:TextBox ID="txtDesignation" runat="server" /></td></tr>
            <tr><td>Address</td><td><asp:TextBox ID="txtAddress" runat="server" /></td></tr>
            <tr><td>City</td><td><asp:TextBox ID="txtCity" runat="server" /></td></tr>
            <tr><td>Pincode</td><td><asp:TextBox ID="txtPincode" runat="server" /></td></tr>
            <tr><td>State</td><td><asp:TextBox ID="txtState" runat="server" /></td></tr>
            <tr><td>Country</td><td><asp:TextBox ID="txtCountry" runat="server" /></td></tr>
            <tr><td>Contact No 1</td><td><asp:TextBox ID="txtContactNo1" runat="server" /></td></tr>
            <tr><td>Contact No 2</td><td><asp:TextBox ID="txtContactNo2" runat="server" /></td></tr>
            <tr><td>Fax</td><td><asp:TextBox ID="txtFax" runat="server" /></td></tr>
            <tr><td>Mobile No</td><td><asp:TextBox ID="txtMobileNo" runat="server" /></td></tr>
            <tr><td>Email</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
            <tr><td>Location</td><td><asp:DropDownList ID="ddlLocation" runat="server" /></td></tr>
            <tr><td>Department</td><td><asp:DropDownList ID="ddlDepartment" runat="server" /></td></tr>
    </table>
    </asp:Panel>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <input type="hidden" id="hdnSuccess" runat="server" />
</asp:Content>
