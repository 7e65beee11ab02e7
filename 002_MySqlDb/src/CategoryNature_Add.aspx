<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="CategoryNature_Add.aspx.cs" Inherits="CategoryNature_Add" Title="Category Nature" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // After a save hdnIsClose is 1: the list is refreshed and the window closed.
        window.onload = function () { if (el('<%= hdnIsClose.ClientID %>').value == '1') CloseWindow(); };
    </script>
    <table class="dataEntry">
        <tr><td>Nature</td><td><asp:TextBox ID="txtNature" runat="server" /></td></tr>
        <tr><td>Sub Nature</td><td><asp:TextBox ID="txtSubNature" runat="server" /></td></tr>
        <tr><td>Useful Life (years)</td><td><asp:TextBox ID="txtUsefullife" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <input type="hidden" id="hdnIsClose" runat="server" />
</asp:Content>
