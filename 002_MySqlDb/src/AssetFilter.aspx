<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AssetMgmt.aspx.cs" Inherits="AssetFilter" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <script type="text/javascript">
        // The common asset filter. A link loads its tree (hdnId names it, btnLoad posts). After a submit hdnClose tells what the
        // code left: 1 the filter (hdnFilter, hdnFilterText; the chosen report first where it lists reports, but not for AssetBarcodes, which has its own list) for the opener's hdnFilterIds, whose grid then reloads; 2 the report
        // to print (Session["Reports"]), by the opener or, opened from the menu, by the filter itself; 5 and 6 the filter kept in the session for the opener.
        function F(id) { return document.getElementById('ctl00_ContentPlaceHolder1_' + id); }
        function LoadTree(id) { F('hdnId').value = id; F('btnLoad').click(); return false; }
        function SetPeriod() { }
        function PeriodDate(t) { F('ddlPeriod').disabled = t != 'Period'; }
        function PeriodDateUsedate(t) { F('ddlPeriodUseDate').disabled = t != 'Period'; }
        function PeriodDateExpiryDate(t) { F('ddlPeriodExpiryDate').disabled = t != 'Period'; }
        function EnableAcquisitionToDt(c) { F('txtAcquisitionDateTo').disabled = !c.checked; }
        function EnableDSToDt(c) { }
        function EnableUseToDt(c) { F('txtUseDateTo').disabled = !c.checked; }
        function EnableExpiryToDt(c) { F('txtExpiryDateTo').disabled = !c.checked; }
        function onTreeClick(e) { OnTreeClick(e); }
        function CheckAllDates() {
            var ids = ['txtAcquisitionDateFrom', 'txtAcquisitionDateTo', 'txtUseDateFrom', 'txtUseDateTo', 'txtExpiryDateFrom', 'txtExpiryDateTo', 'txtsaleFrom', 'txtSaleTo', 'txtDiscardFrom', 'txtDiscardTo', 'txtWriteOffFrom', 'txtWriteOffTo', 'txtRelocationFrom', 'txtRelocationTo'];
            for (var i = 0; i < ids.length; i++) { var t = F(ids[i]); if (t && t.value != '' && !isDate(t.value)) { alert('Enter the date as dd/mm/yyyy.'); t.focus(); return false; } }
            return true;
        }
        function CheckAcqDates() { return CheckAllDates(); }
        window.onload = function () {
            var c = F('hdnClose').value, f = window.frameElement, o = window.opener || (f && f.parentNode.from);
            if (c == '') return;
            if (c == '1' && o && !o.closed) {
                var ids = o.document.getElementById('ctl00_ContentPlaceHolder1_hdnFilterIds'), ids2 = o.document.getElementById('ctl00_ContentPlaceHolder1_hdnFilterIds2');
                if (ids) ids.value = (F('ddlReports') && F('ddlReports').options.length && !/[?&]reptype=AssetBarCode/i.test(location.search) ? F('ddlReports').value + '|' : '') + F('hdnFilter').value + (/[?&]type=report/.test(location.search) ? F('hdnFilterText').value : '');
                if (ids2) ids2.value = '1';
                if (o.SetFilter && ids) o.SetFilter(ids.value); else if (o.FilterDone) o.FilterDone(); else if (o.__doPostBack) o.__doPostBack('', 'filter');
            }
            else if (c == '2') { if (o && !o.closed && o.OpenPrint) o.OpenPrint(); else OpenPrint(); }
            else if (o && !o.closed && o.FilterDone) o.FilterDone();
            if (f) f.parentNode.parentNode.removeChild(f.parentNode); else window.close();
        };
    </script>
    <table class="dataEntry">
        <tr><td id="tdBook" runat="server" colspan="2">Book <asp:DropDownList ID="ddlBook" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBook_SelectedIndexChanged" /></td></tr>
        <tr><td id="tdAcquisitionDate" runat="server" colspan="2">Acquisition date
            <asp:RadioButton ID="rdoPeriod" runat="server" GroupName="acq" Text="Period" /> <asp:Label ID="lblPeriod" runat="server" /> <asp:DropDownList ID="ddlPeriod" runat="server" />
            <asp:RadioButton ID="rdoDate" runat="server" GroupName="acq" Text="Date" Checked="true" /> <asp:Label ID="lblAcqFrom" runat="server" /> <asp:TextBox ID="txtAcquisitionDateFrom" runat="server" />
            <asp:CheckBox ID="chkDt" runat="server" /> <asp:Label ID="lblAcqTo" runat="server" /> <asp:TextBox ID="txtAcquisitionDateTo" runat="server" />
            <asp:CheckBox ID="chkDS" runat="server" Visible="false" /><asp:Label ID="lblDSFrom" runat="server" Visible="false" /><asp:Label ID="lblDSTo" runat="server" Visible="false" /></td></tr>
        <tr><td>Use date</td><td><asp:RadioButton ID="rdoUsedateNone" runat="server" GroupName="use" Text="None" Checked="true" />
            <asp:RadioButton ID="rdoPeriodUseDate" runat="server" GroupName="use" Text="Period" /> <asp:Label ID="lblPeriodUseDate" runat="server" /> <asp:DropDownList ID="ddlPeriodUseDate" runat="server" />
            <asp:RadioButton ID="rdodateUseDate" runat="server" GroupName="use" Text="Date" /> <asp:Label ID="lblUseFrom" runat="server" /> <asp:TextBox ID="txtUseDateFrom" runat="server" />
            <asp:CheckBox ID="chkdtUseDate" runat="server" /> <asp:Label ID="lblUseTo" runat="server" /> <asp:TextBox ID="txtUseDateTo" runat="server" /></td></tr>
        <tr><td>Expiry date</td><td><asp:RadioButton ID="rdoExpiryDateNone" runat="server" GroupName="exp" Text="None" Checked="true" />
            <asp:RadioButton ID="rdoExpiryDateCompanyBook" runat="server" GroupName="exp" Text="Period" /> <asp:Label ID="lblPeriodExpiryDate" runat="server" /> <asp:DropDownList ID="ddlPeriodExpiryDate" runat="server" />
            <asp:RadioButton ID="rdoExpiryDateDatewise" runat="server" GroupName="exp" Text="Date" /> from <asp:TextBox ID="txtExpiryDateFrom" runat="server" />
            <asp:CheckBox ID="chkdtExpiryDate" runat="server" Text="to" /> <asp:TextBox ID="txtExpiryDateTo" runat="server" /></td></tr>
        <tr><td>Description</td><td><asp:DropDownList ID="ddlDescription" runat="server"><asp:ListItem Value="0" Text="Equals" /><asp:ListItem Value="1" Text="Starts with" /><asp:ListItem Value="2" Text="Contains" /><asp:ListItem Value="3" Text="Ends with" /></asp:DropDownList>
            <asp:TextBox ID="txtDescription" runat="server" /></td></tr>
        <tr><td>Sold</td><td><asp:DropDownList ID="ddlSaleFilter" runat="server"><asp:ListItem Value="1" Text="Sold" /><asp:ListItem Value="0" Text="Not sold" /></asp:DropDownList>
            from <asp:TextBox ID="txtsaleFrom" runat="server" /> <asp:CheckBox ID="chkSaleTo" runat="server" Text="to" /> <asp:TextBox ID="txtSaleTo" runat="server" /></td></tr>
        <tr><td>Discarded</td><td><asp:DropDownList ID="ddlDiscardFilter" runat="server"><asp:ListItem Value="1" Text="Discarded" /><asp:ListItem Value="0" Text="Not discarded" /></asp:DropDownList>
            from <asp:TextBox ID="txtDiscardFrom" runat="server" /> <asp:CheckBox ID="chkDiscardTo" runat="server" Text="to" /> <asp:TextBox ID="txtDiscardTo" runat="server" /></td></tr>
        <tr><td>Written off</td><td><asp:DropDownList ID="ddlWriteOffFilter" runat="server"><asp:ListItem Value="1" Text="Written off" /><asp:ListItem Value="0" Text="Not written off" /></asp:DropDownList>
            from <asp:TextBox ID="txtWriteOffFrom" runat="server" /> <asp:CheckBox ID="chkWriteOffTo" runat="server" Text="to" /> <asp:TextBox ID="txtWriteOffTo" runat="server" /></td></tr>
        <tr><td>Relocated</td><td><asp:DropDownList ID="ddlRelocationFilter" runat="server"><asp:ListItem Value="1" Text="Relocated" /><asp:ListItem Value="0" Text="Not relocated" /></asp:DropDownList>
            from <asp:TextBox ID="txtRelocationFrom" runat="server" /> <asp:CheckBox ID="chkRelocationTo" runat="server" Text="to" /> <asp:TextBox ID="txtRelocationTo" runat="server" /></td></tr>
        <tr><td><a href="#" onclick="return LoadTree('Category');">Category</a></td><td><asp:TreeView ID="tvwCategory" runat="server" ShowCheckBoxes="All" OnTreeNodeCheckChanged="tvwCategory_TreeNodeCheckChanged" /></td></tr>
        <tr><td><a href="#" onclick="return LoadTree('Location');">Location</a></td><td><asp:TreeView ID="tvwLocation" runat="server" ShowCheckBoxes="All" /></td></tr>
        <tr><td><a href="#" onclick="return LoadTree('CostCenter');">Cost Centre</a></td><td><asp:TreeView ID="tvwCostCenter" runat="server" ShowCheckBoxes="All" /></td></tr>
        <tr><td><a href="#" onclick="return LoadTree('Department');">Department</a></td><td><asp:TreeView ID="tvwDepartment" runat="server" ShowCheckBoxes="All" /></td></tr>
        <tr><td><a href="#" onclick="return LoadTree('Block');">Block</a></td><td><asp:TreeView ID="tvwBlock" runat="server" ShowCheckBoxes="All" /></td></tr>
        <tr><td><a href="#" onclick="return LoadTree('Type');">Asset Type</a></td><td><asp:TreeView ID="tvwType" runat="server" ShowCheckBoxes="All" /></td></tr>
        <tr><td><a href="#" onclick="return LoadTree('OwnershipType');">Ownership Type</a></td><td><asp:TreeView ID="tvwOwnershipType" runat="server" ShowCheckBoxes="All" /></td></tr>
        <tr><td><a href="#" onclick="return LoadTree('InwardTypes');">Inward Type</a></td><td><asp:TreeView ID="tvwInwardTypes" runat="server" ShowCheckBoxes="All" /></td></tr>
        <tr><td><a href="#" onclick="return LoadTree('User');">Asset User</a></td><td><asp:TreeView ID="tvwUser" runat="server" ShowCheckBoxes="All" /></td></tr>
        <tr><td><a href="#" onclick="return LoadTree('Group');">Asset Group</a></td><td><asp:TreeView ID="tvwGroup" runat="server" ShowCheckBoxes="All" /></td></tr>
        <tr><td><a href="#" onclick="return LoadTree('Custodian');">Custodian</a></td><td><asp:TreeView ID="tvwCustodian" runat="server" ShowCheckBoxes="All" /></td></tr>
        <tr><td><a href="#" onclick="return LoadTree('Manufacturer');">Manufacturer</a></td><td><asp:TreeView ID="tvwManufacturer" runat="server" ShowCheckBoxes="All" /></td></tr>
        <tr><td><a href="#" onclick="return LoadTree('Vendor');">Vendor</a></td><td><asp:TreeView ID="tvwVendor" runat="server" ShowCheckBoxes="All" /></td></tr>
        <tr><td><a href="#" onclick="return LoadTree('ServiceProvider');">Service Provider</a></td><td><asp:TreeView ID="tvwServiceProvider" runat="server" ShowCheckBoxes="All" /></td></tr>
        <tr><td><a href="#" onclick="return LoadTree('InsuranceAuthority');">Insurance Authority</a></td><td><asp:TreeView ID="tvwInsuranceAuthority" runat="server" ShowCheckBoxes="All" /></td></tr>
        <tr><td><a href="#" onclick="return LoadTree('Assets');">Assets</a></td><td><asp:TreeView ID="tvwAssets" runat="server" ShowCheckBoxes="All" /></td></tr>
        <tr><td colspan="2"><asp:CheckBox ID="chkOptimize" runat="server" Text="Match any condition (or)" /></td></tr>
        <tr><td id="tdReports" runat="server" colspan="2">Report <asp:DropDownList ID="ddlReports" runat="server" /></td></tr>
        <tr><td id="tdAmount" runat="server" colspan="2">Amount in <asp:DropDownList ID="ddlAmountIn" runat="server"><asp:ListItem Value="1" Text="Actual" /><asp:ListItem Value="1000" Text="Thousands" /><asp:ListItem Value="100000" Text="Lakhs" /><asp:ListItem Value="10000000" Text="Crores" /></asp:DropDownList></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnClose" runat="server" Text="Close" Visible="false" />
    <asp:Button ID="btnLoad" runat="server" Text="Load" OnClick="btnLoad_Click" style="display:none" />
    <input type="hidden" id="hdnId" runat="server" />
    <input type="hidden" id="hdnBook" runat="server" />
    <input type="hidden" id="hdnClose" runat="server" />
    <input type="hidden" id="hdnFilter" runat="server" />
    <input type="hidden" id="hdnFilterText" runat="server" />
</asp:Content>
