<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Tree.aspx.cs" Inherits="tree" %>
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
        <rm:RightsManager ID="RightsManager1" runat="server">
            <rm:RightsProps ControlId="btnDelete" ControlName="Delete" ApplyRights="true" />
        </rm:RightsManager>
        <input type="hidden" id="hdnType" runat="server" />
        <input type="hidden" id="hdnVal" runat="server" />
        <input type="hidden" id="hdnText" runat="server" />
        <asp:Label ID="lblTitle" runat="server" CssClass="title" />
        <asp:TreeView ID="TreeView1" runat="server" OnSelectedNodeChanged="TreeView1_SelectedNodeChanged" OnTreeNodeCheckChanged="TreeView1_TreeNodeCheckChanged" />
        <asp:Panel ID="pnlDelete" runat="server">
            <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
        </asp:Panel>
        <script type="text/javascript">
            var v = document.getElementById('hdnVal').value;
            if (v == '99') alert('The selected items could not be deleted.');
            else if (v == '-1') { if (window.opener) window.opener.location.reload(); CloseWindow(); }
            else if (v != '' && window.opener && window.opener.SetTreeValue) { window.opener.SetTreeValue(document.getElementById('hdnType').value, v, document.getElementById('hdnText').value); CloseWindow(); }
        </script>
    </form>
</body>
</html>
