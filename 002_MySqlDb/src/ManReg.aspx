<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ManReg.aspx.cs" Inherits="ManReg" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>AssetExpert - Registration</title>
    <link href="css/site.css" rel="stylesheet" type="text/css" />
    <script src="js/common.js" type="text/javascript"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <uc:Global ID="Global1" runat="server" />
        <msg:ActionMessage ID="ActionMessage1" runat="server" />
        <input type="hidden" id="hdnClose" runat="server" />
        <table>
            <tr><td>Machine code</td><td><asp:TextBox ID="txtMachineCode" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>Unlock code</td><td><asp:TextBox ID="txtEvnolixCode" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnOk" runat="server" Text="OK" OnClick="btnOk_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" /></td></tr>
        </table>
        <script type="text/javascript">
            var c = document.getElementById('hdnClose').value;
            if (c.indexOf('Error:') == 0) alert(c.substring(6));
            else if (c == '1') { if (window.opener) window.opener.location.reload(); CloseWindow(); }
        </script>
    </form>
</body>
</html>
