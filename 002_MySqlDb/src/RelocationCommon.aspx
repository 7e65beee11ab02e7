<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="RelocationCommon.aspx.cs" Inherits="RelocationCommon" Title="Asset Relocation" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <div class="pageTitle">Relocate assets</div>
    <asp:RadioButton ID="rdoAddExist" runat="server" GroupName="mode" Text="Move to an existing asset" Checked="true" />
    <asp:RadioButton ID="rdoNewAsset" runat="server" GroupName="mode" Text="Move as a new asset" />
    <table class="dataEntry" id="tblExist">
        <tr><td>New Location</td><td><asp:DropDownList ID="ddlLocationExist" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlLocationExist_SelectedIndexChanged" /></td></tr>
        <tr><td>New Asset</td><td><asp:DropDownList ID="ddlAsset" runat="server" /></td></tr>
        <tr><td>New Asset user</td><td><asp:DropDownList ID="ddlUsers" runat="server" /></td></tr>
        <tr><td colspan="2"><asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" /> <asp:Button ID="btnCancelO" runat="server" Text="Cancel" /></td></tr>
    </table>
    <table class="dataEntry" id="tblNew" style="display:none">
        <tr><td>New Block</td><td><asp:DropDownList ID="ddlBlockName" runat="server" /></td></tr>
        <tr><td>New Category</td><td><asp:DropDownList ID="ddlDataCategory" runat="server" /></td></tr>
        <tr><td>New Location</td><td><asp:DropDownList ID="ddlDataLocation" runat="server" /></td></tr>
        <tr><td>New Asset user</td><td><asp:DropDownList ID="ddlUser" runat="server" /></td></tr>
        <tr><td>New Cost center</td><td><asp:DropDownList ID="ddlDataCostCenter" runat="server" /></td></tr>
        <tr><td>New Custodian</td><td><asp:DropDownList ID="ddlCustodian" runat="server" /></td></tr>
        <tr><td>New Department</td><td><asp:DropDownList ID="ddlDepartment" runat="server" /></td></tr>
        <tr><td>Description</td><td><asp:TextBox ID="txtDescription" runat="server" /></td></tr>
        <tr><td colspan="2"><asp:Button ID="btnSubmitAsset" runat="server" Text="Submit" OnClick="btnSubmitAsset_Click" /> <asp:Button ID="btnCancelN" runat="server" Text="Cancel" /></td></tr>
    </table>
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
        <asp:Button ID="btnReloadGrid" runat="server" Text="Reload" OnClick="btnReloadGrid_Click" style="display:none" />
    </asp:Panel>
    <asp:DataGrid ID="dgData" runat="server" AutoGenerateColumns="false" DataKeyField="assetdetail_pid" AllowPaging="true" PageSize="50"
        OnItemCommand="dgData_ItemCommand" OnItemDataBound="dgData_ItemDataBound" OnPageIndexChanged="dgData_PageIndexChanged">
        <Columns>
            <asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="chkAsset" runat="server" /></ItemTemplate></asp:TemplateColumn>
            <asp:BoundColumn DataField="assetdetail_pid" HeaderText="Id" />
            <asp:BoundColumn DataField="assetcode1" HeaderText="Asset Code 1" />
            <asp:BoundColumn DataField="assetdescription" HeaderText="Asset" />
            <asp:BoundColumn DataField="assetdetaildescription" HeaderText="Description" />
            <asp:BoundColumn DataField="assetcode" HeaderText="Asset Code" SortExpression="assetcode" />
            <asp:BoundColumn DataField="location_fid" HeaderText="Location" />
            <asp:BoundColumn DataField="costcenter_fid" HeaderText="Cost Center" />
            <asp:BoundColumn DataField="assetuser_fid" HeaderText="Asset User" />
            <asp:BoundColumn DataField="department_fid" HeaderText="Department" />
            <asp:BoundColumn DataField="custodian_fid" HeaderText="Custodian" />
            <asp:BoundColumn DataField="asset_fid" HeaderText="Asset Id" />
        </Columns>
    </asp:DataGrid>
    <sg:GridExtender ID="GridExtender1" runat="server" OnPageIndexChanged="GridExtender1_PageIndexChanged" OnSortColumn="GridExtender1_SortColumn">
        <Grids><sg:GridProps GridId="dgData" Title="Assets" RowHeaderSelectable="false" /></Grids>
    </sg:GridExtender>
    <input type="hidden" id="hdnFilterIds" runat="server" />
    <input type="hidden" id="hdnSuccess" runat="server" />
    <script type="text/javascript">
        // The two radio buttons switch between moving into an existing asset and moving as a new asset.
        function hide() {
            var n = document.getElementById('<%= rdoNewAsset.ClientID %>').checked;
            document.getElementById('tblExist').style.display = n ? 'none' : '';
            document.getElementById('tblNew').style.display = n ? '' : 'none';
            return true;
        }
        // After a move (hdnSuccess 1) the window closes and the page that opened it reloads as the relocation's Edit page
        // (MDI.CloseToEdit), which shows the moved assets.
        window.onload = function () {
            hide();
            if (document.getElementById('<%= hdnSuccess.ClientID %>').value == '1') MDI.CloseToEdit(/[?&]relocateid=([^&]*)/.exec(location.search)[1]);
        };
    </script>
</asp:Content>
