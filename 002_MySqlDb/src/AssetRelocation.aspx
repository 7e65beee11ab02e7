<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AssetRelocation.aspx.cs" Inherits="AssetRelocation" Title="Asset Relocation" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <div class="pageTitle">Asset Relocation</div>
    <asp:Panel ID="pnlSearch" runat="server" DefaultButton="btnSearch">
        <asp:TextBox ID="txtSearch" runat="server" />
        <asp:DropDownList ID="ddlSearch" runat="server">
            <asp:ListItem Value="0" Text="Exact match" />
            <asp:ListItem Value="1" Text="Starts with" />
            <asp:ListItem Value="2" Text="Contains" Selected="True" />
            <asp:ListItem Value="3" Text="Ends with" />
        </asp:DropDownList>
        <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
        <asp:Button ID="btnFilter" runat="server" Text="Filter" />
        <asp:Button ID="btnReload" runat="server" Text="Reload" OnClick="btnReload_Click" style="display:none" />
    </asp:Panel>
    <asp:Button ID="btnAdd" runat="server" Text="Add" />
    <asp:Button ID="btnEdit" runat="server" Text="Edit" />
    <asp:Button ID="btnView" runat="server" Text="View" />
    <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Close" />
    <asp:DataGrid ID="dgData" runat="server" AutoGenerateColumns="false" DataKeyField="assetrelocation_pid" AllowPaging="true" PageSize="20">
        <Columns>
            <asp:BoundColumn DataField="assetrelocation_pid" HeaderText="Id" Visible="false" />
            <asp:BoundColumn DataField="assetrelocationdate" HeaderText="Relocation Date" SortExpression="assetrelocationdate" DataFormatString="{0:dd-MM-yyyy}" />
            <asp:BoundColumn DataField="assetrelocationchallanno" HeaderText="Challan No" SortExpression="assetrelocationchallanno" />
            <asp:BoundColumn DataField="assetrelocationtransport" HeaderText="Transport" />
            <asp:BoundColumn DataField="assetrelocationremarks" HeaderText="Remarks" />
        </Columns>
    </asp:DataGrid>
    <sg:GridExtender ID="GridExtender1" runat="server" OnPageIndexChanged="GridExtender1_PageIndexChanged" OnSortColumn="GridExtender1_SortColumn">
        <Grids><sg:GridProps GridId="dgData" Title="Relocations" /></Grids>
    </sg:GridExtender>
    <input type="hidden" id="hdnSubFilter" runat="server" />
    <script type="text/javascript">
        // Add, Edit and View open AddAssetRelocation.aspx in an MDI window with this page's pgID; Edit and
        // View take the row clicked in the grid (its key, the grid's active key).
        function OpenWindow(type) {
            var pid = '';
            if (type != 'A') {
                var g = window.SG_Grids && SG_Grids['dgData'];
                pid = g ? g.activeKey : '';
                if (pid == '') { alert('Please select a record.'); return false; }
            }
            var pg = /[?&]pgID=([^&]*)/i.exec(location.search);
            return MDI.Open(pg ? pg[1] : '', 'AddAssetRelocation.aspx?type=' + type + (pid ? '&pid=' + encodeURIComponent(pid) : ''));
        }
        function OpenIntermediate(n) { return OpenWindow('A'); }
        // SubFilterRelocation fills Session["Reports"]; the list is then bound from it (hdnSubFilter 1).
        function CallFilter() { return OpenPopup('SubFilterRelocation.aspx'); }
        function FilterDone() {
            document.getElementById('<%= hdnSubFilter.ClientID %>').value = '1';
            __doPostBack('<%= btnReload.UniqueID %>', '');
        }
    </script>
</asp:Content>
