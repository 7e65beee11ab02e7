<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="ViewComponent.aspx.cs" Inherits="ViewComponent" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server" />
    <script type="text/javascript">
        // The assets and their components; a picked row opens its attribute change (C, CompChangeMstr) or its history (H).
        function OpenWindow(mode) {
            var g = window.SG_Grids && SG_Grids['dgData'], key = g ? g.activeKey : '';
            if (key == '') { alert('Select a record.'); return false; }
            var pg = /[?&]pgID=([^&]*)/i.exec(location.search), pgID = pg ? pg[1] : '';
            if (mode == 'C') return MDI.Open(pgID, 'CompChangeMstr.aspx?astId=' + key);
            var r = document.querySelector('#' + g.gridId + ' tr[sgKey="' + key + '"]');
            return MDI.Open(pgID, 'ComponentHistory.aspx?compid=' + key + '&asset=' + encodeURIComponent(r ? r.cells[1].textContent : ''));
        }
        function OpenFilter() { return OpenPopup('AssetFilter.aspx?type=assets'); }
        function FilterDone() { document.getElementById('ctl00_ContentPlaceHolder1_btnReload').click(); }
    </script>
    <asp:Panel ID="pnlMain" runat="server">
        <asp:Button ID="btnChange" runat="server" Text="Change Attributes" />
        <asp:Button ID="btnTrack" runat="server" Text="History" />
        <asp:Button ID="btnFilter" runat="server" Text="Filter" />
        <asp:Button ID="btnReload" runat="server" Text="Reload" OnClick="btnReload_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="Close" />
        <asp:Panel ID="pnlGrid" runat="server">
            <asp:DataGrid ID="dgData" runat="server" AutoGenerateColumns="false" DataKeyField="assetdetail_pid" AllowPaging="true" PageSize="20">
                <Columns>
                    <asp:BoundColumn DataField="assetcode" HeaderText="Asset Code" SortExpression="assetcode" />
                    <asp:BoundColumn DataField="assetdescription" HeaderText="Asset" SortExpression="assetdescription" />
                    <asp:BoundColumn DataField="assetdetaildescription" HeaderText="Description" SortExpression="assetdetaildescription" />
                    <asp:BoundColumn DataField="barcode" HeaderText="Barcode" />
                    <asp:BoundColumn DataField="assetcategoryname" HeaderText="Category" SortExpression="assetcategoryname" />
                    <asp:BoundColumn DataField="cost" HeaderText="Cost" />
                    <asp:BoundColumn DataField="assetdetail_pid" HeaderText="Id" />
                </Columns>
            </asp:DataGrid>
        </asp:Panel>
    </asp:Panel>
    <sg:GridExtender ID="GridExtender1" runat="server" OnPageIndexChanged="GridExtender1_PageIndexChanged" OnSortColumn="GridExtender1_SortColumn">
        <Grids>
            <sg:GridProps GridId="dgData" EnableExtender="true" ShowRowHeader="true" />
        </Grids>
    </sg:GridExtender>
    <input type="hidden" id="hdnFilterIds" runat="server" />
    <input type="hidden" id="hdnSuccess" runat="server" />
</asp:Content>
