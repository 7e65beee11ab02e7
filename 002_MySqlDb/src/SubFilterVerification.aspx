<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="SubFilterVerification.aspx.cs" Inherits="SubFilterVerification" Title="Filter Verifications" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <div class="pageTitle">Filter Verifications</div>
    <table class="dataEntry">
        <tr><td>From</td><td><asp:TextBox ID="txtFromDt" runat="server" /></td></tr>
        <tr><td><asp:CheckBox ID="chkDt" runat="server" Text="To" /></td><td><asp:TextBox ID="txtToDt" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <script type="text/javascript">
        // The range box enables the to-date; dates are dd-mm-yyyy.
        function enable() { document.getElementById('<%= txtToDt.ClientID %>').disabled = !document.getElementById('<%= chkDt.ClientID %>').checked; return true; }
        function CheckDate() { return checkForm('aspnetForm', '<%= txtFromDt.ClientID %>:From:date(dmy):0', '<%= txtToDt.ClientID %>:To:date(dmy):0'); }
        <%-- After the filter is kept in Session["Reports"], the list that opened it reloads with hdnSubFilter=1. --%>
        <% if (IsPostBack) { %>
        var w = window.frameElement && window.frameElement.parentNode.from;
        if (w && w.SubFilterDone) w.SubFilterDone();
        MDI.Close();
        <% } %>
    </script>
</asp:Content>
