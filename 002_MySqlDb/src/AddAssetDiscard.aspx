<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AddAssetDiscard.aspx.cs" Inherits="AddAssetDiscard" Title="Asset Discard" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <div class="pageTitle">Asset Discard</div>
    <asp:Panel ID="pnlDataEntry" runat="server">
    <table class="dataEntry">
            <tr><td>Discard Date</td><td><asp:TextBox ID="txtDate" runat="server" /></td></tr>
            <tr><td>Remarks</td><td><asp:TextBox ID="txtRemarks" runat="server" /></td></tr>
    </table>
    </asp:Panel>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView CommandItemDisplay="Top">
            <CommandItemTemplate>
                <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick" OnInit="OnInittoolbar">
                    <Items>
                        <telerik:RadToolBarButton Text="Add Assets" Value="AddAsset" onclick="return AddAssets();" />
                        <telerik:RadToolBarButton Text="Delete" CommandName="D" Value="D" />
                        <telerik:RadToolBarButton Value="dropdown"><ItemTemplate><asp:DropDownList ID="ddlBook" runat="server" /></ItemTemplate></telerik:RadToolBarButton>
                        <telerik:RadToolBarButton Value="PlChk"><ItemTemplate><asp:CheckBox ID="chkUseActDepr" runat="server" Text="Use actual depreciation" /></ItemTemplate></telerik:RadToolBarButton>
                        <telerik:RadToolBarButton Text="Profit/Loss" CommandName="PL" Value="PL" />
                    </Items>
                </telerik:RadToolBar>
            </CommandItemTemplate>
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                <telerik:GridBoundColumn DataField="assetdiscarddetail_pid" UniqueName="assetdiscarddetail_pid" HeaderText="Id" Visible="false" />
                <telerik:GridBoundColumn DataField="assetdescription" UniqueName="assetdescription" HeaderText="Asset" />
                <telerik:GridBoundColumn DataField="assetcode" UniqueName="assetcode" HeaderText="Asset Code" />
                <telerik:GridBoundColumn DataField="assetdetaildescription" UniqueName="assetdetaildescription" HeaderText="Description" />
                <telerik:GridBoundColumn DataField="purchasedate" UniqueName="purchasedate" HeaderText="Purchase Date" DataFormatString="{0:dd-MM-yyyy}" />
                <telerik:GridBoundColumn DataField="cost" UniqueName="cost" HeaderText="Cost" />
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
            return OpenPopup('assetcommon.aspx?type=Transaction&name=Discard&id=' + encodeURIComponent(id));
        }
    </script>
</asp:Content>
