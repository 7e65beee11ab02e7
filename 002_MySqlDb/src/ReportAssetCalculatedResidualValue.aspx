<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="ReportAssetCalculatedResidualValue.aspx.cs" Inherits="ReportAssetCalculatedResidualValue" Title="Residual Values" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div class="pageTitle">Residual Values</div>
    <table class="entry">
        <tr><td>Book</td><td><asp:DropDownList ID="ddlBook" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBook_SelectedIndexChanged" /></td></tr>
        <tr><td>Period</td><td><asp:DropDownList ID="ddlPeriod" runat="server" /></td></tr>
        <tr><td></td><td><asp:Button ID="btnsubmit" runat="server" Text="Show" OnClick="btnsubmit_Click" /></td></tr>
    </table>
    <div id="divGriddata" runat="server" visible="false">
        <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="true" OnNeedDataSource="dgData_NeedDataSource" />
    </div>
</asp:Content>
