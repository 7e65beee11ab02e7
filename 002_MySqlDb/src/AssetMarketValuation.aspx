<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AssetMarketValuation.aspx.cs" Inherits="AssetMarketValuation" Title="Market Valuation" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server" />
    <div class="pageTitle">Market Valuation</div>
    <asp:Panel ID="pnlSearch" runat="server">
        <telerik:RadTextBox ID="txtSearch" runat="server" />
        <asp:DropDownList ID="ddlSearch" runat="server">
            <asp:ListItem Value="0" Text="Exact" /><asp:ListItem Value="1" Text="Starts with" /><asp:ListItem Value="2" Text="Contains" Selected="True" /><asp:ListItem Value="3" Text="Ends with" />
        </asp:DropDownList>
        <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
        <asp:Button ID="btnFilter" runat="server" Text="Filter" />
    </asp:Panel>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView DataKeyNames="assetmarketvaluation_pid" ClientDataKeyNames="assetmarketvaluation_pid" CommandItemDisplay="Top">
            <CommandItemTemplate>
                <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick">
                    <Items>
                        <telerik:RadToolBarButton Text="Add" CommandName="A" Value="A" onclick="return OpenAdd('A');" />
                        <telerik:RadToolBarButton Text="Edit" CommandName="E" Value="E" onclick="return OpenAdd('E');" />
                        <telerik:RadToolBarButton Text="View" CommandName="V" Value="V" onclick="return OpenAdd('V');" />
                        <telerik:RadToolBarButton Text="Delete" CommandName="D" Value="D" />
                    </Items>
                </telerik:RadToolBar>
            </CommandItemTemplate>
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                <telerik:GridBoundColumn DataField="assetmarketvaluation_pid" HeaderText="Id" Display="false" />
                <telerik:GridBoundColumn DataField="assetmarketvaluationdate" HeaderText="Valuation Date" DataFormatString="{0:dd-MM-yyyy}" />
                <telerik:GridBoundColumn DataField="assetmarketvaluationdoneby" HeaderText="Done By" />
                <telerik:GridBoundColumn DataField="assetcount" HeaderText="Assets" />
                <telerik:GridBoundColumn DataField="assetmarketvaluationremarks" HeaderText="Remarks" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    <input type="hidden" id="hdnId" runat="server" />
    <input type="hidden" id="hdnIdD" runat="server" />
    <input type="hidden" id="hdnSubFilter" runat="server" />
    <script type="text/javascript">
        // The key of the first checked row of the grid (its hidden id cell), '' when none is checked.
        function CheckedKey(cell) {
            var boxes = document.getElementById('<%= dgData.ClientID %>').getElementsByTagName('input');
            for (var i = 0; i < boxes.length; i++)
                if (boxes[i].type == 'checkbox' && boxes[i].checked && boxes[i].name.indexOf('SelectCheckBox') > 0) {
                    var row = boxes[i].parentNode; while (row.tagName != 'TR') row = row.parentNode;
                    return row.cells[cell].textContent.replace(/^\s+|\s+$/g, '');
                }
            return '';
        }
        function PgID() { var pg = /[?&]pgID=([^&]*)/i.exec(location.search); return pg ? pg[1] : ''; }
        // Opens AddAssetMarketValuation.aspx?type=A, or E/V with the checked row's id as pid.
        function OpenAdd(type) {
            var pid = type == 'A' ? '' : CheckedKey(3);
            if (type != 'A' && pid == '') { alert('Please select a record.'); return false; }
            return MDI.Open(PgID(), 'AddAssetMarketValuation.aspx?type=' + type + (pid ? '&pid=' + encodeURIComponent(pid) : ''));
        }
        // The transaction's own filter: it fills Session["Reports"], then the list reloads from it (hdnSubFilter=1).
        function CallFilter() { return MDI.Open(PgID(), 'FilterMarketValuation.aspx'); }
        // The filter page calls back here once Session["Reports"] holds its criteria: the grid reloads from them.
        function SubFilterDone() { document.getElementById('<%= hdnSubFilter.ClientID %>').value = '1'; __doPostBack('<%= dgData.UniqueID %>', 'Page$0'); }
    </script>
</asp:Content>
