<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AddSPLITTEDDetails.aspx.cs" Inherits="AddSPLITTEDDetails" Title="Split Asset into Parts" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <div class="pageTitle">Split Asset into Parts</div>
    <table class="dataEntry">
        <tr><td>Asset Code</td><td><asp:Label ID="lblCode" runat="server" /></td><td>Purchase Date</td><td><asp:Label ID="lblDate" runat="server" /></td></tr>
        <tr><td>Location</td><td><asp:Label ID="lblLoc" runat="server" /></td><td>Cost Centre</td><td><asp:Label ID="lblCost" runat="server" /></td></tr>
        <tr><td>Asset User</td><td><asp:Label ID="lblUser" runat="server" /></td><td>Quantity</td><td><asp:Label ID="lblQty" runat="server" /></td></tr>
        <tr><td>Cost</td><td><asp:Label ID="lblAmt" runat="server" /></td><td>Accumulated Depreciation</td><td><asp:Label ID="lblDep" runat="server" /></td></tr>
        <tr><td>Description</td><td colspan="3"><asp:TextBox ID="txtDesc" runat="server" /></td></tr>
        <tr><td colspan="4"><asp:CheckBox ID="chkRate" runat="server" Text="Same rate" /> <asp:CheckBox ID="chkDep" runat="server" Text="Split depreciation" /></td></tr>
    </table>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource" OnItemDataBound="dgData_ItemDataBound">
        <MasterTableView>
            <Columns>
                <telerik:GridTemplateColumn HeaderText="Part"><ItemTemplate><asp:TextBox ID="txtAsset" runat="server" Text='<%# Eval("asset") %>' ReadOnly="true" /></ItemTemplate></telerik:GridTemplateColumn>
                <telerik:GridTemplateColumn HeaderText="Description"><ItemTemplate><asp:TextBox ID="txtDesc" runat="server" Text='<%# Eval("descrip") %>' /></ItemTemplate></telerik:GridTemplateColumn>
                <telerik:GridTemplateColumn HeaderText="Asset Code"><ItemTemplate><asp:TextBox ID="txtasetcode" runat="server" Text='<%# Eval("assetcode") %>' /></ItemTemplate></telerik:GridTemplateColumn>
                <telerik:GridTemplateColumn HeaderText="Physical No"><ItemTemplate><asp:TextBox ID="txtPhysicalNo" runat="server" Text='<%# Eval("physicalno") %>' /></ItemTemplate></telerik:GridTemplateColumn>
                <telerik:GridTemplateColumn HeaderText="Quantity"><ItemTemplate><telerik:RadNumericTextBox ID="txtQuantity" runat="server" Text='<%# Eval("quantity") %>' /></ItemTemplate></telerik:GridTemplateColumn>
                <telerik:GridTemplateColumn HeaderText="Cost"><ItemTemplate><telerik:RadNumericTextBox ID="txtCost" runat="server" Text='<%# Eval("cost") %>' /></ItemTemplate></telerik:GridTemplateColumn>
                <telerik:GridTemplateColumn HeaderText="Depreciation"><ItemTemplate><telerik:RadNumericTextBox ID="txtDepreciation" runat="server" Text='<%# Eval("depreciation") %>' /></ItemTemplate></telerik:GridTemplateColumn>
                <telerik:GridTemplateColumn HeaderText="Parent"><ItemTemplate><asp:CheckBox ID="chkparent" runat="server" /></ItemTemplate></telerik:GridTemplateColumn>
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    <table><tr id="trisparent" runat="server" visible="false"><td>
    <telerik:RadGrid ID="dgDataChildAsset" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgDataChildAsset_NeedDataSource" OnItemDataBound="dgDataChildAsset_ItemDataBound">
        <MasterTableView>
            <Columns>
                <telerik:GridBoundColumn DataField="assetdetail_pid" HeaderText="Id" Display="false" />
                <telerik:GridBoundColumn DataField="assetcode" HeaderText="Child Code" />
                <telerik:GridBoundColumn DataField="assetdetaildescription" HeaderText="Description" />
                <telerik:GridTemplateColumn HeaderText="Move under"><ItemTemplate><asp:CheckBox ID="chkMakeParent" runat="server" /> <telerik:RadComboBox ID="rcbmakeparentasset" runat="server" DataSource='<%# ViewState["code"] %>' /></ItemTemplate></telerik:GridTemplateColumn>
                <telerik:GridTemplateColumn HeaderText="Split"><ItemTemplate><asp:CheckBox ID="chkSplitAsset" runat="server" /></ItemTemplate></telerik:GridTemplateColumn>
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    </td></tr></table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
    <input type="hidden" id="hdnIsClose" runat="server" />
    <script type="text/javascript">
        // The parts are saved (1) or the split is cancelled (2): the window closes and its list reloads.
        if (document.getElementById('<%= hdnIsClose.ClientID %>').value != '') CloseWindow();
        function SetRate(c) { return true; }
        function MakeParent(c, i) { return true; }
        function SplitAsset(c, i) { return true; }
    </script>
</asp:Content>
