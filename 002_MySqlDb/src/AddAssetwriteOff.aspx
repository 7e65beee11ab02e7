<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AddAssetwriteOff.aspx.cs" Inherits="AddAssetwriteOff" Title="Asset Write Off" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <div class="pageTitle">Asset Write Off</div>
    <asp:Panel ID="pnlDataEntry" runat="server">
    <table class="dataEntry">
            <tr><td><asp:Label ID="Label1" runat="server" Text="Type" /></td><td><asp:DropDownList ID="ddlCommon" runat="server"><asp:ListItem Value="0" Text="Select type" /><asp:ListItem Value="W" Text="Write Off" /><asp:ListItem Value="V" Text="Value adjustment" /><asp:ListItem Value="D" Text="Depreciation adjustment" /></asp:DropDownList></td></tr>
            <tr><td>Write Off Date</td><td><asp:TextBox ID="txtDate" runat="server" /></td></tr>
            <tr><td>Remarks</td><td><asp:TextBox ID="txtRemarks" runat="server" /></td></tr>
    </table>
    </asp:Panel>
    <input type="hidden" id="hdnIdD" runat="server" />
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnSave" runat="server" Text="Save values" OnClick="btnSave_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView CommandItemDisplay="Top">
            <CommandItemTemplate>
                <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick">
                    <Items>
                        <telerik:RadToolBarButton Text="Add Assets" Value="AddAsset" onclick="return AddAssets();" />
                        <telerik:RadToolBarButton Text="Delete" CommandName="D" Value="D" />
                        <telerik:RadToolBarButton Text="Export" CommandName="ExportData" Value="ExportData" />
                    </Items>
                </telerik:RadToolBar>
            </CommandItemTemplate>
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                <telerik:GridBoundColumn DataField="assetwriteoffdetail_pid" UniqueName="assetwriteoffdetail_pid" HeaderText="Id" Visible="false" />
                <telerik:GridBoundColumn DataField="assetdescription" UniqueName="assetdescription" HeaderText="Asset" />
                <telerik:GridBoundColumn DataField="assetcode" UniqueName="assetcode" HeaderText="Asset Code" />
                <telerik:GridBoundColumn DataField="assetdetaildescription" UniqueName="assetdetaildescription" HeaderText="Description" />
                <telerik:GridBoundColumn DataField="purchasedate" UniqueName="purchasedate" HeaderText="Purchase Date" DataFormatString="{0:dd-MM-yyyy}" />
                <telerik:GridBoundColumn DataField="cost" UniqueName="cost" HeaderText="Cost" />
                <telerik:GridTemplateColumn UniqueName="assetwriteoffvalue" HeaderText="Write off Value">
                    <ItemTemplate><telerik:RadNumericTextBox ID="txtAssetWriteOffvalue" runat="server" Text='<%# Eval("assetwriteoffvalue") %>' /></ItemTemplate>
                </telerik:GridTemplateColumn>
                <telerik:GridBoundColumn DataField="assetdetail_pid" UniqueName="assetdetail_pid" HeaderText="Detail Id" Visible="false" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    <input type="hidden" id="hdnId" runat="server" />
    <input type="hidden" id="hdnIsClose" runat="server" />
    <script type="text/javascript">
        // Assets are added to the saved record (hdnId) through the asset picker; the grid then shows them.
        function AddAssets() {
            var id = document.getElementById('<%= hdnId.ClientID %>').value;
            if (id == '' || id == '0') { alert('Please save the record first.'); return false; }
            return OpenPopup('assetcommon.aspx?type=Transaction&name=WriteOff&id=' + encodeURIComponent(id));
        }
        function ChangeLabel(ddl) { return true; }
        // hdnIsClose 2: Profit/Loss put its criteria into Session["Reports"]; Print.aspx shows them.
        window.onload = function () {
            var c = document.getElementById('<%= hdnIsClose.ClientID %>');
            if (c.value == '2') { c.value = ''; OpenPrint(); }
        };
    </script>
</asp:Content>
