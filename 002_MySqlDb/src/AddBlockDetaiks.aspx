<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AddBlockDetaiks.aspx.cs" Inherits="AddBlockDetaiks" Title="Block Rate" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnDetailSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // After a save hdnIsClose is 1: the list is refreshed and the window closed.
        window.onload = function () { if (el('<%= hdnIsClose.ClientID %>').value == '1') CloseWindow(); else enableRow(el('<%= ddlPeriod.ClientID %>')); };
        // The opening WDV is typed only for the book's opening period (its option carries opening="1").
        function enableRow(ddl) {
            var o = ddl.options[ddl.selectedIndex];
            el('<%= txtOpWdv.ClientID %>').disabled = !(o && o.getAttribute('opening') == '1');
            return true;
        }
    </script>
    <asp:Panel ID="pnlDetailDataEntry" runat="server">
    <table class="dataEntry">
        <tr><td>Block</td><td><asp:Label ID="lblBlock" runat="server" /></td></tr>
        <tr><td>Period</td><td><asp:DropDownList ID="ddlPeriod" runat="server" /></td></tr>
        <tr><td>Depreciation Method</td><td><asp:DropDownList ID="ddlDepMthod" runat="server" /></td></tr>
        <tr><td>Depreciation Rate</td><td><asp:TextBox ID="txtDepRate" runat="server" /></td></tr>
        <tr><td>Additional Depreciation Rate</td><td><asp:TextBox ID="txtAddDepRate" runat="server" /> <asp:CheckBox ID="chkAcqtYear" runat="server" Text="In the year of acquisition only" /></td></tr>
        <tr><td>Opening WDV</td><td><asp:TextBox ID="txtOpWdv" runat="server" /></td></tr>
    </table>
    </asp:Panel>
    <asp:Panel ID="pnlDetailSubmit" runat="server">
    <asp:Button ID="btnDetailSubmit" runat="server" Text="Submit" OnClick="btnDetailSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    </asp:Panel>
    <input type="hidden" id="hdnIsClose" runat="server" />
</asp:Content>
