<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AddAsset_CostBreakup.aspx.cs" Inherits="AddAsset_CostBreakup" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnAddBreakCost" ControlName="Add" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // Cost breakup of an asset (?AssetDetailId&Assetcost&IsWip): a line is added below; the toolbar edits a checked
        // line in AddAsset_CostBreakupDetails.aspx (E), deletes it (D) or saves the lines as edited in the grid (S).
        function OpenDetails(t) {
            var q = location.search.replace(/^\?/, '&'), url = 'AddAsset_CostBreakupDetails.aspx?type=' + t + q.replace(/&type=[^&]*/i, '');
            var boxes = document.getElementById('ctl00_ContentPlaceHolder1_dgData').getElementsByTagName('input'), pid = '';
            for (var i = 0; i < boxes.length && pid == ''; i++)
                if (boxes[i].type == 'checkbox' && boxes[i].checked) { var r = boxes[i]; while (r.tagName != 'TR') r = r.parentNode; pid = r.cells[r.cells.length - 1].textContent.trim(); }
            if (pid == '') { alert('Select a record.'); return false; }
            return MDI.Open('', url + '&pid=' + pid);
        }
    </script>
    <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick">
        <Items>
            <telerik:RadToolBarButton Value="E" CommandName="E"><ItemTemplate><a href="#" onclick="return OpenDetails('E');">Edit</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="D" CommandName="D" Text="Delete" />
            <telerik:RadToolBarButton Value="S" CommandName="S" Text="Save" />
        </Items>
    </telerik:RadToolBar>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" ShowFooter="true" OnNeedDataSource="dgData_NeedDataSource" OnItemDataBound="dgData_ItemDataBound">
        <MasterTableView DataKeyNames="costbreakup_pid" ClientDataKeyNames="costbreakup_pid">
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="Select" />
                <telerik:GridTemplateColumn HeaderText="Detail"><ItemTemplate><telerik:RadTextBox ID="txtRadDetails" runat="server" Text='<%# Eval("details") %>' /></ItemTemplate></telerik:GridTemplateColumn>
                <telerik:GridTemplateColumn HeaderText="Amount" UniqueName="Amount"><ItemTemplate><telerik:RadNumericTextBox ID="txtRadAmount" runat="server" Text='<%# Eval("amount") %>' /></ItemTemplate></telerik:GridTemplateColumn>
                <telerik:GridBoundColumn DataField="costbreakup_pid" HeaderText="Id" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    <table class="dataEntry">
        <tr><td>Detail</td><td><asp:TextBox ID="txtDetails" runat="server" /></td><td>Amount</td><td><asp:TextBox ID="txtamount" runat="server" /></td>
        <td><asp:Button ID="btnAddBreakCost" runat="server" Text="Add" OnClick="btnAddBreakCost_Click" /></td></tr>
    </table>
    <input type="hidden" id="hdnSuccess" runat="server" />
</asp:Content>
