<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="Impairment_View.aspx.cs" Inherits="Impairment_View" Title="Impairment" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server" />
    <div class="pageTitle">Impairment</div>
    <asp:Button ID="btnFilter" runat="server" Text="Filter" />
    <asp:CheckBox ID="chkSelectAll" runat="server" Text="All records" />
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView DataKeyNames="imp_pid" ClientDataKeyNames="imp_pid" CommandItemDisplay="Top">
            <CommandItemTemplate>
                <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick" OnInit="OnInittoolbar">
                    <Items>
                        <telerik:RadToolBarButton Text="Add" CommandName="A" Value="A" onclick="return OpenAdd('A');" />
                        <telerik:RadToolBarButton Text="Edit" CommandName="E" Value="E" onclick="return OpenAdd('E');" />
                        <telerik:RadToolBarButton Text="View" CommandName="V" Value="V" onclick="return OpenAdd('V');" />
                        <telerik:RadToolBarButton Text="Delete" CommandName="D" Value="D" />
                        <telerik:RadToolBarButton Value="dropdown"><ItemTemplate><asp:DropDownList ID="ddlReportType" runat="server" /></ItemTemplate></telerik:RadToolBarButton>
                        <telerik:RadToolBarButton Text="Print" Value="P" onclick="return OpenFilter();" />
                    </Items>
                </telerik:RadToolBar>
            </CommandItemTemplate>
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                <telerik:GridBoundColumn DataField="imp_pid" HeaderText="Id" Display="false" />
                <telerik:GridBoundColumn DataField="impdate" HeaderText="Date" DataFormatString="{0:dd-MM-yyyy}" />
                <telerik:GridBoundColumn DataField="impremarks" HeaderText="Remarks" />
                <telerik:GridBoundColumn DataField="book_name" HeaderText="Book" />
                <telerik:GridBoundColumn DataField="assetcount" HeaderText="Assets" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    <asp:Button ID="btnSetSession" runat="server" Text="Print" OnClick="btnSetSession_Click" style="display:none" />
    <input type="hidden" id="hdnFilterIds" runat="server" />
    <input type="hidden" id="hdnSubFilter" runat="server" />
    <input type="hidden" id="hdnClose" runat="server" />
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
        // Opens FAMS/Impairment_Add.aspx?type=A, or E/V with the checked row's id as pid.
        function OpenAdd(type) {
            var pid = type == 'A' ? '' : CheckedKey(3);
            if (type != 'A' && pid == '') { alert('Please select a record.'); return false; }
            return MDI.Open(PgID(), 'FAMS/Impairment_Add.aspx?type=' + type + '&pid=' + encodeURIComponent(pid));
        }
        // The transaction's own filter: it fills Session["Reports"], then the list reloads from it (hdnSubFilter=1).
        function CallFilter() { return MDI.Open(PgID(), 'SubFilterDiscard.aspx?type=Impairment'); }
        function OpenFilter() { return MDI.Open(PgID(), 'AssetFilter.aspx?type=assets&reptype=impairment'); }
        // The filter page calls back here once Session["Reports"] holds its criteria: the grid reloads from them.
        function SubFilterDone() { document.getElementById('<%= hdnSubFilter.ClientID %>').value = '1'; __doPostBack('<%= dgData.UniqueID %>', 'Page$0'); }
        // Print: the common filter (AssetFilter) gives back "filters|book|amount|words" for the chosen report; the
        // page keeps it in Session["Reports"] (btnSetSession), then hdnClose 1/2 opens Print.aspx.
        function SetFilter(ids) { document.getElementById('<%= hdnFilterIds.ClientID %>').value = ids; document.getElementById('<%= btnSetSession.ClientID %>').click(); }
        window.onload = function () { var c = document.getElementById('<%= hdnClose.ClientID %>').value; if (c == '1' || c == '2') window.open('Print.aspx', '_blank'); };
    </script>
</asp:Content>
