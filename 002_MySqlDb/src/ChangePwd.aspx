<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="ChangePwd.aspx.cs" Inherits="ChangePwd" Title="Change Password" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <input type="hidden" id="hdnSuccess" runat="server" />
    <div class="pageTitle">Change Password</div>
    <table class="entry">
        <tr><td>Old password</td><td><asp:TextBox ID="txtOld" runat="server" TextMode="Password" /></td></tr>
        <tr><td>New password</td><td><asp:TextBox ID="txtNew" runat="server" TextMode="Password" /></td></tr>
        <tr><td>Confirm password</td><td><asp:TextBox ID="txtConfirm" runat="server" TextMode="Password" /></td></tr>
        <tr><td></td><td>
            <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click"
                OnClientClick="return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtOld:Old password::1','ctl00_ContentPlaceHolder1_txtNew:New password::1','ctl00_ContentPlaceHolder1_txtConfirm:Confirm password:comp(ctl00_ContentPlaceHolder1_txtNew):1');" />
            <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
        </td></tr>
    </table>
    <script type="text/javascript">
        var s = document.getElementById('<%= hdnSuccess.ClientID %>').value;
        if (s == '1') window.setTimeout(CloseWindow, 2000);
    </script>
</asp:Content>
