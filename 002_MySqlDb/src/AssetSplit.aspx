<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AssetSplit.aspx.cs" Inherits="AssetSplit" Title="Split" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server" />
    <div class="pageTitle">Split</div>
    <asp:Panel ID="pnlSearch" runat="server">
        <asp:TextBox ID="txtSearch" runat="server" />
        <asp:DropDownList ID="ddlSearch" runat="server">
            <asp:ListItem Value="0" Text="Exact" /><asp:ListItem Value="1" Text="Starts with" /><asp:ListItem Value="2" Text="Contains" Selected="True" /><asp:ListItem Value="3" Text="Ends with" />
        </asp:DropDownList>
        <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
        <asp:Button ID="btnFilter" runat="server" Text="Filter" />
        <a href="#" onclick="return OpenSplit();">Split</a> | <a href="#" onclick="return MDI.Open(PgID(), 'ViewSplit.aspx');">Splits done</a>
    </asp:Panel>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView DataKeyNames="assetdetail_pid" ClientDataKeyNames="assetdetail_pid">
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                <telerik:GridBoundColumn DataField="assetdetail_pid" HeaderText="Id" Display="false" />
                <telerik:GridBoundColumn DataField="assetcode" HeaderText="Asset Code" />
                <telerik:GridBoundColumn DataField="assetcode1" HeaderText="Physical No" />
                <telerik:GridBoundColumn DataField="assetdetaildescription" HeaderText="Description" />
                <telerik:GridBoundColumn DataField="assetdescription" HeaderText="Asset" />
                <telerik:GridBoundColumn DataField="barcode" HeaderText="Barcode" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    <input type="hidden" id="hdnFilterIds" runat="server" />
    <script type="text/javascript">
        function PgID() { var pg = /[?&]pgID=([^&]*)/i.exec(location.search); return pg ? pg[1] : ''; }
        // The cells of the first checked row of the grid, null when none is checked.
        function CheckedRow() {
            var boxes = document.getElementById('<%= dgData.ClientID %>').getElementsByTagName('input');
            for (var i = 0; i < boxes.length; i++)
                if (boxes[i].type == 'checkbox' && boxes[i].checked && boxes[i].name.indexOf('SelectCheckBox') > 0) {
                    var row = boxes[i].parentNode; while (row.tagName != 'TR') row = row.parentNode;
                    var cells = []; for (var c = 0; c < row.cells.length; c++) cells.push(row.cells[c].textContent.replace(/^\s+|\s+$/g, ''));
                    return cells;
                }
            alert('Please select a record.'); return null;
        }
        // Split: AddSplitDetails for the checked asset, with its code, physical no and description.
        function OpenSplit() {
            var c = CheckedRow(); if (!c) return false;
            return MDI.Open(PgID(), 'AddSplitDetails.aspx?type=A&assetDtlId=' + c[3] + '&assetCode=' + encodeURIComponent(c[4]) + '&assetCode1=' + encodeURIComponent(c[5]) + '&description=' + encodeURIComponent(c[6]));
        }
        // The common asset filter gives back the chosen assets' ids: the list shows those.
        function OpenFilter() { return MDI.Open(PgID(), 'AssetFilter.aspx?type=query'); }
        function SetFilter(ids) { document.getElementById('<%= hdnFilterIds.ClientID %>').value = ids; __doPostBack('<%= dgData.UniqueID %>', 'Page$0'); }
    </script>
</asp:Content>
