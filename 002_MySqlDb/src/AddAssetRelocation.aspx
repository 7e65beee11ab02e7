<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AddAssetRelocation.aspx.cs" Inherits="AddAssetRelocation" Title="Asset Relocation" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <div class="pageTitle">Asset Relocation</div>
    <table class="dataEntry">
        <tr><td>Challan No</td><td><asp:TextBox ID="txtChallanNo" runat="server" /></td></tr>
        <tr><td>Date of relocation</td><td><asp:TextBox ID="txtDate" runat="server" /></td></tr>
        <tr><td>Transport</td><td><asp:TextBox ID="txtTransport" runat="server" /></td></tr>
        <tr><td>Remarks</td><td><asp:TextBox ID="txtRemarks" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <asp:Button ID="btnReload" runat="server" Text="Reload" OnClick="btnReload_Click" style="display:none" />
    <asp:Button ID="btnAdd" runat="server" Text="Relocate assets" />
    <asp:Button ID="btnDelete" runat="server" Text="Restore" OnClick="btnDelete_Click" />
    <asp:DataGrid ID="dgIntermediate" runat="server" AutoGenerateColumns="false" DataKeyField="assetrelocationdetail_pid" AllowPaging="true" PageSize="20">
        <Columns>
            <asp:BoundColumn DataField="assetcode" HeaderText="Asset Code" SortExpression="assetcode" />
            <asp:BoundColumn DataField="assetdetaildescription" HeaderText="Description" />
            <asp:BoundColumn DataField="oldlococation" HeaderText="Old Location" />
            <asp:BoundColumn DataField="newlocation" HeaderText="New Location" />
            <asp:BoundColumn DataField="oldassetuser" HeaderText="Old User" />
            <asp:BoundColumn DataField="newassetuser" HeaderText="New User" />
            <asp:BoundColumn DataField="olddepartment" HeaderText="Old Department" />
            <asp:BoundColumn DataField="newdepartment" HeaderText="New Department" />
        </Columns>
    </asp:DataGrid>
    <sg:GridExtender ID="GridExtender1" runat="server" OnPageIndexChanged="GridExtender1_PageIndexChanged" OnSortColumn="GridExtender1_SortColumn">
        <Grids><sg:GridProps GridId="dgIntermediate" Title="Relocated assets" /></Grids>
    </sg:GridExtender>
    <input type="hidden" id="hdnId" runat="server" />
    <input type="hidden" id="hdnIsClose" runat="server" />
    <script type="text/javascript">
        // Relocate assets: RelocationCommon.aspx lists the assets that can move under this relocation (hdnId);
        // when it closes, the grid is reloaded.
        function OpenCommon() {
            var id = document.getElementById('<%= hdnId.ClientID %>').value;
            var pg = /[?&]pgID=([^&]*)/i.exec(location.search);
            return MDI.Open(pg ? pg[1] : '', 'RelocationCommon.aspx?relocateid=' + encodeURIComponent(id));
        }
    </script>
</asp:Content>
