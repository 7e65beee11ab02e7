<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AssetBarcodes.aspx.cs" Inherits="AssetBarcodes" Title="Print Barcodes" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <div class="pageTitle">Print Barcodes</div>
    <asp:Panel ID="pnlPanelContent" runat="server">
        <asp:Panel ID="pnlVerification" runat="server">
            <table class="dataEntry">
                <tr><td><asp:Label ID="lblLabel1" runat="server" Text="Barcode Profile" /></td>
                    <td><asp:DropDownList ID="ddlBarcodeProfiles" runat="server" /> <asp:Button ID="btnAddNewProfile" runat="server" Text="New Profile" /></td></tr>
                <tr><td><asp:Label ID="lblReportType" runat="server" Text="Report" /></td><td><asp:DropDownList ID="ddlReportType" runat="server" /></td></tr>
            </table>
        </asp:Panel>
        <asp:Panel ID="pnlSubmit" runat="server">
            <asp:Button ID="btnSubmit" runat="server" Text="Submit" />
            <asp:Button ID="btnClose" runat="server" Text="Close" />
        </asp:Panel>
    </asp:Panel>
    <input type="hidden" id="hdnClose" runat="server" />
    <input type="hidden" id="hdnSubFilter" runat="server" />
    <input type="hidden" id="hdnFilterIds" runat="server" />
    <asp:Button ID="btnSetSession" runat="server" Text="Set" OnClick="btnSetSession_Click" style="display:none" />
    <script type="text/javascript">
        // Submit opens the common filter (AssetFilter.aspx) for this report type; the assets it picks come back in
        // hdnFilterIds and btnSetSession keeps them with the profile for Print.aspx, which makes the PDF (hdnClose 1).
        var ReportType = 'AssetBarCode';
        function FilterDone() { document.getElementById('<%= btnSetSession.ClientID %>').click(); }
        function OpenAddNewBarcodeProfile() { return MDI.Open('100', 'AssetBarcodesProfile_Add.aspx?type=A'); }
        window.onload = function () { if (document.getElementById('<%= hdnClose.ClientID %>').value == '1') OpenPrint(); };
    </script>
</asp:Content>
