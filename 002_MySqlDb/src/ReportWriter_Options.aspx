<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="ReportWriter_Options.aspx.cs" Inherits="ReportWriter_Options" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // hdnStyle holds ['Style_Item:css',...]; one text box a style, posted back as {[Style_Item:css],[...]}.
        var styles = ['Style_ReportTitle', 'Style_ReportHeader', 'Style_GroupHeader', 'Style_Item', 'Style_Alternating', 'Style_GroupFooter', 'Style_ReportFooter'];
        function H(id) { return el('ctl00_ContentPlaceHolder1_' + id); }
        window.onload = function () {
            var arr = []; try { arr = eval(H('hdnStyle').value || '[]'); } catch (e) { }
            var html = '';
            for (var i = 0; i < styles.length; i++) {
                var v = ''; for (var j = 0; j < arr.length; j++) if (arr[j].indexOf(styles[i] + ':') == 0) v = arr[j].substr(styles[i].length + 1);
                html += styles[i].substr(6) + ' <input type="text" id="' + styles[i] + '" value="' + v.replace(/"/g, '&quot;') + '" /><br />';
            }
            el('divStyles').innerHTML = html;
            if (H('hdnClose').value == '1') CloseWindow();
        };
        function SubmitData() {
            var s = [];
            for (var i = 0; i < styles.length; i++) s.push('[' + styles[i] + ':' + el(styles[i]).value + ']');
            H('hdnStyle').value = '{' + s.join(',') + '}';
            return true;
        }
    </script>
    <table class="dataEntry">
        <tr id="trName" runat="server"><td>Name</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
        <tr><td>Page Size</td><td><asp:DropDownList ID="ddlPageSize" runat="server" /></td></tr>
        <tr><td>Orientation</td><td><asp:RadioButton ID="rdoPortrait" runat="server" GroupName="orient" Text="Portrait" /> <asp:RadioButton ID="rdoLandscape" runat="server" GroupName="orient" Text="Landscape" /></td></tr>
        <tr><td>Margins (top, left, bottom, right)</td><td><asp:TextBox ID="txtTopMargin" runat="server" /> <asp:TextBox ID="txtLeftMargin" runat="server" /> <asp:TextBox ID="txtBottomMargin" runat="server" /> <asp:TextBox ID="txtRightMargin" runat="server" /></td></tr>
        <tr><td>Styles</td><td><div id="divStyles"></div></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkInactive" runat="server" Text="Inactive" /></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <input type="hidden" id="hdnStyle" runat="server" />
    <input type="hidden" id="hdnClose" runat="server" />
</asp:Content>
