<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="OpeningBalances.aspx.cs" Inherits="OpeningBalances" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <script type="text/javascript">
        // Edit: EditDepreciation.aspx for the first checked row (the asset), the book, period and sub-period chosen.
        function OpenEdit() {
            var boxes = document.getElementById('ctl00_ContentPlaceHolder1_dgData').getElementsByTagName('input'), pid = '';
            for (var i = 0; i < boxes.length && pid == ''; i++)
                if (boxes[i].type == 'checkbox' && boxes[i].checked && boxes[i].name.indexOf('SelectCheckBox') > 0) { var r = boxes[i]; while (r.tagName != 'TR') r = r.parentNode; pid = r.cells[10].textContent; }
            if (pid == '') { alert('Select a record.'); return false; }
            var v = function (id) { return document.getElementById('ctl00_ContentPlaceHolder1_' + id).value; };
            var sub = v('ddlSubPeriods').split('|');
            return MDI.Open('73', 'EditDepreciation.aspx?type=E&pid=' + pid + '&bookid=' + v('ddlBook') + '&periodid=' + v('ddlPeriods') + '&subperiodid=' + sub[0] + '&isPeriodLocked=' + sub[1]);
        }
    </script>
    <table class="dataEntry">
        <tr><td>Book</td><td><asp:DropDownList ID="ddlBook" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBook_SelectedIndexChanged" /></td></tr>
        <tr><td>Period</td><td><asp:DropDownList ID="ddlPeriods" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPeriods_SelectedIndexChanged" /></td></tr>
        <tr><td>Sub-period</td><td><asp:DropDownList ID="ddlSubPeriods" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSubPeriods_SelectedIndexChanged" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkShowChild" runat="server" Text="Show child assets" AutoPostBack="true" OnCheckedChanged="chkShowChild_CheckedChanged" /></td></tr>
    </table>
    <asp:Label ID="lblPeriodLocked" runat="server" />
    <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick">
        <Items>
            <telerik:RadToolBarButton Value="RD" CommandName="RD" Text="Recalculate" />
            <telerik:RadToolBarButton Value="ECSV" CommandName="ECSV" Text="CSV" />
            <telerik:RadToolBarButton Value="E" CommandName="E"><ItemTemplate><a href="#" onclick="return OpenEdit();">Edit</a></ItemTemplate></telerik:RadToolBarButton>
        </Items>
    </telerik:RadToolBar>
    <asp:CheckBox ID="chkSel" runat="server" Text="Selected assets" />
    <asp:CheckBox ID="chkAll" runat="server" Text="All (as filtered)" />
    <asp:Button ID="btnLock" runat="server" Text="Lock" OnClick="btnLockUnlock_Click" />
    <asp:Button ID="btnUnlock" runat="server" Text="Unlock" OnClick="btnLockUnlock_Click" />
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView DataKeyNames="assetdetail_pid" ClientDataKeyNames="assetdetail_pid">
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="Select" />
                <telerik:GridBoundColumn DataField="assetcode" HeaderText="Asset Code" />
                <telerik:GridBoundColumn DataField="assetdetaildescription" HeaderText="Description" />
                <telerik:GridBoundColumn DataField="openingbal" HeaderText="Opening" />
                <telerik:GridBoundColumn DataField="costaddition" HeaderText="Addition" />
                <telerik:GridBoundColumn DataField="totalDepreciation" HeaderText="Depreciation" />
                <telerik:GridBoundColumn DataField="daysinuse" HeaderText="Days in use" />
                <telerik:GridBoundColumn DataField="assetdetailbalance_pid" HeaderText="Id" />
                <telerik:GridBoundColumn DataField="assetdetail_pid" HeaderText="Asset Id" />
                <telerik:GridBoundColumn DataField="closingbal" HeaderText="Closing" />
                <telerik:GridTemplateColumn HeaderText="Locked"><ItemTemplate><asp:CheckBox ID="chkLocked" runat="server" Enabled="false" Checked='<%# check(Eval("locked")) %>' /></ItemTemplate></telerik:GridTemplateColumn>
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
</asp:Content>
