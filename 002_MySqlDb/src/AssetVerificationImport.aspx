<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="FAMS/AssetImportLocation.aspx.cs" Inherits="FAMS.AssetVerificationImport" Title="Import" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <asp:UpdatePanel ID="updActionMessage1" runat="server"><ContentTemplate><msg:ActionMessage ID="ActionMessage1" runat="server" /></ContentTemplate></asp:UpdatePanel>
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Import" ApplyRights="true" />
    </rm:RightsManager>
    <div class="pageTitle">Import</div>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <table class="dataEntry">
        <tr><td><asp:Label ID="lblVerificationDate" runat="server" Text="Verification Date" /></td><td><asp:TextBox ID="txtAssetVerificationDate" runat="server" ReadOnly="true" /></td></tr>
        <tr id="trDoneBy" runat="server"><td><asp:Label ID="lblVerificationDoneBy" runat="server" Text="Verification Done By" /></td><td><asp:TextBox ID="txtAssetVerificationDoneBy" runat="server" /></td></tr>
        <tr><td colspan="2"><asp:Label ID="lblPrimaryKey" runat="server" Text="Columns of the file" /></td></tr>
        <tr><td><asp:Label ID="lblAssetCode" runat="server" Text="Asset Code" /></td><td><asp:DropDownList ID="ddlAssetcode" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblPhysicalCode" runat="server" Text="Physical No" /></td><td><asp:DropDownList ID="ddlPhysicalcode" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblBarCode" runat="server" Text="Barcode" /></td><td><asp:DropDownList ID="ddlBarcode" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblVer" runat="server" Text="Verified" /></td><td><asp:DropDownList ID="ddlVerify" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblValue" runat="server" Text="Remarks" /></td><td><asp:DropDownList ID="ddlValue" runat="server" /></td></tr>
    </table>
    <asp:Panel ID="pnlButton" runat="server">
        <asp:Button ID="btnSubmit" runat="server" Text="Import" OnClick="btnSubmit_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    </asp:Panel>
    <input type="hidden" id="hdnSuccess" runat="server" />
    </ContentTemplate></asp:UpdatePanel>
    <script type="text/javascript">
        // One of asset code, physical no or barcode must name the column that finds the asset.
        function Validate() {
            var none = ['<%= ddlAssetcode.ClientID %>', '<%= ddlPhysicalcode.ClientID %>', '<%= ddlBarcode.ClientID %>'].every(function (id) { return document.getElementById(id).value == 'None'; });
            if (none) { alert('Please select the asset code, physical no or barcode column.'); return false; }
            return true;
        }
        // hdnSuccess=1 (onload runs again after Import's partial postback): the rows are imported; the window closes and the one
        // that opened it reloads as the transaction's Edit page (MDI.CloseToEdit).
        window.onload = function () {
            if (document.getElementById('<%= hdnSuccess.ClientID %>').value == '1') MDI.CloseToEdit(/[?&]id=([^&]*)/.exec(location.search)[1]);
        };
    </script>
</asp:Content>
