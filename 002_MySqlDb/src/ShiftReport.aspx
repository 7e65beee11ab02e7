<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="ShiftReport.aspx.cs" Inherits="ShiftReport" Title="Shift Report" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // The common filter gives hdnFilterIds; the page keeps the report in the session, then prints it.
        var ReportType = 'Shift';
        function FilterDone() { document.getElementById('<%= btnSetSession.ClientID %>').click(); }
        function pageLoad() { if (document.getElementById('<%= hdnClose.ClientID %>').value == '1') OpenPrint(); }   // after each load, the partial postbacks too
    </script>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Panel ID="pnlPanelContent" runat="server">
                <div class="pageTitle">Shift Report</div>
                <asp:Panel ID="pnlVerification" runat="server">
                    <table class="entry">
                        <tr><td><asp:Label ID="lblDt" runat="server" Text="From date" /></td><td><asp:TextBox ID="txtFromDt" runat="server" /></td></tr>
                        <tr><td><asp:Label ID="lblDt1" runat="server" Text="To date" /></td><td><asp:TextBox ID="txtToDt" runat="server" /></td></tr>
                        <tr><td><asp:Label ID="lblReportType" runat="server" Text="Report" /></td><td><asp:DropDownList ID="ddlReportType" runat="server" /></td></tr>
                    </table>
                </asp:Panel>
                <asp:Panel ID="pnlSubmit" runat="server">
                    <asp:Button ID="btnSubmit" runat="server" Text="Submit" />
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
