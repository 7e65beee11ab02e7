<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AddCompany2.aspx.cs" Inherits="AddCompany2" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <asp:Table ID="tblFields" runat="server" CssClass="dataEntry" />
    <table class="dataEntry"><tr><td>CompanyLogo</td><td><asp:FileUpload ID="fuLogo" runat="server" /></td></tr></table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <input type="hidden" id="hdnIsClose" runat="server" />
</asp:Content>
