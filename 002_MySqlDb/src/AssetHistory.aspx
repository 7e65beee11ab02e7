<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AssetHistory.aspx.cs" Inherits="AssetHistory" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <asp:Label ID="lblAsset" runat="server" />
    <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick">
        <Items>
            <telerik:RadToolBarButton Value="D" CommandName="D" Text="Undo" />
        </Items>
    </telerik:RadToolBar>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView DataKeyNames="AssetHistory_pid" ClientDataKeyNames="AssetHistory_pid">
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="Select" />
                <telerik:GridBoundColumn DataField="changedate" HeaderText="Date" />
                <telerik:GridBoundColumn DataField="oldlococation" HeaderText="Old Location" /><telerik:GridBoundColumn DataField="newlocation" HeaderText="New Location" />
                <telerik:GridBoundColumn DataField="olddepartment" HeaderText="Old Department" /><telerik:GridBoundColumn DataField="newdepartment" HeaderText="New Department" />
                <telerik:GridBoundColumn DataField="oldcustodian" HeaderText="Old Custodian" /><telerik:GridBoundColumn DataField="newcustodian" HeaderText="New Custodian" />
                <telerik:GridBoundColumn DataField="oldcostcenter" HeaderText="Old Cost Centre" /><telerik:GridBoundColumn DataField="newcostcenter" HeaderText="New Cost Centre" />
                <telerik:GridBoundColumn DataField="oldblockname" HeaderText="Old Block" /><telerik:GridBoundColumn DataField="newblockname" HeaderText="New Block" />
                <telerik:GridBoundColumn DataField="oldassetcategoryname" HeaderText="Old Category" /><telerik:GridBoundColumn DataField="newassetcategoryname" HeaderText="New Category" />
                <telerik:GridBoundColumn DataField="oldassetusername" HeaderText="Old User" /><telerik:GridBoundColumn DataField="newassetusername" HeaderText="New User" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
</asp:Content>
