<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="FAMS_deploy.cs" Inherits="SubFilterSales" Title="Sale filter" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div class="pageTitle">Sale filter</div>
    <table class="dataEntry">
            <tr><td>Party</td><td><asp:DropDownList ID="ddlParty" runat="server" /></td></tr>
            <tr><td>Sale date from</td><td><asp:TextBox ID="txtFromDt" runat="server" /> <asp:CheckBox ID="chkDt" runat="server" Text="to" /> <asp:TextBox ID="txtToDt" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <input type="hidden" id="hdnClose" runat="server" />
    <input type="hidden" id="hdnCriteria" runat="server" />
    <script type="text/javascript">
        // A checked box takes the range (from and to); otherwise the from date alone is used.
        function enable() { return true; }
        function enableAmc() { return true; }
        function enableI() { return true; }
        function CheckDate() { return true; }
        <% if (IsPostBack) { %>
        // The criteria are in Session["Reports"]: the list that opened this filter (as a popup or an MDI
        // window) binds from them, and the filter closes.
        var caller = window.opener || (window.frameElement && window.frameElement.parentNode.from);
        if (caller && !caller.closed) { if (caller.FilterDone) caller.FilterDone(); else if (caller.SubFilterDone) caller.SubFilterDone(); }
        if (window.frameElement && window.parent.MDI) { var w = window.frameElement.parentNode; w.parentNode.removeChild(w); } else window.close();
        <% } %>
    </script>
</asp:Content>
