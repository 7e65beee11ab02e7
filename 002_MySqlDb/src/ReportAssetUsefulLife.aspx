<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="ReportAssetUsefulLife.aspx.cs" Inherits="ReportAssetUsefulLife" Title="Useful Life" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div class="pageTitle">Useful Life</div>
    <table class="entry">
        <tr><td>As on</td><td><telerik:RadDatePicker ID="txtdate" runat="server" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkExpiredAsset" runat="server" Text="Show assets whose life has expired" /></td></tr>
        <tr><td></td><td><asp:Button ID="btnsubmit" runat="server" Text="Show" OnClick="btnsubmit_Click" /></td></tr>
    </table>
    <div id="divGriddata" runat="server" visible="false">
        <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="true" OnNeedDataSource="dgData_NeedDataSource" />
    </div>
</asp:Content>
