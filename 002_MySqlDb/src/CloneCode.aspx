<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="CloneCode.aspx.cs" Inherits="CopyAssetCode" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // Copies each asset's code into its barcode and/or physical number: Submit picks the assets in AssetFilter.aspx,
        // whose ids come back in hdnFilterIds; the hidden button then posts the copy.
        function OpenFilter() { return OpenPopup('AssetFilter.aspx?type=assets'); }
        function FilterDone() { document.getElementById('ctl00_ContentPlaceHolder1_btnHiddenButton').click(); }
    </script>
    <asp:Panel ID="pnlDataEntry" runat="server">
        <asp:CheckBox ID="chkBarcode" runat="server" Text="Copy the asset code into the barcode (where it is empty)" /><br />
        <asp:CheckBox ID="chkPhysicalNo" runat="server" Text="Copy the asset code into the physical number (asset code 2, where it is empty)" />
    </asp:Panel>
    <asp:Panel ID="pnlButton" runat="server">
        <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="Close" />
        <asp:Button ID="btnHiddenButton" runat="server" Text="Copy" OnClick="btnHiddenButton_Click" style="display:none" />
    </asp:Panel>
    <input type="hidden" id="hdnIsClose" runat="server" />
    <input type="hidden" id="hdnFilterIds" runat="server" />
</asp:Content>
