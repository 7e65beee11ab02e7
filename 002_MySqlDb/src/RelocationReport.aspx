<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="RelocationReport.aspx.cs" Inherits="RelocationReport" Title="Relocations" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // Submit opens the common filter for ReportType; its choice comes back in hdnFilterIds, the page keeps
        // the report in the session (btnSetSession), then hdnClose 1 prints it, 2 shows it as a grid to export.
        var ReportType = 'RelocationReport';
        function FilterDone() { document.getElementById('<%= btnSetSession.ClientID %>').click(); }
        function pageLoad() {   // after each load, the partial postbacks too
            var c = document.getElementById('<%= hdnClose.ClientID %>').value;
            if (c == '1') OpenPrint();
            else if (c == '2') OpenPopup('ExportData.aspx?type=RelocationReport&name=Relocations');
        }
    </script>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Panel ID="pnlPanelContent" runat="server">
                <div class="pageTitle">Relocations</div>
                <table class="entry">
                    <tr><td>Book</td><td><asp:DropDownList ID="ddlBook" runat="server"></asp:DropDownList></td></tr>
                    <tr><td>Relocated from</td><td><asp:TextBox ID="txtCommonDateFrom" runat="server" /> to <asp:TextBox ID="txtCommonDateTo" runat="server" /></td></tr>
                    <tr><td>Location</td><td><asp:DropDownList ID="ddlLocation" runat="server"></asp:DropDownList> to <asp:DropDownList ID="ddlLocationTo" runat="server"></asp:DropDownList></td></tr>
                    <tr><td>Department</td><td><asp:DropDownList ID="ddlDepartment" runat="server"></asp:DropDownList> to <asp:DropDownList ID="ddlDepartmentTo" runat="server"></asp:DropDownList></td></tr>
                    <tr><td>Cost centre</td><td><asp:DropDownList ID="ddlCostCenter" runat="server"></asp:DropDownList> to <asp:DropDownList ID="ddlCostCenterTo" runat="server"></asp:DropDownList></td></tr>
                    <tr><td>Custodian</td><td><asp:DropDownList ID="ddlCustodian" runat="server"></asp:DropDownList> to <asp:DropDownList ID="ddlCustodianTo" runat="server"></asp:DropDownList></td></tr>
                    <tr><td>Asset user</td><td><asp:DropDownList ID="ddlUser" runat="server"></asp:DropDownList> to <asp:DropDownList ID="ddlUserTo" runat="server"></asp:DropDownList></td></tr>
                    <tr><td>Category</td><td><asp:DropDownList ID="ddlAssetCat" runat="server"></asp:DropDownList> to <asp:DropDownList ID="ddlAssetCatTo" runat="server"></asp:DropDownList></td></tr>
                    <tr><td>Group by</td><td><asp:DropDownList ID="ddlGroupby" runat="server"><asp:ListItem Value="location_pid" Text="Location" /><asp:ListItem Value="department_pid" Text="Department" /><asp:ListItem Value="costcenter_pid" Text="Cost centre" /><asp:ListItem Value="custodian_pid" Text="Custodian" /><asp:ListItem Value="assetcategory_pid" Text="Category" /><asp:ListItem Value="assetuser_pid" Text="Asset user" /><asp:ListItem Value="assettype_pid" Text="Asset type" /><asp:ListItem Value="ownershiptype_pid" Text="Ownership type" /><asp:ListItem Value="inwardtype_pid" Text="Inward type" /><asp:ListItem Value="assetgroup_pid" Text="Asset group" /></asp:DropDownList></td></tr>
                    <tr><td>Amount in</td><td><asp:DropDownList ID="ddlReportType" runat="server"><asp:ListItem Value="1" Text="Actual" /><asp:ListItem Value="1000" Text="Thousands" /><asp:ListItem Value="100000" Text="Lakhs" /><asp:ListItem Value="10000000" Text="Crores" /></asp:DropDownList></td></tr>
                    <tr><td></td><td><asp:CheckBox ID="chkExport1" runat="server" Text="Export to Excel" /></td></tr>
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
