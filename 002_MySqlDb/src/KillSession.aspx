<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="KillSession.aspx.cs" Inherits="KillSession" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>AssetExpert</title>
    <link href="css/site.css" rel="stylesheet" type="text/css" />
    <script src="js/common.js" type="text/javascript"></script>
</head>
<body>
    <form id="form1" runat="server">

    </form>
</body>
</html>
