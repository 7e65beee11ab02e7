<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AddAsset.aspx.cs" Inherits="AddAsset" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <asp:UpdatePanel ID="updActionMessage1" runat="server"><ContentTemplate><msg:ActionMessage ID="ActionMessage1" runat="server" /></ContentTemplate></asp:UpdatePanel>
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnWF_Submit" ControlName="Submit" Description="Workflow" ApplyRights="true" />
        <rm:RightsProps ControlId="btnAssetDetailsSubmit" ControlName="Submit" Description="Asset details" ApplyRights="true" />
        <rm:RightsProps ControlId="btnSubmitRates" ControlName="Submit" Description="Book rates" ApplyRights="true" />
        <rm:RightsProps ControlId="btnOtherDetailsSubmit" ControlName="Submit" Description="Other details" ApplyRights="true" />
        <rm:RightsProps ControlId="btnMisellaneousSubmit" ControlName="Submit" Description="User defined fields" ApplyRights="true" />
        <rm:RightsProps ControlId="btnEpcg" ControlName="Submit" Description="EPCG" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // Add, edit or view an asset (?type=A/E/V&assetDetailId=&Mode=): tabs are the views of mviewMain; the other
        // tabs open once the details are saved (hdnAssetDetailPid). Pages opened from here get the list's pgID.
        function F(id) { return document.getElementById('ctl00_ContentPlaceHolder1_' + id); }
        function PgID() { var pg = /[?&]pgID=([^&]*)/i.exec(location.search); return pg ? pg[1] : ''; }
        function AssetId() { return F('hdnAssetDetailPid').value; }
        function Open(url) { return MDI.Open(PgID(), url); }
        function OpenVoucher(t) {
            var url = 'AddVoucher.aspx?type=' + t + '&assetdetailid=' + AssetId();
            if (t != 'A') {
                var boxes = F('dgVoucher').getElementsByTagName('input'), id = '';
                for (var i = 0; i < boxes.length && id == ''; i++)
                    if (boxes[i].type == 'checkbox' && boxes[i].checked) { var r = boxes[i]; while (r.tagName != 'TR') r = r.parentNode; id = r.cells[r.cells.length - 1].textContent.trim(); }
                if (id == '') { alert('Select a record.'); return false; }
                url += '&voucherid=' + id;
            }
            return Open(url);
        }
        function OpenUdf(t) {
            var boxes = F('dgUdf').getElementsByTagName('input'), r = null;
            for (var i = 0; i < boxes.length && !r; i++) if (boxes[i].type == 'checkbox' && boxes[i].checked) { r = boxes[i]; while (r.tagName != 'TR') r = r.parentNode; }
            if (!r) { alert('Select a field.'); return false; }
            return Open('AddUdfDetailData.aspx?type=' + t + '&udf=' + r.cells[4].textContent.trim() + '&assid=' + AssetId() + '&udfText=' + encodeURIComponent(r.cells[2].textContent.trim()));
        }
        function OpenHistory(id) { return Open('AssetHistory.aspx?assetid=' + id + '&asset=' + encodeURIComponent(F('txtDAssetCode').value)); }
        function ShowImages(id, t) { return Open('ShowImages.aspx?type=' + t + '&adid=' + id); }
        function ShowAttachments(id, t) { return Open('Attachments_View.aspx?type=' + t + '&adid=' + id); }
        function OpenParent(id) { return Open('AddAsset.aspx?type=V&assetDetailId=' + id); }
        function CostBreakup(wip) { return Open('AddAsset_CostBreakup.aspx?AssetDetailId=' + AssetId() + '&Assetcost=' + F('txtAstCost').value + '&IsWip=' + wip); }
        function ShowAdvOpt(a) { var t = F('dgData'); if (t) t.style.display = t.style.display == 'none' ? '' : 'none'; return false; }
        function enableDdl(c) { return true; }
        function CalExpiryDate() {
            var y = parseFloat(F('txtDExpiryYears').value), d = F('txtUse').value || F('txtDPurchaseDate').value, m = /^(\d{1,2})[\/-](\d{1,2})[\/-](\d{4})$/.exec(d);
            if (!m || isNaN(y)) return true;
            var e = new Date(+m[3], +m[2] - 1, +m[1]); e.setMonth(e.getMonth() + Math.round(y * 12)); e.setDate(e.getDate() - 1);
            F('txtDExpiryDate').value = ('0' + e.getDate()).slice(-2) + '/' + ('0' + (e.getMonth() + 1)).slice(-2) + '/' + e.getFullYear();
            return true;
        }
        function SetCompType(ddl, typeId) { }
        function ShowParentList(ddl, chkId) { var v = ddl.value.toLowerCase(); F('hplFind').style.display = (v == 'dependent' || v == 'other') ? '' : 'none'; return true; }
        function ShowLease(ddl) { }
        function AppendCode(chk, codeId, parentId) { return true; }
        function ClearCode() { if (F('chkBlank').checked) F('txtDAssetCode').value = ''; }
        function ValidateDetails() {
            return checkForm('aspnetForm', 'ctl00_ContentPlaceHolder1_ddlAssetCat:Category:list:1', 'ctl00_ContentPlaceHolder1_ddlLocation:Location:list:1',
                'ctl00_ContentPlaceHolder1_txtDDescription:Description::', 'ctl00_ContentPlaceHolder1_txtDPurchaseDate:Purchase date:date(dmy):');
        }
        function CheckDef(c, i) { return true; } function CheckShift(c, i) { return true; } function Enablethis(c, i) { return true; }
        function Checkdef180(c, i) { return true; } function Checkday(c, i) { return true; }
        window.onload = function () {
            var css = F('hdnCss').value; if (css && document.getElementById(css)) document.getElementById(css).className = 'selected';
        };
    </script>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
        <msg:ActionMessage ID="ActionMessage2" runat="server" />
        <asp:Button ID="btnAsset" runat="server" Text="Reload lists" OnClick="btnAsset_Click" />
        <asp:LinkButton ID="lbnWF_Action" runat="server" Text="Workflow" />
        <asp:DropDownList ID="ddlWF_Action" runat="server"><asp:ListItem Value="ACCEPT" Text="Accept" /><asp:ListItem Value="REJECT" Text="Reject" /></asp:DropDownList>
        <br /><asp:Label ID="lblWF_User" runat="server" />
        <asp:TextBox ID="txtWF_Remark" runat="server" />
        <asp:Button ID="btnWF_Submit" runat="server" Text="Submit" OnClick="btnWF_Submit_Click" />
        <asp:Button ID="btnWF_Cancel" runat="server" Text="Cancel" />
        <asp:LinkButton ID="imgAssetDetails" runat="server" Text="Asset Details" OnClick="imgAssetDetails_Click" />
        <asp:LinkButton ID="imgAssetRates" runat="server" Text="Book Rates" OnClick="imgAssetRates_Click" />
        <asp:LinkButton ID="imgOther" runat="server" Text="Other Details" OnClick="imgOther_Click" />
        <asp:LinkButton ID="imgVoucher" runat="server" Text="Vouchers" OnClick="imgVoucher_Click" />
        <asp:LinkButton ID="imgMiscellaneous" runat="server" Text="User Defined Fields" OnClick="imgMiscellaneous_Click" />
        <asp:LinkButton ID="imgEpcg" runat="server" Text="EPCG" OnClick="imgEpcg_Click" />
    </ContentTemplate></asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:MultiView ID="mviewMain" runat="server" OnActiveViewChanged="mviewMain_ActiveViewChanged">
    <asp:View ID="viewAssetDetails" runat="server">
        <br /><asp:Label ID="Label8" runat="server" Text="Inward type" />
        <asp:DropDownList ID="ddlDInwardType" runat="server" />
        <br /><asp:Label ID="Label10" runat="server" Text="Ownership type" />
        <asp:DropDownList ID="ddlDOwnershipType" runat="server" />
        <br /><asp:CheckBox ID="chkLease" runat="server" />
        <br /><asp:Label ID="Label9" runat="server" Text="Asset type" />
        <asp:DropDownList ID="ddlDAssetType" runat="server" />
        <br /><asp:CheckBox ID="chkParentDate" runat="server" />
        <asp:HyperLink ID="hplFind" runat="server" />
        <asp:HyperLink ID="hplParent" runat="server" />
        <br /><asp:LinkButton ID="lblblock" runat="server" Text="Block" />
        <asp:DropDownList ID="ddlBlockName" runat="server" />
        <br /><asp:LinkButton ID="lblCategory" runat="server" Text="Category" />
        <asp:DropDownList ID="ddlAssetCat" runat="server" OnSelectedIndexChanged="ddlAssetCat_SelectedIndexChanged" AutoPostBack="true" />
        <br /><asp:LinkButton ID="lbllocation" runat="server" Text="Location" />
        <asp:DropDownList ID="ddlLocation" runat="server" OnSelectedIndexChanged="ddlLocation_SelectedIndexChanged" AutoPostBack="true" />
        <br /><asp:LinkButton ID="lblcostcenter" runat="server" Text="Cost centre" />
        <asp:DropDownList ID="ddlCostCenter" runat="server" />
        <br /><asp:LinkButton ID="lbldepartment" runat="server" Text="Department" />
        <asp:DropDownList ID="ddlDepartment" runat="server" OnSelectedIndexChanged="ddlDepartment_SelectedIndexChanged" AutoPostBack="true" />
        <br /><asp:LinkButton ID="lblcustodian" runat="server" Text="Custodian" />
        <asp:DropDownList ID="ddlCustodian" runat="server" />
        <br /><asp:LinkButton ID="lblsubcategory" runat="server" Text="Sub category" />
        <asp:DropDownList ID="ddlSub" runat="server" />
        <br /><asp:LinkButton ID="lblAssetGroup" runat="server" Text="Asset group" />
        <asp:DropDownList ID="ddlAssetGroup" runat="server" />
        <br /><asp:Label ID="Label13" runat="server" Text="Description" />
        <asp:TextBox ID="txtDDescription" runat="server" />
        <br /><asp:Label ID="Label11" runat="server" Text="Asset code" />
        <asp:TextBox ID="txtDAssetCode" runat="server" />
        <br /><asp:CheckBox ID="chkAppend" runat="server" />
        <br /><asp:CheckBox ID="chkBlank" runat="server" />
        <br /><asp:Label ID="Label100" runat="server" Text="Asset code 2" />
        <asp:TextBox ID="txtDAssetCode1" runat="server" />
        <br /><asp:Label ID="Label12" runat="server" Text="Barcode" />
        <asp:TextBox ID="txtDBarCode" runat="server" />
        <br /><asp:Label ID="Label15" runat="server" Text="Purchase date" />
        <asp:TextBox ID="txtDPurchaseDate" runat="server" />
        <br /><asp:Label ID="Label2" runat="server" Text="Cost" />
        <asp:TextBox ID="txtAstCost" runat="server" />
        <input type="button" id="btnCostBreakup" runat="server" value="CostBreakup" onclick="return CostBreakup(0);" />
        <input type="button" id="btnWipBreakup" runat="server" value="WipBreakup" onclick="return CostBreakup(1);" />
        <br /><asp:Label ID="Label7" runat="server" Text="Use date" />
        <asp:TextBox ID="txtUse" runat="server" />
        <br /><asp:Label ID="Label18" runat="server" Text="Cenvat" />
        <asp:TextBox ID="txtDCenvat" runat="server" />
        <br /><asp:Label ID="Label17" runat="server" Text="Life (years)" />
        <asp:TextBox ID="txtDExpiryYears" runat="server" />
        <br /><asp:Label ID="Label19" runat="server" Text="Forex loss" />
        <table><tr><td id="tdForex1" runat="server"></td></tr></table>
        <asp:TextBox ID="txtDForexLoss" runat="server" />
        <table><tr><td id="tdForex2" runat="server"></td></tr></table>
        <br /><asp:Label ID="Label16" runat="server" Text="Expiry date" />
        <asp:TextBox ID="txtDExpiryDate" runat="server" />
        <br /><asp:CheckBox ID="chkCalculateDeprOnExpiry" runat="server" />
        <br /><asp:Label ID="Label20" runat="server" Text="Quantity" />
        <asp:TextBox ID="txtDQuantity" runat="server" />
        <asp:DropDownList ID="ddlDMeasurement" runat="server" OnSelectedIndexChanged="ddlDMeasurement_SelectedIndexChanged" AutoPostBack="true" />
        <br /><asp:CheckBox ID="chkQty" runat="server" />
        <br /><asp:Label ID="Label25" runat="server" Text="Lease date" />
        <asp:TextBox ID="txtLeaseDate" runat="server" />
        <br /><asp:Label ID="Label21" runat="server" Text="Asset user" />
        <asp:DropDownList ID="ddlOUser" runat="server" />
        <br /><asp:CheckBox ID="chkOld" runat="server" />
        <br /><asp:Label ID="Label14" runat="server" Text="Remarks" />
        <asp:TextBox ID="txtDRemarks" runat="server" />
        <asp:Button ID="btnAssetDetailsSubmit" runat="server" Text="Submit" OnClick="btnAssetDetailsSubmit_Click" />
    </asp:View>
    <asp:View ID="viewAssetRates" runat="server">
        <br /><asp:Label ID="Label3" runat="server" Text="Rates as on" />
        <br /><asp:Label ID="lblDate" runat="server" />
        <asp:Panel ID="pnlITAccr" runat="server"><asp:Label ID="Label123" runat="server" Text="IT accumulated depreciation" />
        <asp:TextBox ID="txtItAccr" runat="server" /></asp:Panel>
<table id="tblValues" runat="server">
<tr><td>Book</td><td><asp:Label ID="lblB2" runat="server" /></td><td><asp:Label ID="lblB3" runat="server" /></td><td><asp:Label ID="lblB4" runat="server" /></td></tr>
<tr><td>Period</td><td><asp:DropDownList ID="ddlPB2" runat="server" /></td><td><asp:DropDownList ID="ddlPB3" runat="server" /></td><td><asp:DropDownList ID="ddlPB4" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label150" runat="server" Text="Use date" /></td><td><asp:TextBox ID="txtDtB2" runat="server" /></td><td><asp:TextBox ID="txtDtB3" runat="server" /></td><td><asp:TextBox ID="txtDtB4" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label412" runat="server" Text="Cost" /></td><td><asp:TextBox ID="txtACB2" runat="server" /></td><td><asp:TextBox ID="txtACB3" runat="server" /></td><td><asp:TextBox ID="txtACB4" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label61" runat="server" Text="Opening depreciation" /></td><td><asp:TextBox ID="txtDepB2" runat="server" /></td><td><asp:TextBox ID="txtDepB3" runat="server" /></td><td><asp:TextBox ID="txtDepB4" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label71" runat="server" Text="Default rates" /></td><td><asp:CheckBox ID="chkB2" runat="server" /></td><td><asp:CheckBox ID="chkB3" runat="server" /></td><td><asp:CheckBox ID="chkB4" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label301" runat="server" Text="Method" /></td><td><asp:DropDownList ID="ddlMB2" runat="server" /></td><td><asp:DropDownList ID="ddlMB3" runat="server" /></td><td><asp:DropDownList ID="ddlMB4" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label51" runat="server" Text="Rate" /></td><td><asp:TextBox ID="txtRateB2" runat="server" /></td><td><asp:TextBox ID="txtRateB3" runat="server" /></td><td><asp:TextBox ID="txtRateB4" runat="server" /></td></tr>
<tr><td><asp:Label ID="Labepro" runat="server" Text="Not pro rata" /></td><td><asp:CheckBox ID="chkPRB2" runat="server" /></td><td><asp:CheckBox ID="chkPRB3" runat="server" /></td><td><asp:CheckBox ID="chkPRB4" runat="server" /></td></tr>
<tr><td><asp:Label ID="Labelrv" runat="server" Text="Residual value" /></td><td><asp:DropDownList ID="ddlResidualType2" runat="server"><asp:ListItem Value="=" Text="=" /><asp:ListItem Value="%" Text="%" /></asp:DropDownList><asp:TextBox ID="txtResidualValue2" runat="server" /></td><td><asp:DropDownList ID="ddlResidualType3" runat="server"><asp:ListItem Value="=" Text="=" /><asp:ListItem Value="%" Text="%" /></asp:DropDownList><asp:TextBox ID="txtResidualValue3" runat="server" /></td><td><asp:DropDownList ID="ddlResidualType4" runat="server"><asp:ListItem Value="=" Text="=" /><asp:ListItem Value="%" Text="%" /></asp:DropDownList><asp:TextBox ID="txtResidualValue4" runat="server" /></td></tr>
</table>
        <asp:LinkButton ID="btnAdvOpt" runat="server" Text="Advanced options" />
        <asp:LinkButton ID="lbnHistory" runat="server" Text="History" />
        <asp:Button ID="btnLoadCR" runat="server" Text="Load" OnClick="btnLoadCR_Click" />
<telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource" OnItemDataBound="dgData_ItemDataBound">
<MasterTableView DataKeyNames="book_fid"><Columns>
<telerik:GridBoundColumn DataField="book_name" HeaderText="Book" />
<telerik:GridTemplateColumn HeaderText="defaultshift"><ItemTemplate><asp:CheckBox ID="chkDefShift" runat="server" Checked='<%# Conversion.C.Int(Eval("defaultshift")) == 1 %>' /></ItemTemplate></telerik:GridTemplateColumn>
<telerik:GridTemplateColumn HeaderText="shiftapplicable"><ItemTemplate><asp:CheckBox ID="chkShift" runat="server" Checked='<%# Conversion.C.Int(Eval("shiftapplicable")) == 1 %>' /></ItemTemplate></telerik:GridTemplateColumn>
<telerik:GridTemplateColumn HeaderText="doubleshiftdeprate"><ItemTemplate><telerik:RadNumericTextBox ID="txtdoubleshift" runat="server" Text='<%# Eval("doubleshiftdeprate") %>' /></ItemTemplate></telerik:GridTemplateColumn>
<telerik:GridTemplateColumn HeaderText="tripleshiftdeprate"><ItemTemplate><telerik:RadNumericTextBox ID="txttripleshift" runat="server" Text='<%# Eval("tripleshiftdeprate") %>' /></ItemTemplate></telerik:GridTemplateColumn>
<telerik:GridTemplateColumn HeaderText="defaultwriteoff"><ItemTemplate><asp:CheckBox ID="chkDefWriteoff" runat="server" Checked='<%# Conversion.C.Int(Eval("defaultwriteoff")) == 1 %>' /></ItemTemplate></telerik:GridTemplateColumn>
<telerik:GridTemplateColumn HeaderText="writeoffbelowlimit"><ItemTemplate><telerik:RadNumericTextBox ID="txtwriteoffbelowlimit" runat="server" Text='<%# Eval("writeoffbelowlimit") %>' /></ItemTemplate></telerik:GridTemplateColumn>
<telerik:GridTemplateColumn HeaderText="writeoffwdvpercent"><ItemTemplate><telerik:RadNumericTextBox ID="txtwriteoffwdvpercent" runat="server" Text='<%# Eval("writeoffwdvpercent") %>' /></ItemTemplate></telerik:GridTemplateColumn>
<telerik:GridTemplateColumn HeaderText="writeoffwdvpercentForSLMOnly"><ItemTemplate><asp:CheckBox ID="chkWdv" runat="server" Checked='<%# Conversion.C.Int(Eval("writeoffwdvpercentForSLMOnly")) == 1 %>' /></ItemTemplate></telerik:GridTemplateColumn>
<telerik:GridTemplateColumn HeaderText="addldeprate"><ItemTemplate><telerik:RadNumericTextBox ID="txtaddldeprate" runat="server" Text='<%# Eval("addldeprate") %>' /></ItemTemplate></telerik:GridTemplateColumn>
<telerik:GridTemplateColumn HeaderText="default180"><ItemTemplate><asp:CheckBox ID="chkDef180" runat="server" Checked='<%# Conversion.C.Int(Eval("default180")) == 1 %>' /></ItemTemplate></telerik:GridTemplateColumn>
<telerik:GridTemplateColumn HeaderText="days180"><ItemTemplate><asp:CheckBox ID="chkDays" runat="server" Checked='<%# Conversion.C.Int(Eval("days180")) == 1 %>' /></ItemTemplate></telerik:GridTemplateColumn>
<telerik:GridTemplateColumn HeaderText="lessthan180rate"><ItemTemplate><telerik:RadNumericTextBox ID="txtlessthan180rate" runat="server" Text='<%# Eval("lessthan180rate") %>' /></ItemTemplate></telerik:GridTemplateColumn>
</Columns></MasterTableView></telerik:RadGrid>
        <a href="#" onclick="return Open('ShowRates.aspx?type=E&pid=' + AssetId());">Rates history</a>
        <asp:Button ID="btnSubmitRates" runat="server" Text="Submit" OnClick="btnSubmitRates_Click" />
    </asp:View>
    <asp:View ID="viewOtherDetails" runat="server">
        <br /><asp:LinkButton ID="lblVendor" runat="server" Text="Vendor" />
        <br /><asp:Label ID="Label230" runat="server" Text="Vendor" />
        <asp:DropDownList ID="ddlOVendor" runat="server" />
        <br /><asp:LinkButton ID="lblManufacturer" runat="server" Text="Manufacturer" />
        <asp:DropDownList ID="ddlOManufacturer" runat="server" />
        <br /><asp:Label ID="Label31" runat="server" Text="Manufacturing date" />
        <asp:TextBox ID="txtOManufacturingDate" runat="server" />
        <br /><asp:Label ID="Label24" runat="server" Text="Serial no" />
        <asp:TextBox ID="txtOSerialNo" runat="server" />
        <br /><asp:Label ID="Label5" runat="server" Text="Model no" />
        <asp:TextBox ID="txtOModelNo" runat="server" />
        <br /><asp:Label ID="Label26" runat="server" Text="Chassis no" />
        <asp:TextBox ID="txtOChassisNo" runat="server" />
        <br /><asp:Label ID="Label27" runat="server" Text="Document no" />
        <asp:TextBox ID="txtODocNo" runat="server" />
        <br /><asp:Label ID="Label28" runat="server" Text="Document date" />
        <asp:TextBox ID="txtODocDate" runat="server" />
        <br /><asp:Label ID="Label29" runat="server" Text="Warranty" />
        <asp:DropDownList ID="ddlOWarranty" runat="server"><asp:ListItem Value="0" Text="&lt;Select&gt;" /><asp:ListItem Value="Warranty" Text="Warranty" /><asp:ListItem Value="Guarantee" Text="Guarantee" /></asp:DropDownList>
        <br /><asp:Label ID="Label1" runat="server" Text="Colour" />
        <asp:TextBox ID="txtOColor" runat="server" />
        <br /><asp:Label ID="Label30" runat="server" Text="Warranty upto" />
        <asp:TextBox ID="txtOWarrantyUpto" runat="server" />
        <br /><asp:Label ID="Label32" runat="server" Text="Shape" />
        <asp:TextBox ID="txtOShape" runat="server" />
        <br /><asp:Label ID="Label33" runat="server" Text="Size" />
        <asp:TextBox ID="txtOSize" runat="server" />
        <br /><asp:Label ID="Label34" runat="server" Text="Made of" />
        <asp:TextBox ID="txtOMade" runat="server" />
        <br /><asp:Label ID="Label35" runat="server" Text="Brand" />
        <asp:TextBox ID="txtOBrand" runat="server" />
        <asp:Button ID="btnImages" runat="server" Text="Images" />
        <asp:Button ID="btnAttachments" runat="server" Text="Attachments" />
        <asp:Button ID="btnOtherDetailsSubmit" runat="server" Text="Submit" OnClick="btnOtherDetailsSubmit_Click" />
    </asp:View>
    <asp:View ID="viewVoucher" runat="server">
<telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick"><Items>
<telerik:RadToolBarButton Value="A" CommandName="A"><ItemTemplate><a href="#" onclick="return OpenVoucher('A');">Add</a></ItemTemplate></telerik:RadToolBarButton>
<telerik:RadToolBarButton Value="E" CommandName="E"><ItemTemplate><a href="#" onclick="return OpenVoucher('E');">Edit</a></ItemTemplate></telerik:RadToolBarButton>
<telerik:RadToolBarButton Value="D" CommandName="D" Text="Delete" />
</Items></telerik:RadToolBar>
<telerik:RadGrid ID="dgVoucher" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgVoucher_NeedDataSource">
<MasterTableView DataKeyNames="assetvoucher_pid" ClientDataKeyNames="assetvoucher_pid"><Columns><telerik:GridClientSelectColumn UniqueName="Select" />
<telerik:GridBoundColumn DataField="voucherno" HeaderText="Voucher No" /><telerik:GridBoundColumn DataField="voucherbillno" HeaderText="Bill No" />
<telerik:GridBoundColumn DataField="voucherdate" HeaderText="Voucher Date" DataFormatString="{0:dd/MM/yyyy}" /><telerik:GridBoundColumn DataField="voucheramount" HeaderText="Amount" />
<telerik:GridBoundColumn DataField="vouchervendorname" HeaderText="Vendor" /><telerik:GridBoundColumn DataField="assetvoucher_pid" HeaderText="Id" />
</Columns></MasterTableView></telerik:RadGrid>
    </asp:View>
    <asp:View ID="viewMiscellaneous" runat="server">
<telerik:RadToolBar ID="RadToolBar2" runat="server" OnButtonClick="RadToolBar2_ButtonClick"><Items>
<telerik:RadToolBarButton Value="A" CommandName="A"><ItemTemplate><a href="#" onclick="return OpenUdf('A');">Add</a></ItemTemplate></telerik:RadToolBarButton>
<telerik:RadToolBarButton Value="E" CommandName="E"><ItemTemplate><a href="#" onclick="return OpenUdf('A');">Edit</a></ItemTemplate></telerik:RadToolBarButton>
<telerik:RadToolBarButton Value="D" CommandName="D" Text="Delete" />
</Items></telerik:RadToolBar>
<telerik:RadGrid ID="dgUdf" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgUdf_NeedDataSource">
<MasterTableView DataKeyNames="udf_pid" ClientDataKeyNames="udf_pid"><Columns>
<telerik:GridBoundColumn DataField="fieldname" HeaderText="Field" /><telerik:GridBoundColumn DataField="udfdata" HeaderText="Value" /><telerik:GridBoundColumn DataField="udf_pid" HeaderText="Id" Display="false" /><telerik:GridClientSelectColumn UniqueName="Select" />
</Columns></MasterTableView></telerik:RadGrid>
        <asp:Button ID="btnMisellaneousSubmit" runat="server" Text="Submit" OnClick="btnMisellaneousSubmit_Click" />
    </asp:View>
    <asp:View ID="viewEpcg" runat="server">
        <br /><asp:Label ID="Label36" runat="server" Text="EPCG" />
        <asp:DropDownList ID="ddlIsEpcg" runat="server"><asp:ListItem Value="0" Text="No" /><asp:ListItem Value="1" Text="Yes" /></asp:DropDownList>
        <br /><asp:Label ID="Label37" runat="server" Text="Licence" />
        <asp:TextBox ID="txtLicense" runat="server" />
        <br /><asp:Label ID="Label38" runat="server" Text="Purchase price" />
        <asp:TextBox ID="txtPurchasePrice" runat="server" />
        <br /><asp:Label ID="Label39" runat="server" Text="Duty paid" />
        <asp:TextBox ID="txtDutyPaid" runat="server" />
        <br /><asp:Label ID="Label40" runat="server" Text="Duty saved" />
        <asp:TextBox ID="txtDutySaved" runat="server" />
        <br /><asp:Label ID="Label42" runat="server" Text="Obligation factor" />
        <asp:TextBox ID="txtFactor" runat="server" />
        <br /><asp:Label ID="Label43" runat="server" Text="Total obligation" />
        <br /><asp:Label ID="Label444" runat="server" Text="" />
        <asp:TextBox ID="txtTotalObl" runat="server" />
        <br /><asp:Label ID="Label144" runat="server" Text="Period (years)" />
        <asp:TextBox ID="txtPeriod" runat="server" />
        <br /><asp:Label ID="Label45" runat="server" Text="Export goods" />
        <asp:TextBox ID="txtExportGoods" runat="server" />
        <br /><asp:Label ID="Label46" runat="server" Text="Installed at" />
        <asp:DropDownList ID="ddlInstall" runat="server"><asp:ListItem Value="Factory" Text="Factory" /><asp:ListItem Value="Office" Text="Office" /></asp:DropDownList>
        <br /><asp:Label ID="Label48" runat="server" Text="Address" />
        <asp:TextBox ID="txtEpcgAddress" runat="server" />
        <br /><asp:Label ID="Label47" runat="server" Text="Excise certificate" />
        <asp:RadioButton ID="rdoExciseYes" runat="server" GroupName="excise" Text="Yes" />
        <asp:RadioButton ID="rdoExciseNo" runat="server" GroupName="excise" Text="No" Checked="true" />
        <asp:Button ID="btnEpcg" runat="server" Text="Submit" OnClick="btnEpcg_Click" />
        <asp:Button ID="btnExportDetail" runat="server" Text="Export Details" />
    </asp:View>
</asp:MultiView>
        <asp:Button ID="btnPrev" runat="server" Text="Previous" OnClick="btnPrev_Click" />
        <asp:Button ID="btnNext" runat="server" Text="Next" OnClick="btnNext_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="Close" />
        <asp:Button ID="btnLoadAssetcode" runat="server" Text="Load code" OnClick="btnLoadAssetcode_Click" />
        <br /><asp:Label ID="Label4" runat="server" Text="Currency" />
        <asp:DropDownList ID="ddlCurrency" runat="server" />
        <br /><asp:Label ID="Label6" runat="server" Text="Cost in currency" />
        <asp:TextBox ID="txtCost" runat="server" />
        <br /><asp:Label ID="Label22" runat="server" Text="Exchange rate" />
        <asp:TextBox ID="txtEx" runat="server" />
        <br /><asp:Label ID="lblCurr" runat="server" />
        <asp:TextBox ID="txtVal" runat="server" />
        <asp:Button ID="btnSubmit" runat="server" Text="Submit" />
        <asp:Button ID="Button5" runat="server" Text="Cancel" />
    <input type="hidden" id="hdnWfAction" runat="server" />
    <input type="hidden" id="hdnCss" runat="server" />
    <input type="hidden" id="hdnParent" runat="server" />
    <input type="hidden" id="hdnParentName" runat="server" />
    <input type="hidden" id="hdnCatid" runat="server" />
    <input type="hidden" id="hdnPost" runat="server" />
    <input type="hidden" id="hdnCR" runat="server" />
    <input type="hidden" id="hdnIsUpdate" runat="server" />
    <input type="hidden" id="hdnIdD" runat="server" />
    <input type="hidden" id="hdnAssetDetailPid" runat="server" />
    <asp:HiddenField ID="hdnSubCat" runat="server" />
    <asp:HiddenField ID="hdnAssetUser" runat="server" />
    <asp:HiddenField ID="hdnEnableCurrency" runat="server" />
    <asp:HiddenField ID="hdnCurrencyID" runat="server" />
    <asp:HiddenField ID="hdnAstValue" runat="server" />
    <asp:HiddenField ID="hdnExRate" runat="server" />
    </ContentTemplate></asp:UpdatePanel>
</asp:Content>
