<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AssetChangeMstr.aspx.cs" Inherits="AssetChangeMstr" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // Mass change of the assets checked on Asset.aspx?type=M (MM): the masters left on "No Change" stay.
        // The assets come from the register's checked rows (?ids=1,2,...).
        function TakeIds() {
            var h = document.getElementById('ctl00_ContentPlaceHolder1_hdnSelectedIds'), m = /[?&]ids=([^&]*)/.exec(location.search);
            if (h.value == '' && m) h.value = decodeURIComponent(m[1]);
            var s = document.getElementById('spnSelected'); if (s) s.innerHTML = h.value.split(',').length + ' asset(s) selected';
        }
        window.onload = TakeIds;
    </script>
    <table class="dataEntry">
        <tr id="trSelected" runat="server"><td colspan="2"><span id="spnSelected"></span></td></tr>
    </table>
    <table id="tblMasters" runat="server" class="dataEntry">
        <tr><td>Location</td><td><asp:DropDownList ID="ddlLocation" runat="server" /></td></tr>
        <tr><td>Cost Centre</td><td><asp:DropDownList ID="ddlCostCenter" runat="server" /></td></tr>
        <tr><td>Department</td><td><asp:DropDownList ID="ddlDepartment" runat="server" /></td></tr>
        <tr><td>Custodian</td><td><asp:DropDownList ID="ddlCustodian" runat="server" /></td></tr>
        <tr><td>Block</td><td><asp:DropDownList ID="ddlBlockName" runat="server" /></td></tr>
        <tr><td>Category</td><td><asp:DropDownList ID="ddlAssetCat" runat="server" /></td></tr>
        <tr><td>Asset User</td><td><asp:DropDownList ID="ddlOUser" runat="server" /></td></tr>
    </table>
    <table class="dataEntry">
        <tr><td>Change Date</td><td><asp:TextBox ID="txtDate" runat="server" /></td></tr>
        <tr><td>Challan No</td><td><asp:TextBox ID="txtChallanNo" runat="server" /></td></tr>
        <tr><td>Transport</td><td><asp:TextBox ID="txtTransport" runat="server" /></td></tr>
        <tr><td>Remarks</td><td><asp:TextBox ID="txtRemarks" runat="server" TextMode="MultiLine" /></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmitAsset_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <input type="hidden" id="hdnSelectedIds" runat="server" />
    <input type="hidden" id="hdnclose" runat="server" />
</asp:Content>
