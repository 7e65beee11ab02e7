<%@ Page Language="C#" AutoEventWireup="false" CodeBehind="DownLoad.aspx.cs" Inherits="DownLoad" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>AssetExpert - Download</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Button ID="Button1" runat="server" Text="Download" />
        <script type="text/javascript">
            // Sends the file (or session table) the query names once the whole form (its validation fields last) has loaded.
            window.onload = function () { document.getElementById('Button1').click(); };
        </script>
    </form>
</body>
</html>
