<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="MasterAssetType_aspx.cs" Inherits="MasterAssetType" Title="Asset Types" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnDelete" ControlName="Delete" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // The row picked in the grid (SuperGrid's active key), or '' after telling the user.
        function ActiveKey() {
            var g = window.SG_Grids && SG_Grids['dgData'], key = g ? g.activeKey : '';
            if (key == '') alert('Select a record.');
            return key;
        }
        // Opens ViewAssetType.aspx for the picked row (the code's View button: the types are the program's own).
        function OpenWindow(mode) {
            var url = 'ViewAssetType.aspx?type=' + mode;
            if (mode != 'A') { var key = ActiveKey(); if (key == '') return false; url += '&pid=' + encodeURIComponent(key); }
            var pg = /[?&]pgID=([^&]*)/i.exec(location.search);
            return MDI.Open(pg ? pg[1] : '', url);
        }
        function DeleteCheck() {
            var key = ActiveKey(); if (key == '' || !confirm('Delete the selected record?')) return false;
            el('<%= hdnId.ClientID %>').value = key;
            return true;
        }
    </script>
    <div class="pageTitle">Asset Types</div>
    <asp:Panel ID="pnlMain" runat="server">
        <asp:Button ID="btnView" runat="server" Text="View" />
        <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" OnClientClick="return DeleteCheck();" />
        <asp:Button ID="btnReload" runat="server" Text="Reload" OnClick="btnReload_Click" />
        <asp:Panel ID="pnlGrid" runat="server">
            <asp:DataGrid ID="dgData" runat="server" AutoGenerateColumns="false" DataKeyField="assettype_pid" AllowPaging="true" PageSize="20"
                OnItemCommand="dgData_ItemCommand" OnItemDataBound="dgData_ItemDataBound" OnPageIndexChanged="dgData_PageIndexChanged">
                <Columns>
                    <asp:BoundColumn DataField="assettype_pid" HeaderText="Code" SortExpression="assettype_pid" />
                    <asp:BoundColumn DataField="assettypename" HeaderText="Asset Type" SortExpression="assettypename" />
                </Columns>
            </asp:DataGrid>
        </asp:Panel>
    </asp:Panel>
    <sg:GridExtender ID="GridExtender1" runat="server" OnPageIndexChanged="GridExtender1_PageIndexChanged">
        <Grids>
            <sg:GridProps GridId="dgData" EnableExtender="true" ShowRowHeader="true" />
        </Grids>
    </sg:GridExtender>
    <input type="hidden" id="hdnId" runat="server" />
</asp:Content>
