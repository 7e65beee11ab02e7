<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AddInsurance.aspx.cs" Inherits="AddInsurance" Title="Asset Insurance" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <div class="pageTitle">Asset Insurance</div>
    <table class="dataEntry">
            <tr><td>Document No</td><td><asp:TextBox ID="txtDocNo" runat="server" /></td></tr>
            <tr><td>Document Date</td><td><asp:TextBox ID="txtDocDt" runat="server" /></td></tr>
            <tr><td>Insurance Authority</td><td><asp:DropDownList ID="ddlInsuranceAuthority" runat="server" /></td></tr>
            <tr><td>Policy No</td><td><asp:TextBox ID="txtPolicyNo" runat="server" /></td></tr>
            <tr><td>Insurance From</td><td><asp:TextBox ID="txtFrom" runat="server" /></td></tr>
            <tr><td>Insurance Upto</td><td><asp:TextBox ID="txtUpTo" runat="server" /></td></tr>
            <tr><td>Insurance Value</td><td><asp:TextBox ID="txtValue" runat="server" /></td></tr>
            <tr><td>Premium</td><td><asp:TextBox ID="txtPremium" runat="server" /></td></tr>
            <tr><td>Remarks</td><td><asp:TextBox ID="txtInsuranceRemarks" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView CommandItemDisplay="Top">
            <CommandItemTemplate>
                <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick">
                    <Items>
                        <telerik:RadToolBarButton Text="Add Assets" Value="AddAsset" onclick="return AddAssets();" />
                        <telerik:RadToolBarButton Text="Delete" CommandName="D" Value="D" />
                    </Items>
                </telerik:RadToolBar>
            </CommandItemTemplate>
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                <telerik:GridBoundColumn DataField="assetinsurancedetail_pid" UniqueName="assetinsurancedetail_pid" HeaderText="Id" Visible="false" />
                <telerik:GridBoundColumn DataField="assetcode1" UniqueName="assetcode1" HeaderText="Asset Code 2" />
                <telerik:GridBoundColumn DataField="assetcode" UniqueName="assetcode" HeaderText="Asset Code" />
                <telerik:GridBoundColumn DataField="assetdetaildescription" UniqueName="assetdetaildescription" HeaderText="Description" />
                <telerik:GridBoundColumn DataField="assetdetail_pid" UniqueName="assetdetail_pid" HeaderText="Detail Id" Visible="false" />
                <telerik:GridTemplateColumn UniqueName="assetinsurancevalue" HeaderText="Insurance Value">
                    <ItemTemplate><telerik:RadNumericTextBox ID="txtinsurancevalue" runat="server" Text='<%# Eval("assetinsurancevalue") %>' /></ItemTemplate>
                </telerik:GridTemplateColumn>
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
            return OpenPopup('assetcommon.aspx?type=Transaction&name=Insurance&id=' + encodeURIComponent(id));
        }
        // hdnIsClose 2: Profit/Loss put its criteria into Session["Reports"]; Print.aspx shows them.
        window.onload = function () {
            var c = document.getElementById('<%= hdnIsClose.ClientID %>');
            if (c.value == '2') { c.value = ''; OpenPrint(); }
        };
    </script>
</asp:Content>
