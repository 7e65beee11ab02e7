<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="MasterInwardType_View.aspx.cs" Inherits="ViewInwardTypes" Title="Inward Type" %>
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
    <asp:Panel ID="pnlDataEntry" runat="server">
    <table class="dataEntry">
        <tr><td>Code</td><td><asp:TextBox ID="txtInwardTypePid" runat="server" /></td></tr>
        <tr><td>Inward Type</td><td><asp:TextBox ID="txtInwardTypeName" runat="server" /></td></tr>
    </table>
    </asp:Panel>
    <asp:Panel ID="Panel2" runat="server">
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    </asp:Panel>
    <input type="hidden" id="hdnIsClose" runat="server" />
</asp:Content>
