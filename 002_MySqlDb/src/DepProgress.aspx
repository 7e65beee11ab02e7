<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DepProgress.aspx.cs" Inherits="DepProgress" EnableSessionState="False" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Depreciation progress</title>
    <link href="css/site.css" rel="stylesheet" type="text/css" />
    <script src="js/common.js" type="text/javascript"></script>
    <script type="text/javascript">
        // Polls: the page reloads itself each second until the run is done (hdnClose reaches 100). The status is
        // application state, so the page takes no session and is not held up by the run's request.
        window.onload = function () {
            if (document.getElementById('hdnClose').value != '100') setTimeout(function () { location.reload(); }, 1000);
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblStatus" runat="server" /><br />
        <asp:Label ID="lblPerc" runat="server" />
        <asp:Button ID="btnCancel" runat="server" Text="Close" />
        <input type="hidden" id="hdnClose" runat="server" />
    </form>
</body>
</html>
