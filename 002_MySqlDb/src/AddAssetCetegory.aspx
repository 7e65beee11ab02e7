<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AddAssetCetegory.aspx.cs" Inherits="AddAssetCetegory" Title="Asset Category" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // After a save hdnIsClose is 1: the list is refreshed and the window closed.
        window.onload = function () {
            if (el('<%= hdnIsClose.ClientID %>').value == '1') CloseWindow();
            Enable();
            var n = el('<%= txtMapNature.ClientID %>');
            if (n) n.readOnly = el('<%= txtusefullife.ClientID %>').readOnly = true;
        };
        // A new head category (AddHeadCategory.aspx); Reload then refills the list.
        function openhead() { return MDI.Open('13', 'AddHeadCategory.aspx?type=A'); }
        // The parent category from the category tree (Tree.aspx calls SetTreeValue).
        function CallTree() { return OpenPopup('Tree.aspx?type=Category', 400, 500); }
        function SetTreeValue(type, value, text) { el('<%= ddlData.ClientID %>').value = value; }
        // The category nature from the nature list (MstCategoryNature_View.aspx?PageCall=Category calls SetNature).
        function OpenNature() { return OpenPopup('MstCategoryNature_View.aspx?PageCall=Category&pgID=16&lvl=1'); }
        function SetNature(id, subnature, life) {
            el('<%= hdnCategoryNature.ClientID %>').value = id;
            el('<%= txtMapNature.ClientID %>').value = subnature;
            el('<%= txtusefullife.ClientID %>').value = life;
        }
        // Prefix and suffix are typed only when they override the company's.
        function Enable() {
            var o = el('<%= cboOverride.ClientID %>');
            if (!o) return true;
            el('<%= txtPrefix.ClientID %>').disabled = el('<%= txtSuffix.ClientID %>').disabled = !o.checked;
            return true;
        }
        function SubmitCheck() { return checkForm('aspnetForm', 'ctl00_ContentPlaceHolder1_txtName:Category Name::1'); }
    </script>
    <asp:Panel ID="pnlDataEntry" runat="server">
    <table class="dataEntry">
        <tr><td>Category Name</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
        <tr><td>Category Code</td><td><asp:TextBox ID="txtCode" runat="server" /></td></tr>
        <tr id="trSub1" runat="server"><td>Parent Category</td><td><asp:DropDownList ID="ddlData" runat="server" /> <asp:Button ID="btnGetLocation" runat="server" Text="..." /></td></tr>
        <tr id="trMain1" runat="server"><td>Head Category</td><td><asp:DropDownList ID="ddlHeadCategory" runat="server" /> <asp:Button ID="btnOhb" runat="server" Text="New" /> <asp:Button ID="btnReload" runat="server" Text="Reload" OnClick="btnReload_Click1" /></td></tr>
        <tr id="trMain2" runat="server"><td><asp:CheckBox ID="chkNumber" runat="server" Text="Start Numbering From" /></td><td><asp:TextBox ID="txtNumber" runat="server" /></td></tr>
        <tr id="trMain3" runat="server"><td><asp:CheckBox ID="cboOverride" runat="server" Text="Override Prefix/Suffix" /></td><td>Prefix <asp:TextBox ID="txtPrefix" runat="server" /></td></tr>
        <tr id="trMain4" runat="server"><td></td><td>Suffix <asp:TextBox ID="txtSuffix" runat="server" /></td></tr>
        <tr id="trMain5" runat="server"><td>Category Nature</td><td><asp:TextBox ID="txtMapNature" runat="server" /> <input type="button" value="..." onclick="return OpenNature();" /> Useful Life <asp:TextBox ID="txtusefullife" runat="server" /></td></tr>
        <tr><td>Credit Code</td><td><asp:TextBox ID="txtCreditCode" runat="server" /></td></tr>
        <tr><td>Debit Code</td><td><asp:TextBox ID="txtDebitCode" runat="server" /></td></tr>
    </table>
    </asp:Panel>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <input type="hidden" id="hdnId" runat="server" />
    <input type="hidden" id="hdnCategoryNature" runat="server" />
    <input type="hidden" id="hdnIsClose" runat="server" />
    <input type="hidden" id="hdnasset" runat="server" />
</asp:Content>
