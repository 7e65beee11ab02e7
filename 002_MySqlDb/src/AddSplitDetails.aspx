<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AddSplitDetails.aspx.cs" Inherits="AddSplitDetails" Title="Split Asset" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnDetailSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <div class="pageTitle">Split Asset</div>
    <table class="dataEntry">
        <tr><td>Split Date</td><td><asp:TextBox ID="txtSplitDate" runat="server" /></td></tr>
        <tr><td>Number of Parts</td><td><asp:TextBox ID="txtCount" runat="server" /></td></tr>
        <tr><td>Remarks</td><td><asp:TextBox ID="txtRemarks" runat="server" /></td></tr>
        <tr><td>Asset Codes</td><td><asp:RadioButton ID="rdoNew" runat="server" GroupName="CodeType" Text="New codes" Checked="true" /> <asp:RadioButton ID="rdoOld" runat="server" GroupName="CodeType" Text="Old code with suffix" /></td></tr>
    </table>
    <asp:Button ID="btnDetailSubmit" runat="server" Text="Submit" OnClick="btnDetailSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <input type="hidden" id="hdnIsClose" runat="server" />
    <script type="text/javascript">
        // After an update (hdnIsClose=1) the window closes and the splits list reloads.
        if (document.getElementById('<%= hdnIsClose.ClientID %>').value == '1') CloseWindow();
    </script>
</asp:Content>
