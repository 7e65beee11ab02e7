<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="ViewPL.aspx.cs" Inherits="ViewPL" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <script type="text/javascript">
        // After Print the page reports through hdnPrint: 1 the report is in the session, Print.aspx shows it.
        window.onload = function () {
            var p = document.getElementById('ctl00_ContentPlaceHolder1_hdnPrint');
            if (p.value == '1') { p.value = '0'; OpenPrint(); }
        };
    </script>
    Book <asp:DropDownList ID="ddlBook" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBook_SelectedIndexChanged" />
    <asp:DataGrid ID="dgIntermediate" runat="server" AutoGenerateColumns="false" AllowSorting="true">
        <Columns>
            <asp:BoundColumn DataField="assetcode" HeaderText="Asset Code" SortExpression="assetcode" />
            <asp:BoundColumn DataField="assetdetaildescription" HeaderText="Description" SortExpression="assetdetaildescription" />
            <asp:BoundColumn DataField="actopn" HeaderText="Opening" SortExpression="actopn" />
            <asp:BoundColumn DataField="totaldep" HeaderText="Depreciation" SortExpression="totaldep" />
            <asp:BoundColumn DataField="actualval" HeaderText="Value" SortExpression="actualval" />
            <asp:BoundColumn DataField="assetsalevalue" HeaderText="Sale Value" SortExpression="assetsalevalue" />
            <asp:BoundColumn DataField="pl" HeaderText="Profit/Loss" SortExpression="pl" />
        </Columns>
    </asp:DataGrid>
    <sg:GridExtender ID="GridExtender1" runat="server" OnSortColumn="GridExtender1_SortColumn" OnPageIndexChanged="GridExtender1_PageIndexChanged">
        <sg:GridProps GridId="dgIntermediate" EnableExtender="true" />
    </sg:GridExtender>
    <asp:Button ID="btnPrint" runat="server" Text="Print" OnClick="btnPrint_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Close" />
    <input type="hidden" id="hdnPrint" runat="server" />
</asp:Content>
