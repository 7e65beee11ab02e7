<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="ReportWriter.aspx.cs" Inherits="ReportWriter" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
        <rm:RightsProps ControlId="btnUpdateMaster" ControlName="Update Master" ApplyRights="true" />
        <rm:RightsProps ControlId="btnPrint" ControlName="Print" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // The hidden fields hold the page's arrays as the code writes them: [['FieldName:x','FriendlyName:y',...],...].
        function H(id) { return el('ctl00_ContentPlaceHolder1_' + id); }
        function Arr(id) { try { return eval(H(id).value || '[]'); } catch (e) { return []; } }
        function Val(row, key) { for (var i = 0; i < row.length; i++) if (row[i].indexOf(key + ':') == 0) return row[i].substr(key.length + 1); return ''; }
        // ... and are posted back as the code reads them: {[FieldName:x],[FriendlyName:y]},{...}
        function Str(arr) {
            var s = [];
            for (var i = 0; i < arr.length; i++) s.push('{[' + arr[i].join('],[') + ']}');
            return s.join(',');
        }
        // The master report's fields, ticked when they are among the report's columns.
        window.onload = function () {
            var master = Arr('hdnMaster'), details = Arr('hdnDetails'), chosen = {}, html = '';
            for (var i = 0; i < details.length; i++) chosen[Val(details[i], 'FieldName')] = 1;
            for (var i = 0; i < master.length; i++) {
                var f = Val(master[i], 'FieldName');
                if (f != '') html += '<label><input type="checkbox" name="fld" value="' + i + '"' + (chosen[f] ? ' checked' : '') + ' /> ' + Val(master[i], 'FriendlyName') + '</label><br />';
            }
            el('divFields').innerHTML = html;
            // one condition: field, operator and value (the first saved one is shown)
            var cond = Arr('hdnConditions')[0] || [], opts = '<option value=""></option>';
            for (var i = 0; i < master.length; i++) opts += '<option value="' + Val(master[i], 'FieldName') + '">' + Val(master[i], 'FriendlyName') + '</option>';
            el('selCondField').innerHTML = opts;
            el('selCondField').value = Val(cond, 'FieldName'); el('selCondOp').value = Val(cond, 'Condition') || '='; el('txtCondValue').value = Val(cond, 'Value');
            if (H('hdnUpdated').value == '1' && window.opener && !window.opener.closed) window.opener.location.reload();
        };
        function SubmitData() {
            var master = Arr('hdnMaster'), boxes = document.getElementsByName('fld'), cols = [];
            for (var i = 0; i < boxes.length; i++)
                if (boxes[i].checked) {
                    var m = master[boxes[i].value], name = Val(m, 'FriendlyName');
                    cols.push(['FieldName:' + Val(m, 'FieldName'), 'FriendlyName:' + name, 'DisplayName:' + name, 'DisplayString:#' + name + '#', 'FieldWidth:100', 'DataType:' + Val(m, 'DataType')]);
                }
            if (H('txtName').value == '') { alert('Enter the report name.'); return false; }
            if (cols.length == 0) { alert('Select the fields of the report.'); return false; }
            H('hdnDetails').value = Str(cols);
            H('hdnGroup').value = Str(Arr('hdnGroup'));
            H('hdnSort').value = Str(Arr('hdnSort'));
            var f = el('selCondField').value;
            H('hdnConditions').value = f == '' ? '' : Str([['FieldName:' + f, 'Condition:' + el('selCondOp').value, 'Value:' + el('txtCondValue').value]]);
            return true;
        }
        function CloseWin() { return MDI.Close(); }
        // Print: the conditions page of this report, which prints it.
        function OpenPrint() {
            return OpenPopup('ReportWriter_Conditions.aspx?RptMainID=' + H('hdnRptMainID').value + '&MasterID=' + (/[?&]MasterID=([^&]*)/i.exec(location.search) || ['', ''])[1]);
        }
    </script>
    <table class="dataEntry">
        <tr><td>Report Name</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
        <tr><td>Heading</td><td><asp:TextBox ID="txtHeading" runat="server" /></td></tr>
        <tr><td>Summary</td><td><asp:CheckBox ID="chkSummary" runat="server" /></td></tr>
        <tr><td>Footer</td><td><asp:TextBox ID="txtFooterLeft" runat="server" /> <asp:TextBox ID="txtFooterMiddle" runat="server" /> <asp:TextBox ID="txtFooterRight" runat="server" /></td></tr>
        <tr><td>Number Format</td><td><asp:DropDownList ID="ddlNumFormat" runat="server">
            <asp:ListItem Value="">Default</asp:ListItem><asp:ListItem Value="#,##0.00">#,##0.00</asp:ListItem><asp:ListItem Value="0.00">0.00</asp:ListItem><asp:ListItem Value="#,##0">#,##0</asp:ListItem>
        </asp:DropDownList></td></tr>
        <tr><td>Date Format</td><td><asp:DropDownList ID="ddlDateFormat" runat="server">
            <asp:ListItem Value="">Default</asp:ListItem><asp:ListItem Value="dd/MM/yyyy">dd/MM/yyyy</asp:ListItem><asp:ListItem Value="dd-MMM-yyyy">dd-MMM-yyyy</asp:ListItem><asp:ListItem Value="MM/dd/yyyy">MM/dd/yyyy</asp:ListItem>
        </asp:DropDownList></td></tr>
        <tr><td>Amount In</td><td><asp:DropDownList ID="ddlAmountIn" runat="server">
            <asp:ListItem Value="">Units</asp:ListItem><asp:ListItem Value="1000">Thousands</asp:ListItem><asp:ListItem Value="100000">Lakhs</asp:ListItem><asp:ListItem Value="1000000">Millions</asp:ListItem>
        </asp:DropDownList></td></tr>
        <tr><td>Fields</td><td><div id="divFields"></div></td></tr>
        <tr><td>Condition</td><td><select id="selCondField"></select> <select id="selCondOp"><option value="=">equals</option><option value="!=">is not</option><option value="%">contains</option><option value="&lt;">less than</option><option value="&gt;">greater than</option></select> <input type="text" id="txtCondValue" /></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnUpdateMaster" runat="server" Text="Update Master" OnClick="btnUpdateMaster_Click" />
    <asp:Button ID="btnAdv" runat="server" Text="Options" OnClientClick="return OpenPopup('ReportWriter_Options.aspx?FromRPt=1&RptMainID=' + H('hdnRptMainID').value);" />
    <asp:Button ID="btnPrint" runat="server" Text="Print" OnClick="btnPrint_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <input type="hidden" id="hdnMaster" runat="server" />
    <input type="hidden" id="hdnDetails" runat="server" />
    <input type="hidden" id="hdnGroup" runat="server" />
    <input type="hidden" id="hdnSort" runat="server" />
    <input type="hidden" id="hdnConditions" runat="server" />
    <input type="hidden" id="hdnRptMainID" runat="server" />
    <input type="hidden" id="hdnUpdated" runat="server" />
    <input type="hidden" id="hdnUIPage" runat="server" />
    <input type="hidden" id="hdnUdfField" runat="server" />
</asp:Content>
