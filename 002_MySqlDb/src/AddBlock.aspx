<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AddBlock.aspx.cs" Inherits="AddBlock" Title="Block" %>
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
        // A new head block (MasterHeadBlockAdd.aspx); Reload then refills the list.
        function openhead() { return MDI.Open('17', 'MasterHeadBlockAdd.aspx?type=A'); }
    </script>
    <table class="dataEntry">
        <tr><td>Block Name</td><td><asp:TextBox ID="txtBlockName" runat="server" /></td></tr>
        <tr><td>Block Code</td><td><asp:TextBox ID="txtBlockCode" runat="server" /></td></tr>
        <tr><td>Head Block</td><td><asp:DropDownList ID="ddlHeadBlockName" runat="server" /> <asp:Button ID="btnOhb" runat="server" Text="New" /> <asp:Button ID="btnReload" runat="server" Text="Reload" OnClick="btnReload_Click" /></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <input type="hidden" id="hdnIsClose" runat="server" />
    <input type="hidden" id="hdnBlockId" runat="server" />
    <input type="hidden" id="hdnasset" runat="server" />
</asp:Content>
