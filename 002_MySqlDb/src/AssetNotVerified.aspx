<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AssetNotVerified.aspx.cs" Inherits="AssetNotVerified" Title="Assets Not Verified" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <asp:UpdatePanel ID="updActionMessage1" runat="server"><ContentTemplate><msg:ActionMessage ID="ActionMessage1" runat="server" /></ContentTemplate></asp:UpdatePanel>
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <div class="pageTitle">Assets Not Verified</div>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <asp:Panel ID="pnlPanelContent" runat="server">
        <asp:Panel ID="pnlVerification" runat="server">
            Not verified in the last <asp:TextBox ID="txtValue" runat="server" /> <asp:DropDownList ID="ddlUnit" runat="server" />
        </asp:Panel>
        <asp:Panel ID="pnlSubmit" runat="server">
            <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
            <asp:Button ID="btnClose" runat="server" Text="Close" />
        </asp:Panel>
    </asp:Panel>
    <asp:Button ID="btnSetSession" runat="server" Text="Print" OnClick="btnSetSession_Click" style="display:none" />
    <input type="hidden" id="hdnClose" runat="server" />
    <input type="hidden" id="hdnSubFilter" runat="server" />
    <input type="hidden" id="hdnFilterIds" runat="server" />
    </ContentTemplate></asp:UpdatePanel>
    <script type="text/javascript">
        function PgID() { var pg = /[?&]pgID=([^&]*)/i.exec(location.search); return pg ? pg[1] : ''; }
        // Submit opens the common filter for this report; it gives back "report|filters|book|amount|words", the
        // page keeps it in Session["Reports"] (btnSetSession) and hdnClose=1 opens Print.aspx.
        function OpenCommonFilter() { return MDI.Open(PgID(), 'AssetFilter.aspx?type=report&reptype=AssetNotVerified'); }
        function SetFilter(ids) { document.getElementById('<%= hdnFilterIds.ClientID %>').value = ids; document.getElementById('<%= btnSetSession.ClientID %>').click(); }
        window.onload = function () { if (document.getElementById('<%= hdnClose.ClientID %>').value == '1') window.open('Print.aspx', '_blank'); };
    </script>
</asp:Content>
