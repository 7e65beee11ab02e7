<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AddHeadCategory.aspx.cs" Inherits="AddHeadCategory" Title="Head Category" %>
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
        <tr><td>Head Category Name</td><td><asp:TextBox ID="txtHeadBlock" runat="server" /></td></tr>
    </table>
    </asp:Panel>
    <asp:Panel ID="pnlSubmit" runat="server">
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    </asp:Panel>
    <input type="hidden" id="hdnIsClose" runat="server" />
</asp:Content>
