<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AccessControlReports.aspx.cs" Inherits="AccessControlReports" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Print" ApplyRights="true" />
    </rm:RightsManager>
    <table class="dataEntry">
        <tr><td>Roles</td><td><telerik:RadListBox ID="radLstRole" runat="server" CheckBoxes="true" /></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Print" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Close" />
    <input type="hidden" id="hdnIsClose" runat="server" />
</asp:Content>
