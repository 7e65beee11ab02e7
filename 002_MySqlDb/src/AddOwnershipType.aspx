<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AddOwnershipType.aspx.cs" Inherits="AddOwnershipType" Title="Ownership Type" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Update" ApplyRights="true" />
    </rm:RightsManager>
    <div class="pageTitle">Ownership Type</div>
    <table class="entry">
        <tr><td>Code</td><td><asp:TextBox ID="txtCode" runat="server" ReadOnly="true" /></td></tr>
        <tr><td>Ownership Type</td><td><asp:TextBox ID="txtName" runat="server" ReadOnly="true" /></td></tr>
        <tr><td></td><td>
            <asp:Button ID="btnSubmit" runat="server" Text="Update" OnClick="btnSubmit_Click" />
            <asp:Button ID="btnCancel" runat="server" Text="Close" />
        </td></tr>
    </table>
</asp:Content>
