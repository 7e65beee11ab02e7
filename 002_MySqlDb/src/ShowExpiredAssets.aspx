<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="ShowExpiredAssets.aspx.cs" Inherits="ShowExpiredAssets" Title="Write Off Expired Assets" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <div class="pageTitle">Write Off Expired Assets</div>
    <table class="dataEntry">
        <tr><td>Book</td><td><asp:DropDownList ID="ddlBook" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBook_SelectedIndexChanged" /></td></tr>
        <tr><td>Period</td><td><asp:DropDownList ID="ddlPeriod" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPeriod_SelectedIndexChanged" /></td></tr>
        <tr><td colspan="2"><asp:CheckBox ID="chkZeroResidual" runat="server" Text="Transfer with zero residual value" AutoPostBack="true" OnCheckedChanged="chkZeroResidual_CheckedChanged" />
            <asp:CheckBox ID="chkAssetWDVGreaterthanResidualVal" runat="server" Text="Only assets whose WDV is above the residual value" AutoPostBack="true" OnCheckedChanged="chkAssetWDVGreaterthanResidualVal_CheckedChanged" /></td></tr>
    </table>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView CommandItemDisplay="Top">
            <CommandItemTemplate>
                <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick">
                    <Items>
                        <telerik:RadToolBarButton Text="Transfer to General Reserve" CommandName="WA" Value="WA" />
                    </Items>
                </telerik:RadToolBar>
            </CommandItemTemplate>
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                <telerik:GridBoundColumn DataField="assetdetail_pid" UniqueName="assetdetail_pid" HeaderText="Id" Visible="false" />
                <telerik:GridBoundColumn DataField="assetcode" HeaderText="Asset Code" />
                <telerik:GridBoundColumn DataField="assetdetaildescription" HeaderText="Description" />
                <telerik:GridBoundColumn DataField="purchasedate" HeaderText="Purchase Date" DataFormatString="{0:dd-MM-yyyy}" />
                <telerik:GridBoundColumn DataField="estimatedlifeexpirydate" HeaderText="Life Expiry Date" DataFormatString="{0:dd-MM-yyyy}" />
                <telerik:GridBoundColumn DataField="assetcost" HeaderText="Cost" />
                <telerik:GridBoundColumn DataField="openingbal" HeaderText="Opening Balance" />
                <telerik:GridBoundColumn DataField="CalOpeningBal" HeaderText="WDV" />
                <telerik:GridBoundColumn DataField="assetresidualValue" HeaderText="Residual Value" />
                <telerik:GridBoundColumn DataField="transferclosingVal" UniqueName="transferclosingVal" HeaderText="To be Transfered to Reserve" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
</asp:Content>
