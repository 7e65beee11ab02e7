<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="FAMS_deploy.cs" Inherits="AssetCommon" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <script type="text/javascript">
        // The asset picker of a transaction (?name=Discard|Sale|...&id=<transaction>): Search lists the assets the transaction
        // may take, Filter narrows them through AssetFilter.aspx, Submit adds the checked ones (hdnSuccess 1: saved; the opener then shows the record on its Edit page, a GET, and the window closes).
        function OpenFilter() { return OpenPopup('AssetFilter.aspx?type=assets'); }
        function FilterDone() { __doPostBack('ctl00$ContentPlaceHolder1$dgData', 'Page$0'); }
        // Retrospective changes and impairments only pick: the checked rows' ids (asset_pid for SubType=Asset) go to the
        // page that opened the picker (its SetSelected saves them) and the window closes without reloading that page.
        function PickOnly() { return /[?&](type=Retro|name=Impairment)/i.test(location.search); }
        function SubmitPicked() {
            var cell = /[?&]SubType=Asset/i.test(location.search) ? 4 : 3, ids = [], boxes = el('ctl00_ContentPlaceHolder1_dgData').getElementsByTagName('input');
            for (var i = 0; i < boxes.length; i++)
                if (boxes[i].type == 'checkbox' && boxes[i].checked && boxes[i].name.indexOf('SelectCheckBox') >= 0) { var r = boxes[i]; while (r.tagName != 'TR') r = r.parentNode; ids.push(r.cells[cell].textContent); }
            var f = window.frameElement, caller = (f && f.parentNode.from) || window.opener;
            if (caller && caller.SetSelected) caller.SetSelected(ids.join(','));
            if (f) f.parentNode.parentNode.removeChild(f.parentNode); else window.close();
            return false;
        }
        window.onload = function () {
            if (PickOnly()) { el('btnPick').style.display = ''; el('ctl00_ContentPlaceHolder1_RadToolBar1').style.display = 'none'; }
            if (document.getElementById('ctl00_ContentPlaceHolder1_hdnSuccess').value == '1') {
                if (window.opener && !window.opener.closed) { var o = window.opener.location, id = /[?&]id=([^&]*)/.exec(location.search)[1]; o.href = o.pathname + '?type=E&pid=' + id + o.search.replace(/^\?/, '&').replace(/&(type|pid)=[^&]*/gi, ''); }
                CloseWindow();
            }
        };
    </script>
    <asp:Panel ID="pnlSearch" runat="server">
        <asp:Label ID="lblSearch" runat="server" Text="Search" />
        <telerik:RadTextBox ID="txtSearch" runat="server" />
        <asp:Label ID="Label7" runat="server" Text="as" />
        <asp:DropDownList ID="ddlSearch" runat="server"><asp:ListItem Value="0" Text="Equals" /><asp:ListItem Value="1" Text="Starts with" /><asp:ListItem Value="2" Text="Contains" Selected="True" /><asp:ListItem Value="3" Text="Ends with" /></asp:DropDownList>
        <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
        <asp:Button ID="btnFilter" runat="server" Text="Filter" />
        <asp:CheckBox ID="chkSelectAll" runat="server" Text="All assets listed" />
    </asp:Panel>
    <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick">
        <Items>
            <telerik:RadToolBarButton Value="Submit" CommandName="Submit" Text="Submit" />
        </Items>
    </telerik:RadToolBar>
    <input type="button" id="btnPick" value="Submit" style="display:none" onclick="return SubmitPicked();" />
    <asp:Panel ID="pnlPanelContent" runat="server">
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource" OnItemDataBound="dgData_ItemDataBound">
        <MasterTableView DataKeyNames="assetdetail_pid" ClientDataKeyNames="assetdetail_pid">
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                <telerik:GridBoundColumn DataField="assetdetail_pid" HeaderText="Id" />
                <telerik:GridBoundColumn DataField="asset_pid" HeaderText="Asset Id" Display="false" />
                <telerik:GridBoundColumn DataField="assetcode" HeaderText="Asset Code" />
                <telerik:GridBoundColumn DataField="assetdescription" HeaderText="Description" />
                <telerik:GridBoundColumn DataField="assetdetaildescription" HeaderText="Detail" />
                <telerik:GridBoundColumn DataField="barcode" HeaderText="Barcode" />
                <telerik:GridBoundColumn DataField="cost" HeaderText="Cost" />
                <telerik:GridBoundColumn DataField="accdep" HeaderText="Opening Dep." />
                <telerik:GridBoundColumn DataField="TotalDepreciation" HeaderText="Depreciation" />
                <telerik:GridBoundColumn UniqueName="residual" HeaderText="Residual Value" />
                <telerik:GridBoundColumn DataField="DepreciationUpto" HeaderText="Depreciated upto" DataFormatString="{0:dd/MM/yyyy}" />
                <telerik:GridBoundColumn DataField="assetcode1" HeaderText="Asset Code 2" />
                <telerik:GridBoundColumn DataField="assetcategoryname" HeaderText="Category" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    </asp:Panel>
    <input type="hidden" id="hdnFilterIds" runat="server" />
    <input type="hidden" id="hdnSuccess" runat="server" />
</asp:Content>
