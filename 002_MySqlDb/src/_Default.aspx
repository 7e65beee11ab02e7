<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_Default.aspx.cs" Inherits="_Default" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>AssetExpert</title>
    <link href="css/site.css" rel="stylesheet" type="text/css" />
    <script src="js/common.js" type="text/javascript"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <uc:Global ID="Global1" runat="server" />
        <msg:ActionMessage ID="ActionMessage1" runat="server" />
        <script type="text/javascript">window.location.replace('Index.aspx');</script>
    </form>
</body>
</html>
