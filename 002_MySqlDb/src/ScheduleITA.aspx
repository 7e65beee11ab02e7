<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="Schedule.aspx.cs" Inherits="Schedule" Title="IT Schedule" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // Submit keeps the report in the session; then hdnClose 1 prints it.
        function pageLoad() {   // after each load, the partial postbacks too
            var c = document.getElementById('<%= hdnClose.ClientID %>').value;
            if (c == '1') OpenPrint();
        }
    </script>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Panel ID="pnlPanelContent" runat="server">
                <div class="pageTitle">IT Schedule</div>
                <table class="entry">
                    <tr><td>Financial year</td><td><asp:DropDownList ID="ddlFinancialYear" runat="server"></asp:DropDownList></td></tr>
                    <tr id="trSeperate" runat="server"><td></td><td><asp:CheckBox ID="chkDepSep" runat="server" Text="Depreciation shown separately" AutoPostBack="true" OnCheckedChanged="chkDepSep_CheckedChanged" /></td></tr>
                    <tr id="trExclude" runat="server"><td></td><td><asp:CheckBox ID="chkExcludeZeroDep" runat="server" Text="Exclude assets with no depreciation" /></td></tr>
                    <tr><td>Amount in</td><td><asp:DropDownList ID="ddlAmountIn" runat="server"><asp:ListItem Value="1" Text="Actual" /><asp:ListItem Value="1000" Text="Thousands" /><asp:ListItem Value="100000" Text="Lakhs" /><asp:ListItem Value="10000000" Text="Crores" /></asp:DropDownList></td></tr>
                    <tr><td>Report</td><td><asp:DropDownList ID="ddlReports" runat="server"></asp:DropDownList></td></tr>
                </table>
                <asp:Panel ID="pnlSubmit" runat="server">
                    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
                    <asp:Button ID="btnClose" runat="server" Text="Close" />
                </asp:Panel>
                <input type="hidden" id="hdnClose" runat="server" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
