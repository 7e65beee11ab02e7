<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AddManufacturer.aspx.cs" Inherits="AddManufacturer" Title="Manufacturer" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <input type="hidden" id="hdnSuccess" runat="server" />
    <input type="hidden" id="hdnasset" runat="server" />
    <div class="pageTitle">Manufacturer</div>
    <asp:Panel ID="pnlDataEntry" runat="server">
        <table class="entry">
            <tr><td><asp:Label ID="Label1" runat="server" Text="Manufacturer Name" /></td><td><asp:TextBox ID="txtName" runat="server" MaxLength="255" /></td></tr>
            <tr><td><asp:Label ID="lblCode" runat="server" Text="Manufacturer Code" /></td><td><asp:TextBox ID="txtCode" runat="server" MaxLength="255" /></td></tr>
            <tr><td><asp:Label ID="Label12" runat="server" Text="Address" /></td><td><asp:TextBox ID="txtAddress" runat="server" TextMode="MultiLine" Rows="3" /></td></tr>
            <tr><td><asp:Label ID="Label7" runat="server" Text="City" /></td><td><asp:TextBox ID="txtCity" runat="server" MaxLength="255" /></td></tr>
            <tr><td><asp:Label ID="Label8" runat="server" Text="Pincode" /></td><td><asp:TextBox ID="txtPincode" runat="server" MaxLength="255" /></td></tr>
            <tr><td><asp:Label ID="Label9" runat="server" Text="State" /></td><td><asp:TextBox ID="txtState" runat="server" MaxLength="255" /></td></tr>
            <tr><td><asp:Label ID="Label10" runat="server" Text="Country" /></td><td><asp:TextBox ID="txtCountry" runat="server" MaxLength="255" /></td></tr>
            <tr><td><asp:Label ID="Label2" runat="server" Text="Contact No 1" /></td><td><asp:TextBox ID="txtContactNo1" runat="server" MaxLength="255" /></td></tr>
            <tr><td><asp:Label ID="Label3" runat="server" Text="Contact No 2" /></td><td><asp:TextBox ID="txtContactNo2" runat="server" MaxLength="255" /></td></tr>
            <tr><td><asp:Label ID="Label11" runat="server" Text="Fax" /></td><td><asp:TextBox ID="txtFax" runat="server" MaxLength="255" /></td></tr>
            <tr><td><asp:Label ID="Label4" runat="server" Text="Mobile No" /></td><td><asp:TextBox ID="txtMobileNo" runat="server" MaxLength="255" /></td></tr>
            <tr><td><asp:Label ID="Label5" runat="server" Text="Email" /></td><td><asp:TextBox ID="txtEmail" runat="server" MaxLength="255" /></td></tr>
            <tr><td><asp:Label ID="Label6" runat="server" Text="Website" /></td><td><asp:TextBox ID="txtWebsite" runat="server" MaxLength="255" /></td></tr>
        </table>
    </asp:Panel>
    <asp:Panel ID="pnlButton" runat="server">
        <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    </asp:Panel>
    <script type="text/javascript">
        // After a save (1) the list that opened this window is reloaded and the window closes; a
        // quick add from the asset page (hdnasset 5) just closes it.
        if (document.getElementById('<%= hdnSuccess.ClientID %>').value == '1') {
            if (window.opener && !window.opener.closed) window.opener.location.href = window.opener.location.href;
            window.setTimeout(CloseWindow, 2000);
        }
        else if (document.getElementById('<%= hdnasset.ClientID %>').value == '5') window.setTimeout(CloseWindow, 2000);
    </script>
</asp:Content>
