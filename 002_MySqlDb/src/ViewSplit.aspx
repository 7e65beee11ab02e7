<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="ViewSplit.aspx.cs" Inherits="ViewSplit" Title="Splits" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server" />
    <div class="pageTitle">Splits</div>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView DataKeyNames="assetsplit_pid" ClientDataKeyNames="assetsplit_pid" CommandItemDisplay="Top">
            <CommandItemTemplate>
                <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick" OnInit="OnInittoolbar">
                    <Items>
                        <telerik:RadToolBarButton Text="Parts" CommandName="P" Value="P" onclick="return OpenParts();" />
                        <telerik:RadToolBarButton Text="Edit" CommandName="E" Value="E" onclick="return OpenEdit();" />
                        <telerik:RadToolBarButton Text="Unsplit" CommandName="US" Value="US" />
                        <telerik:RadToolBarButton Value="dropdown"><ItemTemplate><asp:DropDownList ID="ddlReportType" runat="server" /></ItemTemplate></telerik:RadToolBarButton>
                        <telerik:RadToolBarButton Text="Print" CommandName="PR" Value="PR" onclick="return OpenFilter();" />
                    </Items>
                </telerik:RadToolBar>
            </CommandItemTemplate>
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                <telerik:GridBoundColumn DataField="assetsplit_pid" HeaderText="Id" Display="false" />
                <telerik:GridBoundColumn DataField="assetsplitdate" HeaderText="Split Date" DataFormatString="{0:dd-MM-yyyy}" />
                <telerik:GridBoundColumn DataField="oldassetcode" HeaderText="Asset Code" />
                <telerik:GridBoundColumn DataField="oldAssetdetailDescription" HeaderText="Description" />
                <telerik:GridBoundColumn DataField="assetsplitcount" HeaderText="Parts" />
                <telerik:GridBoundColumn DataField="assetsplitremarks" HeaderText="Remarks" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    <asp:Button ID="btnSetSession" runat="server" Text="Print" OnClick="btnSetSession_Click" style="display:none" />
    <input type="hidden" id="hdnFilterIds" runat="server" />
    <input type="hidden" id="hdnClose" runat="server" />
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
        function OpenParts() { var c = CheckedRow(); return c != null && MDI.Open(PgID(), 'AssetSplit.aspx?type=V&pid=' + c[3]); }
        function OpenEdit() { var c = CheckedRow(); return c != null && MDI.Open(PgID(), 'AddSplitDetails.aspx?type=E&pid=' + c[3]); }
        // Print: the common filter gives back "filters|book|amount|words"; the page keeps it in Session["Reports"]
        // (btnSetSession), then hdnClose 1/2 opens Print.aspx.
        function OpenFilter() { return MDI.Open(PgID(), 'AssetFilter.aspx?type=assets&reptype=split'); }
        function SetFilter(ids) { document.getElementById('<%= hdnFilterIds.ClientID %>').value = ids; document.getElementById('<%= btnSetSession.ClientID %>').click(); }
        window.onload = function () { var c = document.getElementById('<%= hdnClose.ClientID %>').value; if (c == '1' || c == '2') window.open('Print.aspx', '_blank'); };
    </script>
</asp:Content>
