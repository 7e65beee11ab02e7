<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="PLReport.aspx.cs" Inherits="FAMS.PLReport" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <asp:UpdatePanel ID="updActionMessage1" runat="server"><ContentTemplate><msg:ActionMessage ID="ActionMessage1" runat="server" /></ContentTemplate></asp:UpdatePanel>
    <script type="text/javascript">
        window.ReportType = 'ProfitLoss';
        function P(id) { return document.getElementById('ctl00_ContentPlaceHolder1_' + id); }
        // To date only with its box checked.
        // The page sits in FAMS/: the common filter and Print.aspx are one folder up.
        function OpenCommonFilter() { return OpenPopup('../AssetFilter.aspx?type=report&reptype=' + window.ReportType); }
        function enable() { P('txtToDt').disabled = !P('chkDt').checked; return true; }
        // The common filter leaves its choice in hdnFilterIds ("ids|text") and calls FilterDone; the code reads "|ids|text",
        // and the report goes to the session.
        function FilterDone() { P('hdnFilterIds').value = '|' + P('hdnFilterIds').value; __doPostBack('ctl00$ContentPlaceHolder1$btnSetSession', ''); }
        (window.Sys && Sys.Application ? function (f) { Sys.Application.add_load(f); } : function (f) { window.onload = f; })(function () { enable(); if (P('hdnClose').value == '1') { P('hdnClose').value = ''; OpenPopup('../Print.aspx'); } });
    </script>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Panel ID="pnlPanelContent" runat="server">
                <asp:Panel ID="Panel1" runat="server">
                    <table class="dataEntry">
                        <tr><td><asp:Label ID="Label21" runat="server" Text="Profit/loss on" /></td><td><asp:CheckBoxList ID="clistTypes" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="SALE" Text="Sale" Selected="True" /><asp:ListItem Value="DISCARD" Text="Discard" /><asp:ListItem Value="VALUATION" Text="Valuation" /></asp:CheckBoxList></td></tr>
                        <tr><td><asp:Label ID="Label1" runat="server" Text="Book" /></td><td><asp:DropDownList ID="ddlBook" runat="server" /></td></tr>
                        <tr><td><asp:Label ID="Label01" runat="server" Text="From" /></td><td><asp:TextBox ID="txtFromDt" runat="server" />
                            <asp:CheckBox ID="chkDt" runat="server" /><asp:Label ID="lblDt" runat="server" Text="To" /> <asp:TextBox ID="txtToDt" runat="server" /></td></tr>
                        <tr><td></td><td><asp:CheckBox ID="chkDetails" runat="server" Text="Show details" />
                            <asp:CheckBox ID="chkDepDetails" runat="server" Text="Depreciation in detail" />
                            <asp:CheckBox ID="chkUseActDepr" runat="server" Text="Use actual depreciation" /></td></tr>
                        <tr><td><asp:Label ID="Label200" runat="server" Text="Amount in" /></td><td><asp:DropDownList ID="ddlAmountIn" runat="server">
                            <asp:ListItem Value="1" Text="Actual" /><asp:ListItem Value="1000" Text="Thousands" /><asp:ListItem Value="100000" Text="Lakhs" /><asp:ListItem Value="10000000" Text="Crores" /></asp:DropDownList></td></tr>
                    </table>
                </asp:Panel>
                <asp:Panel ID="pnlSubmit" runat="server">
                    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
                    <asp:Button ID="btnClose" runat="server" Text="Close" />
                    <asp:Button ID="btnSetSession" runat="server" OnClick="btnSetSession_Click" style="display:none" />
                </asp:Panel>
                <input type="hidden" id="hdnClose" runat="server" />
                <input type="hidden" id="hdnSubFilter" runat="server" />
                <input type="hidden" id="hdnFilterIds" runat="server" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
