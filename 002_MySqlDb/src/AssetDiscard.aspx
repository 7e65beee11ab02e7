<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AssetDiscard.aspx.cs" Inherits="AssetDiscard" Title="Asset Discard" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <div class="pageTitle">Asset Discard</div>
    <asp:Panel ID="pnlSearch" runat="server" DefaultButton="btnSearch">
        <telerik:RadTextBox ID="txtSearch" runat="server" />
        <asp:DropDownList ID="ddlSearch" runat="server">
            <asp:ListItem Value="0" Text="Exact match" />
            <asp:ListItem Value="1" Text="Starts with" />
            <asp:ListItem Value="2" Text="Contains" Selected="True" />
            <asp:ListItem Value="3" Text="Ends with" />
        </asp:DropDownList>
        <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
        <asp:Button ID="btnFilter" runat="server" Text="Filter" />
        <asp:CheckBox ID="chkSelectAll" runat="server" Text="Select all" />
    </asp:Panel>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView CommandItemDisplay="Top" DataKeyNames="assetdiscard_pid" ClientDataKeyNames="assetdiscard_pid">
            <CommandItemTemplate>
                <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick" OnInit="OnInittoolbar">
                    <Items>
                        <telerik:RadToolBarButton Text="Add" CommandName="A" Value="A" onclick="return OpenAdd('A');" />
                        <telerik:RadToolBarButton Text="Edit" CommandName="E" Value="E" onclick="return OpenAdd('E');" />
                        <telerik:RadToolBarButton Text="View" CommandName="V" Value="V" onclick="return OpenAdd('V');" />
                        <telerik:RadToolBarButton Text="Delete" CommandName="D" Value="D" />
                        <telerik:RadToolBarButton Value="dropdown"><ItemTemplate><asp:DropDownList ID="ddlReportType" runat="server" /></ItemTemplate></telerik:RadToolBarButton>
                        <telerik:RadToolBarButton Text="Print" Value="Print" onclick="return PrintReport('');" />
                        <telerik:RadToolBarButton Text="Depreciation as on date" Value="PL" onclick="return OpenPL();" />
                        <telerik:RadToolBarButton Text="Attachments" Value="T" onclick="return OpenAdd('T');" />
                    </Items>
                </telerik:RadToolBar>
            </CommandItemTemplate>
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                <telerik:GridBoundColumn DataField="assetdiscarddate" HeaderText="Discard Date" DataFormatString="{0:dd-MM-yyyy}" />
                <telerik:GridBoundColumn DataField="assetdiscardremarks" HeaderText="Remarks" />
                <telerik:GridBoundColumn DataField="assetcount" HeaderText="Assets" />
                <telerik:GridBoundColumn DataField="totalsale" HeaderText="Discard Value" />
                <telerik:GridBoundColumn DataField="assetdiscard_pid" UniqueName="assetdiscard_pid" HeaderText="Id" Visible="false" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    <asp:Button ID="btnSetSession" runat="server" Text="Set report" OnClick="btnSetSession_Click" style="display:none" />
    <input type="hidden" id="hdnSubFilter" runat="server" />
    <input type="hidden" id="hdnFilterIds" runat="server" />
    <input type="hidden" id="hdnClose" runat="server" />
    <script type="text/javascript">
        // Add opens AddAssetDiscard.aspx in an MDI window with this page's pgID (for the rights check); Edit and View
        // take the first checked row (its id is in the last, hidden column).
        function OpenAdd(type) {
            var pid = '';
            if (type != 'A') {
                var boxes = document.getElementById('<%= dgData.ClientID %>').getElementsByTagName('input');
                for (var i = 0; i < boxes.length && pid == ''; i++)
                    if (boxes[i].type == 'checkbox' && boxes[i].checked) {
                        var row = boxes[i].parentNode;
                        while (row.tagName != 'TR') row = row.parentNode;
                        pid = row.cells[row.cells.length - 1].innerHTML.replace(/^\s+|\s+$/g, '');
                    }
                if (pid == '') { alert('Please select a record.'); return false; }
            }
            // T: the checked record's attachments (AttachmentsComman_View, with its own rights row 48)
            if (type == 'T') return MDI.Open('48', 'AttachmentsComman_View.aspx?PageCall=DISCARD&Assetcompid=' + encodeURIComponent(pid));
            var pg = /[?&]pgID=([^&]*)/i.exec(location.search);
            return MDI.Open(pg ? pg[1] : '', 'AddAssetDiscard.aspx?type=' + type + (pid ? '&pid=' + encodeURIComponent(pid) : ''));
        }
        // Depreciation as on date (ViewPL.aspx, rights of its page 74) of the first checked discard's assets to its date.
        function OpenPL() {
            var boxes = document.getElementById('<%= dgData.ClientID %>').getElementsByTagName('input');
            for (var i = 0; i < boxes.length; i++)
                if (boxes[i].type == 'checkbox' && boxes[i].checked) {
                    var row = boxes[i].parentNode;
                    while (row.tagName != 'TR') row = row.parentNode;
                    var text = function (n) { return row.cells[row.cells.length - n].textContent.replace(/^\s+|\s+$/g, ''); };
                    return MDI.Open('74', 'ViewPL.aspx?mode=Discard&id=' + encodeURIComponent(text(1)) + '&date=' + encodeURIComponent(text(5)));
                }
            alert('Please select a record.');
            return false;
        }
        // The filter page fills Session["Reports"]; the list is then bound from it (hdnSubFilter 1) by
        // the grid's own refresh (its first page).
        function CallFilter() { return OpenPopup('SubFilterDiscard.aspx'); }
        function FilterDone() {
            document.getElementById('<%= hdnSubFilter.ClientID %>').value = '1';
            __doPostBack('<%= dgData.UniqueID %>', 'Page$0');
        }
        // Print: the report chosen in the toolbar is put into Session["Reports"] by btnSetSession, then
        // hdnClose (1 with details, 2 without, 3 Excel) opens Print.aspx.
        function PrintReport(kind) {
            // a report "With details" takes its assets, book and amount from the common filter first (SetFilter)
            var r = document.querySelector('select[id$="ddlReportType"]');
            if (r && r.value.split('_')[1] == 'With') return OpenPopup('AssetFilter.aspx?type=assets&reptype=discard');
            document.getElementById('<%= btnSetSession.ClientID %>').click();
            return false;
        }
        function SetFilter(ids) { document.getElementById('<%= hdnFilterIds.ClientID %>').value = ids; document.getElementById('<%= btnSetSession.ClientID %>').click(); }
        window.onload = function () {
            var c = document.getElementById('<%= hdnClose.ClientID %>');
            if (c.value == '1' || c.value == '2' || c.value == '3') { c.value = ''; OpenPrint(); }
        };
    </script>
</asp:Content>
