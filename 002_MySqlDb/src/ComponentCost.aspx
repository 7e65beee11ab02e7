<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="ComponentCost.aspx.cs" Inherits="ComponentCost" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <script type="text/javascript">
        // Cost in a foreign currency times the exchange rate gives the value; Submit puts the value in the opener's cost box.
        function F(id) { return document.getElementById('ctl00_ContentPlaceHolder1_' + id); }
        function ChangeCost(t) { var c = parseFloat(F('txtCost').value), x = parseFloat(F('txtEx').value); if (!isNaN(c) && !isNaN(x)) F('txtVal').value = (c * x).toFixed(2); }
        function SetRate(type) {
            ChangeCost(); var o = window.opener, box = o && !o.closed && o.document.getElementById('ctl00_ContentPlaceHolder1_txtAstCost');
            if (box) box.value = F('txtVal').value;
            return CloseWindow();
        }
    </script>
    <asp:Panel ID="pnlFilter" runat="server">
    <table class="dataEntry">
        <tr><td><asp:Label ID="Label1" runat="server" Text="Cost" /></td><td><asp:TextBox ID="txtCost" runat="server" onkeyup="ChangeCost(this)" /></td></tr>
        <tr><td><asp:Label ID="Label2" runat="server" Text="Exchange rate" /></td><td><asp:TextBox ID="txtEx" runat="server" onkeyup="ChangeCost(this)" /></td></tr>
        <tr><td><asp:Label ID="lblCurr" runat="server" /></td><td><asp:TextBox ID="txtVal" runat="server" /></td></tr>
    </table>
    </asp:Panel>
    <asp:Panel ID="pnlButton" runat="server">
        <asp:Button ID="btnSubmit" runat="server" Text="Submit" />
        <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    </asp:Panel>
    <input type="hidden" id="hdnClose" runat="server" />
    <input type="hidden" id="hdnCriteria" runat="server" />
</asp:Content>
