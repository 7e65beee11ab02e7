<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="ScheduleBookwise.aspx.cs" Inherits="ScheduleBookwise" Title="Depreciation Calculation" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // Submit opens the common filter for ReportType; its choice comes back in hdnFilterIds, the page keeps
        // the report in the session (btnSetSession), then hdnClose 1 prints it, 2 shows it as a grid to export.
        var ReportType = '<%= HttpUtility.JavaScriptStringEncode(Request.QueryString["type"]) %>';
        function FilterDone() { document.getElementById('<%= btnSetSession.ClientID %>').click(); }
        function pageLoad() {   // after each load, the partial postbacks too
            var c = document.getElementById('<%= hdnClose.ClientID %>').value;
            if (c == '1') OpenPrint();
            else if (c == '2') OpenPopup('DepriciationReports.aspx?PageType=' + document.querySelector('input[name$=rblperiod]:checked').value + '');
        }
    </script>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Panel ID="pnlPanelContent" runat="server">
                <div class="pageTitle">Depreciation Calculation</div>
                <table class="entry">
                    <tr id="trPeriodselection" runat="server" visible="false"><td>Columns</td><td><asp:RadioButtonList ID="rblperiod" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rblperiod_SelectedIndexChanged"><asp:ListItem Value="period" Text="Period" Selected="True" /><asp:ListItem Value="subperiod" Text="Sub-period" /></asp:RadioButtonList></td></tr>
                    <tr id="trBook" runat="server"><td>Book</td><td><asp:DropDownList ID="ddlBook" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBook_SelectedIndexChanged"></asp:DropDownList></td></tr>
                    <tr id="trfrom" runat="server"><td><asp:Label ID="lblPeriod" runat="server" Text="from" /></td><td><asp:DropDownList ID="ddlFrom" runat="server"></asp:DropDownList></td></tr>
                    <tr id="trTo" runat="server"><td><asp:Label ID="lblTo" runat="server" Text="to" /></td><td><asp:DropDownList ID="ddlTo" runat="server"></asp:DropDownList></td></tr>
                    <tr id="TR1" runat="server"><td>Grouping</td><td><asp:RadioButtonList ID="rdGroupDefintion" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rdGroupDefintion_SelectedIndexChanged"><asp:ListItem Value="Group0" Text="No grouping" Selected="True" /><asp:ListItem Value="Group1" Text="One level" /><asp:ListItem Value="Group2" Text="Two levels" /></asp:RadioButtonList></td></tr>
                    <tr id="trGroupBy" runat="server"><td><asp:Label ID="lblgroup" runat="server" Text="Group by" /></td><td><asp:DropDownList ID="ddlGroup" runat="server"><asp:ListItem Value="nothing" Text="None" /><asp:ListItem Value="location" Text="Location" /><asp:ListItem Value="department" Text="Department" /><asp:ListItem Value="costcenter" Text="Cost centre" /><asp:ListItem Value="custodian" Text="Custodian" /><asp:ListItem Value="assetcategory" Text="Category" /><asp:ListItem Value="assetuser" Text="Asset user" /><asp:ListItem Value="assettype" Text="Asset type" /><asp:ListItem Value="ownershiptype" Text="Ownership type" /><asp:ListItem Value="inwardtype" Text="Inward type" /><asp:ListItem Value="assetgroup" Text="Asset group" /></asp:DropDownList></td></tr>
                    <tr id="trGroupBy2" runat="server"><td><asp:Label ID="lblgroup2" runat="server" Text="then by" /></td><td><asp:DropDownList ID="ddlGroupBy2" runat="server"><asp:ListItem Value="nothing" Text="None" /><asp:ListItem Value="location" Text="Location" /><asp:ListItem Value="department" Text="Department" /><asp:ListItem Value="costcenter" Text="Cost centre" /><asp:ListItem Value="custodian" Text="Custodian" /><asp:ListItem Value="assetcategory" Text="Category" /><asp:ListItem Value="assetuser" Text="Asset user" /><asp:ListItem Value="assettype" Text="Asset type" /><asp:ListItem Value="ownershiptype" Text="Ownership type" /><asp:ListItem Value="inwardtype" Text="Inward type" /><asp:ListItem Value="assetgroup" Text="Asset group" /></asp:DropDownList></td></tr>
                    <tr><td></td><td><asp:CheckBox ID="chkExcludeZeroCostAsset" runat="server" Text="Exclude assets with zero cost" /></td></tr>
                    <tr><td><asp:Label ID="Label2" runat="server" Text="Amount in" /></td><td><asp:DropDownList ID="ddlAmountIn" runat="server"><asp:ListItem Value="1" Text="Actual" /><asp:ListItem Value="1000" Text="Thousands" /><asp:ListItem Value="100000" Text="Lakhs" /><asp:ListItem Value="10000000" Text="Crores" /></asp:DropDownList></td></tr>
                    <tr id="trReport" runat="server"><td>Report</td><td><asp:DropDownList ID="ddlReports" runat="server"></asp:DropDownList></td></tr>
                </table>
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
