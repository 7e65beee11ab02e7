<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AssetLabel.aspx.cs" Inherits="AssetLabel" Title="Asset Labels" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <div class="pageTitle">Asset Labels</div>
    <asp:Panel ID="pnlPanelContent" runat="server">
        <asp:Panel ID="pnlVerification" runat="server">
            <table class="dataEntry">
                <tr><td><asp:Label ID="Label1" runat="server" Text="Label Profile" /></td>
                    <td><asp:DropDownList ID="ddlLabelProfiles" runat="server" /> <asp:Button ID="btnAddNewProfile" runat="server" Text="New Profile" /></td></tr>
                <tr><td><asp:Label ID="lblLabel1" runat="server" Text="Line 1" /></td><td><asp:DropDownList ID="ddlLabel1" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblLabel2" runat="server" Text="Line 2" /></td><td><asp:DropDownList ID="ddlLabel2" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblLabel3" runat="server" Text="Line 3" /></td><td><asp:DropDownList ID="ddlLabel3" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblLabel31" runat="server" Text="Line 4" /></td><td><asp:DropDownList ID="ddlLabel4" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblLabel32" runat="server" Text="Line 5" /></td><td><asp:DropDownList ID="ddlLabel5" runat="server" /></td></tr>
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
        // Submit opens the common filter (AssetFilter.aspx); it gives back "ids|book|amount|amount text" in hdnFilterIds, which
        // the code reads after the report name. btnSetSession keeps the choice for Print.aspx, which makes the PDF (hdnClose 1).
        var ReportType = 'AssetLabel';
        function FilterDone() {
            var f = document.getElementById('<%= hdnFilterIds.ClientID %>');
            f.value = 'AssetLabel|' + f.value;
            document.getElementById('<%= btnSetSession.ClientID %>').click();
        }
        function OpenAddNewLabelProfile() { return MDI.Open('100', 'AssetBarcodesProfile_Add.aspx?type=A&reptype=LabelProfile'); }
        window.onload = function () { if (document.getElementById('<%= hdnClose.ClientID %>').value == '1') OpenPrint(); };
    </script>
</asp:Content>
