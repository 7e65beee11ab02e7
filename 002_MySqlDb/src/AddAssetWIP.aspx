<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AddAssetWIP.aspx.cs" Inherits="AddAssetWIP" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmitAsset" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // Capitalises the work-in-progress assets checked on Asset.aspx?type=WIP (CHS): their new type and dates.
        // The assets come from the register's checked rows (?ids=1,2,...).
        function TakeIds() {
            var h = document.getElementById('ctl00_ContentPlaceHolder1_hdnSelectedIds'), m = /[?&]ids=([^&]*)/.exec(location.search);
            if (h.value == '' && m) h.value = decodeURIComponent(m[1]);
            var s = document.getElementById('spnSelected'); if (s) s.innerHTML = h.value.split(',').length + ' asset(s) selected';
        }
        function ShowParentList(ddl) { }
        window.onload = function () {
            TakeIds();
            if (document.getElementById('ctl00_ContentPlaceHolder1_hdnIsClose').value == '1') {
                if (window.opener && !window.opener.closed) window.opener.location.reload();
                CloseWindow();
            }
        };
    </script>
    <table class="dataEntry">
        <tr><td colspan="2"><span id="spnSelected"></span></td></tr>
        <tr><td>Asset Type</td><td><asp:DropDownList ID="ddlAssetType" runat="server" /> <asp:HyperLink ID="hplFind" runat="server" /> <asp:HyperLink ID="hplParent" runat="server" /></td></tr>
        <tr><td>Capitalisation Date</td><td><asp:TextBox ID="txtDate" runat="server" /></td></tr>
        <tr><td>Change Date</td><td><asp:TextBox ID="txtChangeDate" runat="server" /></td></tr>
        <tr><td>Description</td><td><asp:TextBox ID="txtDescription" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnSubmitAsset" runat="server" Text="Submit" OnClick="btnSubmitAsset_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <input type="hidden" id="hdnIsClose" runat="server" />
    <input type="hidden" id="hdnParent" runat="server" />
    <input type="hidden" id="hdnParentName" runat="server" />
    <input type="hidden" id="hdnSelectedIds" runat="server" />
    <input type="hidden" id="hdnddlAssetCat" runat="server" />
    <input type="hidden" id="hdnddlAssetGroup" runat="server" />
    <input type="hidden" id="hdnddlBlockName" runat="server" />
    <input type="hidden" id="hdnddlCostCenter" runat="server" />
    <input type="hidden" id="hdnddlCustodian" runat="server" />
    <input type="hidden" id="hdnddlDMeasurement" runat="server" />
    <input type="hidden" id="hdnddlDepartment" runat="server" />
    <input type="hidden" id="hdnddlLocation" runat="server" />
    <input type="hidden" id="hdnddlOUser" runat="server" />
    <input type="hidden" id="hdnddlSub" runat="server" />
</asp:Content>
