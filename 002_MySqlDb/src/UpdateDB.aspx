<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="UpdateDB.aspx.cs" Inherits="VerifyDB" Title="Verify Database" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <div class="pageTitle">Verify Database</div>
    <asp:Label ID="lblMsg" runat="server" />
    <table class="entry">
        <tr><td><asp:CheckBox ID="chkAdv" runat="server" Text="Advanced" /></td></tr>
        <tr><td><asp:CheckBox ID="chkInd" runat="server" Text="Repair indexes" /></td></tr>
        <tr><td><asp:CheckBox ID="chkBal" runat="server" Text="Recreate balances" /></td></tr>
        <tr><td>
            <asp:Button ID="btnVerify" runat="server" Text="Verify Database" OnClick="btnVerify_Click" />
            <asp:Button ID="btnClose" runat="server" Text="Close" />
        </td></tr>
    </table>
    <asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" Rows="10" Columns="80" />
</asp:Content>
