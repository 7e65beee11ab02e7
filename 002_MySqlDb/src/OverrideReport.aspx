<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="OverrideReport.aspx.cs" Inherits="OverrideReport" Title="Overridden Rates" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // Submit opens the common filter for ReportType; its choice comes back in hdnFilterIds, the page keeps
        // the report in the session (btnSetSession), then hdnClose 1 prints it.
        var ReportType = 'Override';
        function FilterDone() { document.getElementById('<%= btnSetSession.ClientID %>').click(); }
        function pageLoad() {   // after each load, the partial postbacks too
            var c = document.getElementById('<%= hdnClose.ClientID %>').value;
            if (c == '1') OpenPrint();
        }
    </script>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Panel ID="pnlPanelContent" runat="server">
                <div class="pageTitle">Overridden Rates</div>
                <table class="entry">
                    <tr id="trBook" runat="server"><td><asp:Label ID="Label1" runat="server" Text="Book" /></td><td><asp:DropDownList ID="ddlBook" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBook_SelectedIndexChanged"></asp:DropDownList></td></tr>
                    <tr><td><asp:Label ID="Label3" runat="server" Text="Period" /></td><td id="tdFrom" runat="server"><asp:DropDownList ID="ddlFrom" runat="server"></asp:DropDownList></td></tr>
                </table>
                <asp:Panel ID="Panel1" runat="server" />
                <asp:Panel ID="pnlSubmit" runat="server">
                    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
                    <asp:Button ID="btnClose" runat="server" Text="Close" />
                </asp:Panel>
                <input type="hidden" id="hdnClose" runat="server" />
                <input type="hidden" id="hdnSubFilter" runat="server" />
                <input type="hidden" id="hdnFilterIds" runat="server" />
                <asp:Button ID="btnSetSession" runat="server" OnClick="btnSetSession_Click" style="display:none" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
