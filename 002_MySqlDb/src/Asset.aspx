<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="Asset.aspx.cs" Inherits="Asset" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnCopy" ControlName="Duplicate" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // The asset register (?type=A), work in progress (?type=WIP) and the mass-change list (?type=M).
        // OpenWindow(mode) opens the page of a toolbar button; E, V, VH, AC, AT, AI take the first checked row,
        // CHS and MM all checked rows; MC shows the copy form (Duplicate posts btnCopy).
        function F(id) { return document.getElementById('ctl00_ContentPlaceHolder1_' + id); }
        function Checked() {
            var boxes = F('dgData').getElementsByTagName('input'), rows = [];
            for (var i = 0; i < boxes.length; i++)
                if (boxes[i].type == 'checkbox' && boxes[i].checked) { var r = boxes[i]; while (r.tagName != 'TR') r = r.parentNode; if (r.cells.length > 27) rows.push(r); }
            return rows;
        }
        function Cell(r, i) { return r.cells[i].textContent.replace(/\u00a0/g, ' ').trim(); }
        function OpenWindow(mode) {
            var pg = /[?&]pgID=([^&]*)/i.exec(location.search), pgID = pg ? pg[1] : '', mk = F('hdnMode').value;
            if (mode == 'A') return MDI.Open(pgID, 'AddAsset.aspx?type=A');
            if (mode == 'MK_Add') return MDI.Open(pgID, 'AddAsset.aspx?type=A&Mode=MK_NEW');
            if (mode == 'MC') { var c = el('pnlCopy'); c.style.display = c.style.display == 'none' ? '' : 'none'; return false; }
            var rows = Checked();
            if (rows.length == 0) { alert('Select a record.'); return false; }
            var id = Cell(rows[0], 26), code = Cell(rows[0], 3);
            var ids = []; for (var i = 0; i < rows.length; i++) ids.push(Cell(rows[i], 26));
            if (mode == 'CHS') return MDI.Open(pgID, 'AddAssetWIP.aspx?ids=' + ids.join(','));
            if (mode == 'MM') return MDI.Open(pgID, 'AssetChangeMstr.aspx?ids=' + ids.join(','));
            if (mode == 'E' || mode == 'V') return MDI.Open(pgID, 'AddAsset.aspx?type=' + mode + '&assetDetailId=' + id + (mk ? '&Mode=' + mk : ''));
            if (mode == 'VH') return MDI.Open(pgID, 'AssetHistory.aspx?assetid=' + id + '&asset=' + encodeURIComponent(code));
            if (mode == 'AC') return MDI.Open(pgID, 'AddAsset_CostBreakup.aspx?AssetDetailId=' + id + '&Assetcost=' + Cell(rows[0], 10) + '&IsWip=0');
            if (mode == 'AT') return MDI.Open(pgID, 'Attachments_View.aspx?type=E&adid=' + id);
            if (mode == 'AI') return MDI.Open(pgID, 'ShowImages.aspx?type=E&adid=' + id);
            return false;
        }
        function FilterDone() { __doPostBack('ctl00$ContentPlaceHolder1$dgData', 'Page$0'); }
    </script>
    <table><tr><td id="tdWf" runat="server">
        <asp:Panel ID="pnlMaker" runat="server">Maker:
            <asp:LinkButton ID="lbnMK_Add" runat="server" Text="Add" />
            <asp:LinkButton ID="lbnMK_New" runat="server" Text="Submitted" CommandArgument="MK_NEW" OnClick="lbn_Click" />
            <asp:LinkButton ID="lbnMK_REJ" runat="server" Text="Rejected" CommandArgument="MK_REJ" OnClick="lbn_Click" />
            <asp:LinkButton ID="lbnMK_ACC" runat="server" Text="Accepted" CommandArgument="MK_ACC" OnClick="lbn_Click" />
        </asp:Panel>
        <asp:Panel ID="pnlChecker" runat="server">Checker:
            <asp:LinkButton ID="lbnCK_NEW" runat="server" Text="New" CommandArgument="CK_NEW" OnClick="lbn_Click" />
            <asp:LinkButton ID="lbnCK_REJ" runat="server" Text="Rejected" CommandArgument="CK_REJ" OnClick="lbn_Click" />
            <asp:LinkButton ID="lbnCK_ACC" runat="server" Text="Accepted" CommandArgument="CK_ACC" OnClick="lbn_Click" />
        </asp:Panel>
        <asp:LinkButton ID="lbnALL" runat="server" Text="All assets" CommandArgument="ALL" OnClick="lbn_Click" />
    </td></tr></table>
    <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick">
        <Items>
            <telerik:RadToolBarButton Value="A" CommandName="A"><ItemTemplate><a href="#" onclick="return OpenWindow('A');">Add</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="E" CommandName="E"><ItemTemplate><a href="#" onclick="return OpenWindow('E');">Edit</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="V" CommandName="V"><ItemTemplate><a href="#" onclick="return OpenWindow('V');">View</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="D" CommandName="D" Text="Delete" />
            <telerik:RadToolBarButton Value="MC" CommandName="MC"><ItemTemplate><a href="#" onclick="return OpenWindow('MC');">Duplicate</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="AC" CommandName="AC"><ItemTemplate><a href="#" onclick="return OpenWindow('AC');">Cost Breakup</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="AT" CommandName="AT"><ItemTemplate><a href="#" onclick="return OpenWindow('AT');">Attachments</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="AI" CommandName="AI"><ItemTemplate><a href="#" onclick="return OpenWindow('AI');">Images</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="CHS" CommandName="CHS"><ItemTemplate><a href="#" onclick="return OpenWindow('CHS');">Capitalise</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="MM" CommandName="MM"><ItemTemplate><a href="#" onclick="return OpenWindow('MM');">Mass Change</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="VH" CommandName="VH"><ItemTemplate><a href="#" onclick="return OpenWindow('VH');">History</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="ECSV" CommandName="ECSV" Text="Export CSV" />
        </Items>
    </telerik:RadToolBar>
    <div id="pnlCopy" style="display:none">
        Copies <asp:TextBox ID="txtCount" runat="server" Text="1" /> Asset code <asp:TextBox ID="txtCode" runat="server" />
        <asp:CheckBox ID="chkCode" runat="server" Text="Code of the original" />
        <asp:CheckBox ID="chkCopyVoucher" runat="server" Text="Vouchers" /> <asp:CheckBox ID="chkCopyAttachments" runat="server" Text="Attachments" />
        <asp:CheckBox ID="chkCopyImages" runat="server" Text="Images" /> <asp:CheckBox ID="chkCopyUDF" runat="server" Text="User defined fields" />
        <asp:Button ID="btnCopy" runat="server" Text="Duplicate" OnClick="btnCopy_Click" />
    </div>
    <div>
        <asp:TextBox ID="txtSearch" runat="server" />
        <asp:DropDownList ID="ddlSearch" runat="server"><asp:ListItem Value="0" Text="Equals" /><asp:ListItem Value="1" Text="Starts with" /><asp:ListItem Value="2" Text="Contains" Selected="True" /><asp:ListItem Value="3" Text="Ends with" /></asp:DropDownList>
        <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
        <asp:Button ID="btnFilter" runat="server" Text="Filter" />
        <asp:CheckBox ID="chkExcludeSale" runat="server" Text="Exclude sold" AutoPostBack="true" OnCheckedChanged="chkExcludeSalesDiscard_CheckedChanged" />
        <asp:CheckBox ID="chkExcludeDiscard" runat="server" Text="Exclude discarded" AutoPostBack="true" OnCheckedChanged="chkExcludeSalesDiscard_CheckedChanged" />
        Rows per page <asp:TextBox ID="txtPager" runat="server" Text="10" /> <asp:Button ID="btnPaging" runat="server" Text="Go" OnClick="btnPaging_Click" />
    </div>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowCustomPaging="true" PageSize="10"
        OnNeedDataSource="dgData_NeedDataSource" OnPageIndexChanged="dgData_PageIndexChanged">
        <MasterTableView DataKeyNames="assetdetail_pid" ClientDataKeyNames="assetdetail_pid">
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="Select" />
                <telerik:GridBoundColumn DataField="assetcode" HeaderText="Asset Code" />
                <telerik:GridBoundColumn DataField="assetcode1" HeaderText="Asset Code 2" />
                <telerik:GridBoundColumn DataField="assetdetaildescription" HeaderText="Description" />
                <telerik:GridBoundColumn DataField="purchasedate" HeaderText="Purchase Date" DataFormatString="{0:dd/MM/yyyy}" />
                <telerik:GridBoundColumn DataField="usedate" HeaderText="Use Date" DataFormatString="{0:dd/MM/yyyy}" />
                <telerik:GridBoundColumn DataField="estimatedlife" HeaderText="Life (years)" />
                <telerik:GridBoundColumn DataField="expirydate" HeaderText="Expiry Date" DataFormatString="{0:dd/MM/yyyy}" />
                <telerik:GridBoundColumn DataField="cost" HeaderText="Cost" />
                <telerik:GridBoundColumn DataField="accdep" HeaderText="Opening Dep." />
                <telerik:GridBoundColumn DataField="quantity" HeaderText="Quantity" />
                <telerik:GridBoundColumn DataField="blockname" HeaderText="Block" />
                <telerik:GridBoundColumn DataField="assetcategoryname" HeaderText="Category" />
                <telerik:GridBoundColumn DataField="locationname" HeaderText="Location" />
                <telerik:GridBoundColumn DataField="costcentername" HeaderText="Cost Centre" />
                <telerik:GridBoundColumn DataField="subcategoryname" HeaderText="Sub Category" />
                <telerik:GridBoundColumn DataField="custodianname" HeaderText="Custodian" />
                <telerik:GridBoundColumn DataField="departmentname" HeaderText="Department" />
                <telerik:GridBoundColumn DataField="groupname" HeaderText="Group" />
                <telerik:GridBoundColumn DataField="assetusername" HeaderText="Asset User" />
                <telerik:GridBoundColumn DataField="images" HeaderText="Images" />
                <telerik:GridBoundColumn DataField="Attachment" HeaderText="Attachments" />
                <telerik:GridBoundColumn DataField="DefaultDepreciation" HeaderText="Default Rates" />
                <telerik:GridBoundColumn DataField="cenvat" HeaderText="Cenvat" />
                <telerik:GridBoundColumn DataField="assetdetail_pid" HeaderText="Id" />
                <telerik:GridBoundColumn DataField="assetcode" UniqueName="assetcode" Display="false" />
                <telerik:GridBoundColumn DataField="book3cost" UniqueName="book3cost" HeaderText="Book 3 Cost" Display="false" />
                <telerik:GridBoundColumn DataField="book3accdep" UniqueName="book3accdep" HeaderText="Book 3 Opening Dep." Display="false" />
                <telerik:GridBoundColumn DataField="book3usedate" UniqueName="book3usedate" HeaderText="Book 3 Use Date" DataFormatString="{0:dd/MM/yyyy}" Display="false" />
                <telerik:GridBoundColumn DataField="book4cost" UniqueName="book4cost" HeaderText="Book 4 Cost" Display="false" />
                <telerik:GridBoundColumn DataField="book4accdep" UniqueName="book4accdep" HeaderText="Book 4 Opening Dep." Display="false" />
                <telerik:GridBoundColumn DataField="book4usedate" UniqueName="book4usedate" HeaderText="Book 4 Use Date" DataFormatString="{0:dd/MM/yyyy}" Display="false" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    <input type="hidden" id="hdnFilterIds" runat="server" />
    <input type="hidden" id="hdnFilterIds2" runat="server" />
    <input type="hidden" id="hdnMode" runat="server" />
</asp:Content>
