<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="ClosingBalanceIT-Edit.aspx.cs" Inherits="ClosingBalanceIT_Edit" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <script type="text/javascript">
        function n(id) { return parseFloat(document.getElementById('ctl00_ContentPlaceHolder1_' + id).value) || 0; }
        // Closing = block at full rate + block at half rate - all depreciation.
        function GetClosing() {
            document.getElementById('ctl00_ContentPlaceHolder1_txtClosing').value = (n('txtAmountFull') + n('txtAmountHalf') - n('txtDepFull') - n('txtDepHalf') - n('txtAddlFull') - n('txtAddlHalf')).toFixed(2);
            return true;
        }
        // hdnIsClose: 1 saved (the list is reloaded and the window closed), 2 failed.
        window.onload = function () {
            if (document.getElementById('ctl00_ContentPlaceHolder1_hdnIsClose').value == '1') CloseWindow();
        };
    </script>
    <table class="dataEntry">
        <tr><td>Opening</td><td><asp:TextBox ID="txtOpening" runat="server" /></td></tr>
        <tr><td>Addition (180 days or more)</td><td><asp:TextBox ID="txtAddition180" runat="server" /></td><td>Addition (less than 180 days)</td><td><asp:TextBox ID="txtAddition180_" runat="server" /></td></tr>
        <tr><td>Sale (180 days or more)</td><td><asp:TextBox ID="txtSale180" runat="server" /></td><td>Sale (less than 180 days)</td><td><asp:TextBox ID="txtSale180_" runat="server" /></td></tr>
        <tr><td>Block at full rate</td><td><asp:TextBox ID="txtAmountFull" runat="server" /></td><td>Block at half rate</td><td><asp:TextBox ID="txtAmountHalf" runat="server" /></td></tr>
        <tr><td>Dep. full rate</td><td><asp:TextBox ID="txtDepFull" runat="server" /></td><td>Dep. half rate</td><td><asp:TextBox ID="txtDepHalf" runat="server" /></td></tr>
        <tr><td>Addl. full rate</td><td><asp:TextBox ID="txtAddlFull" runat="server" /></td><td>Addl. half rate</td><td><asp:TextBox ID="txtAddlHalf" runat="server" /></td></tr>
        <tr><td>Closing</td><td><asp:TextBox ID="txtClosing" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <input type="hidden" id="hdnIsClose" runat="server" />
</asp:Content>
