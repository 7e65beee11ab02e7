<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Attachments_Show.aspx.cs" Inherits="Attachments_Show" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>AssetExpert - Attachment</title>
    <link href="css/site.css" rel="stylesheet" type="text/css" />
    <script src="js/common.js" type="text/javascript"></script>
</head>
<body class="content">
    <form id="form1" runat="server">
        <input type="hidden" id="hdnFile" runat="server" />
        <script type="text/javascript">
            // hdnFile names the document or image the page wrote under temp/: it is opened in this window.
            var f = document.getElementById('hdnFile').value;
            if (f != '') window.open('temp/' + f, '_self');
        </script>
    </form>
</body>
</html>
