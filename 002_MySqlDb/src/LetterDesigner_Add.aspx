<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="LetterDesigner_Add.aspx.cs" Inherits="LetterDesigner_Add" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // The merge fields (AssetDetails, AssetUser: written by the page from LetterConstants) go into
        // the letter as "< field >" at the cursor.
        function InsertData() {
            var f = document.getElementById('selField').value, ed = document.getElementById('ctl00_ContentPlaceHolder1_edDesign');
            if (f == '') return false;
            var t = '< ' + f + ' >', s = ed.selectionStart || 0;
            ed.value = ed.value.substring(0, s) + t + ed.value.substring(ed.selectionEnd || s);
            return false;
        }
        window.onload = function () {
            var sel = document.getElementById('selField'), lists = [window.AssetDetails || [], window.AssetUser || []];
            for (var l = 0; l < lists.length; l++)
                for (var i = 0; i < lists[l].length; i++) sel.options[sel.options.length] = new Option(lists[l][i], lists[l][i]);
            if (document.getElementById('ctl00_ContentPlaceHolder1_hdnIsClose').value == '1') {
                if (window.opener && !window.opener.closed) window.opener.location.reload();
                CloseWindow();
            }
        };
    </script>
    <table class="dataEntry">
        <tr><td>Letter Code</td><td><asp:TextBox ID="txtLetterCode" runat="server" /></td></tr>
        <tr><td>Letter Name</td><td><asp:TextBox ID="txtLetterName" runat="server" /></td></tr>
        <tr><td>Subject</td><td><asp:TextBox ID="txtLetterSubject" runat="server" /></td></tr>
        <tr><td>Letter Type</td><td><telerik:RadComboBox ID="ddlLetterType" runat="server" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkIssuedOnce" runat="server" Text="Issued once" /> <asp:CheckBox ID="chkActive" runat="server" Text="Active" /></td></tr>
        <tr><td>Field</td><td><select id="selField"><option value=""></option></select> <asp:Button ID="btnInsert" runat="server" Text="Insert" /></td></tr>
        <tr><td>Letter</td><td><telerik:RadEditor ID="edDesign" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <input type="hidden" id="hdnIsClose" runat="server" />
</asp:Content>
