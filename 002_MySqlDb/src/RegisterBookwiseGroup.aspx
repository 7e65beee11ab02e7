<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="RegisterBookwiseGroup.aspx.cs" Inherits="RegisterBookwiseGroup" Title="Register Groupwise" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // Submit opens the common filter for ReportType; its choice comes back in hdnFilterIds, the page keeps
        // the report in the session (btnSetSession), then hdnClose 1 prints it, 2 shows it as a grid to export.
        // Acquisitions by period or by purchase date; the second date only when its box is checked.
        function F(id) { return document.getElementById('ctl00_ContentPlaceHolder1_' + id); }
        function PeriodDate(t) { F('ddlFrom').disabled = F('ddlTo').disabled = t != 'Period'; F('txtPurchaseDateFrom').disabled = t == 'Period'; }
        function EnablePurchaseToDt(c) { F('txtPurchaseDateTo').disabled = !c.checked; }
        var ReportType = '<%= HttpUtility.JavaScriptStringEncode(Request.QueryString["type"]) %>';
        function FilterDone() { document.getElementById('<%= btnSetSession.ClientID %>').click(); }
        function pageLoad() {   // after each load, the partial postbacks too
            var c = document.getElementById('<%= hdnClose.ClientID %>').value;
            if (c == '1') OpenPrint();
            else if (c == '2') OpenPopup('ExportData.aspx?type=AssetAquisition&name=Acquisitions');
        }
    </script>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Panel ID="pnlPanelContent" runat="server">
                <div class="pageTitle">Register Groupwise</div>
                <table class="entry">
                    <tr id="trBook" runat="server"><td><asp:Label ID="Label1" runat="server" Text="Book" /></td><td><asp:DropDownList ID="ddlBook" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBook_SelectedIndexChanged"></asp:DropDownList></td></tr>
                    <tr id="trSelect" runat="server"><td><asp:RadioButton ID="rdoPeriod" runat="server" GroupName="sel" Text="Period" /></td><td><asp:RadioButton ID="rdoDate" runat="server" GroupName="sel" Text="Acquisition date" /></td></tr>
                    <tr id="trFrom" runat="server"><td id="TD1" runat="server"><asp:Label ID="Label3" runat="server" Text="Period" /> <asp:Label ID="lblPeriod" runat="server" Text="" /></td><td id="TD2" runat="server"></td><td id="tdFrom" runat="server"><asp:DropDownList ID="ddlFrom" runat="server"></asp:DropDownList></td></tr>
                    <tr id="trTo" runat="server"><td id="TD3" runat="server"><asp:Label ID="lblTo" runat="server" Text="" /></td><td id="TD4" runat="server"></td><td id="TD5" runat="server"><asp:DropDownList ID="ddlTo" runat="server"></asp:DropDownList></td></tr>
                    <tr id="trDate1" runat="server"><td><asp:Label ID="lblPurchaseDateFrom" runat="server" Text="" /></td><td><asp:TextBox ID="txtPurchaseDateFrom" runat="server" /></td></tr>
                    <tr id="trDate2" runat="server"><td><asp:CheckBox ID="chkDt" runat="server" Text="" /> <asp:Label ID="lblPurchaseDateTo" runat="server" Text="" /></td><td><asp:TextBox ID="txtPurchaseDateTo" runat="server" /></td></tr>
                    <tr id="TR1" runat="server"><td>Grouping</td><td><asp:RadioButtonList ID="rdGroupDefintion" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rdGroupDefintion_SelectedIndexChanged"><asp:ListItem Value="Group0" Text="No grouping" Selected="True" /><asp:ListItem Value="Group1" Text="One level" /><asp:ListItem Value="Group2" Text="Two levels" /></asp:RadioButtonList></td></tr>
                    <tr id="trGroupBy" runat="server"><td><asp:Label ID="lblgroup" runat="server" Text="Group by" /></td><td><asp:DropDownList ID="ddlGroup" runat="server"><asp:ListItem Value="nothing" Text="None" /><asp:ListItem Value="location" Text="Location" /><asp:ListItem Value="department" Text="Department" /><asp:ListItem Value="costcenter" Text="Cost centre" /><asp:ListItem Value="custodian" Text="Custodian" /><asp:ListItem Value="assetcategory" Text="Category" /><asp:ListItem Value="assetuser" Text="Asset user" /><asp:ListItem Value="assettype" Text="Asset type" /><asp:ListItem Value="ownershiptype" Text="Ownership type" /><asp:ListItem Value="inwardtype" Text="Inward type" /><asp:ListItem Value="assetgroup" Text="Asset group" /></asp:DropDownList></td></tr>
                    <tr id="trGroupBy2" runat="server"><td><asp:Label ID="lblgroup2" runat="server" Text="then by" /></td><td><asp:DropDownList ID="ddlGroupBy2" runat="server"><asp:ListItem Value="nothing" Text="None" /><asp:ListItem Value="location" Text="Location" /><asp:ListItem Value="department" Text="Department" /><asp:ListItem Value="costcenter" Text="Cost centre" /><asp:ListItem Value="custodian" Text="Custodian" /><asp:ListItem Value="assetcategory" Text="Category" /><asp:ListItem Value="assetuser" Text="Asset user" /><asp:ListItem Value="assettype" Text="Asset type" /><asp:ListItem Value="ownershiptype" Text="Ownership type" /><asp:ListItem Value="inwardtype" Text="Inward type" /><asp:ListItem Value="assetgroup" Text="Asset group" /></asp:DropDownList></td></tr>
                    <tr><td></td><td><asp:RadioButtonList ID="rdReportType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="Summary" Text="Summary" Selected="True" /><asp:ListItem Value="Detail" Text="Detail" /></asp:RadioButtonList></td></tr>
                    <tr id="trIncludeAsset" runat="server"><td><asp:CheckBox ID="ChkIncludeAssetsUsedUpto" runat="server" Text="Include assets used up to" /></td><td id="Td6" runat="server"><asp:TextBox ID="txtUsedDate" runat="server" /></td></tr>
                    <tr id="trIncludesaleDiscard" runat="server"><td></td><td><asp:CheckBox ID="ChkIncludeSaleDiscard" runat="server" Text="Include sold and discarded assets" /></td></tr>
                    <tr id="trShowChildAsset" runat="server"><td></td><td><asp:CheckBox ID="chkshowchildassets" runat="server" Text="Show child assets" /></td></tr>
                    <tr><td></td><td><asp:CheckBox ID="chkExcludeZeroCostAsset" runat="server" Text="Exclude assets with zero cost" /></td></tr>
                    <tr><td><asp:Label ID="Label2" runat="server" Text="Amount in" /></td><td><asp:DropDownList ID="ddlAmountIn" runat="server"><asp:ListItem Value="1" Text="Actual" /><asp:ListItem Value="1000" Text="Thousands" /><asp:ListItem Value="100000" Text="Lakhs" /><asp:ListItem Value="10000000" Text="Crores" /></asp:DropDownList></td></tr>
                    <tr id="trReport" runat="server"><td><asp:Label ID="lblReport" runat="server" Text="Report" /></td><td><asp:DropDownList ID="ddlReports" runat="server"></asp:DropDownList></td></tr>
                    <tr id="TrExportExcel" runat="server"><td></td><td><asp:CheckBox ID="chkExport" runat="server" Text="Export to Excel" /></td></tr>
                </table>
                <asp:Panel ID="Panel1" runat="server" />
                <asp:Panel ID="pnlSubmit" runat="server">
                    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
                    <asp:Button ID="btnClose" runat="server" Text="Close" />
                </asp:Panel>
                <input type="hidden" id="hdnClose" runat="server" />
                <input type="hidden" id="hdnSubFilter" runat="server" />
                <input type="hidden" id="hdnFilterIds" runat="server" />
                <asp:Button ID="btnSetSession" runat="server" OnClick="btnSetSession_Click" style="display:none" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
