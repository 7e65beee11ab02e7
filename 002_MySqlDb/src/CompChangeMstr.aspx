<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="CompChangeMstr.aspx.cs" Inherits="CompChangeMstr" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <asp:Panel ID="pnlPanelContent" runat="server">
    <asp:Panel ID="pnlFinalAsset" runat="server">
    <table class="dataEntry">
        <tr><td><asp:Label ID="Label7" runat="server" Text="Modification Date" /></td><td><asp:TextBox ID="txtDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label1" runat="server" Text="Asset Type" /></td><td><asp:DropDownList ID="ddlDAssetType" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label2" runat="server" Text="Inward Type" /></td><td><asp:DropDownList ID="ddlDInwardType" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label3" runat="server" Text="Ownership Type" /></td><td><asp:DropDownList ID="ddlDOwnershipType" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label4" runat="server" Text="Sub Category" /></td><td><asp:DropDownList ID="ddlSub" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label5" runat="server" Text="Asset User" /></td><td><asp:DropDownList ID="ddlOUser" runat="server" /></td></tr>
    </table>
    </asp:Panel>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmitAsset_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    </asp:Panel>
</asp:Content>
