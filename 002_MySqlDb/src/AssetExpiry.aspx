<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AssetExpiry.aspx.cs" Inherits="AssetExpiry" Title="Asset Expiry" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // Submit opens the common filter for ReportType; its choice comes back in hdnFilterIds, the page keeps
        // the report in the session (btnSetSession), then hdnClose 1 prints it.
        // The radio chosen says which of the two boxes the expiry is read from.
        function Enable() {
            var d = document.getElementById('<%= rdoDate.ClientID %>').checked;
            document.getElementById('<%= txtDate.ClientID %>').disabled = !d;
            document.getElementById('<%= txtDays.ClientID %>').disabled = d;
            return true;
        }
        var ReportType = 'Expiry';
        function FilterDone() { document.getElementById('<%= btnSetSession.ClientID %>').click(); }
        function pageLoad() {   // after each load, the partial postbacks too
            var c = document.getElementById('<%= hdnClose.ClientID %>').value;
            if (c == '1') OpenPrint();
        }
    </script>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Panel ID="pnlPanelContent" runat="server">
                <div class="pageTitle">Asset Expiry</div>
                <table class="entry">
                    <tr><td><asp:RadioButton ID="rdoDate" runat="server" GroupName="exp" Text="Expiring after" Checked="true" /></td><td><asp:TextBox ID="txtDate" runat="server" /></td></tr>
                    <tr><td><asp:RadioButton ID="rdoDays" runat="server" GroupName="exp" Text="Expiring within (days)" /></td><td><asp:TextBox ID="txtDays" runat="server" /></td></tr>
                    <tr><td>Amount in</td><td><asp:DropDownList ID="ddlAmountIn" runat="server"><asp:ListItem Value="1" Text="Actual" /><asp:ListItem Value="1000" Text="Thousands" /><asp:ListItem Value="100000" Text="Lakhs" /><asp:ListItem Value="10000000" Text="Crores" /></asp:DropDownList></td></tr>
                    <tr><td>Report</td><td><asp:DropDownList ID="ddlReportType" runat="server"></asp:DropDownList></td></tr>
                </table>
                <asp:Panel ID="pnlSubmit" runat="server">
                    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
                    <asp:Button ID="btnClose" runat="server" Text="Close" />
                </asp:Panel>
                <input type="hidden" id="hdnClose" runat="server" />
                <input type="hidden" id="hdnSubFilter" runat="server" />
                <input type="hidden" id="hdnFilterIds" runat="server" />
                <input type="hidden" id="hdnType" runat="server" />
                <asp:Button ID="btnSetSession" runat="server" OnClick="btnSetSession_Click" style="display:none" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
