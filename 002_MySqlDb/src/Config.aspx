<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="Config.aspx.cs" Inherits="Config" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <script type="text/javascript">
        function validate() { alert('The old configuration password is wrong.'); }
        function validate1() { alert('The settings were saved.'); }
    </script>
    <asp:Panel ID="pnlError" runat="server" Visible="false">
        <table class="dataEntry">
            <tr><td>User</td><td><asp:TextBox ID="txtSysUser" runat="server" /></td></tr>
            <tr><td>Password</td><td><asp:TextBox ID="txtSysPwd" runat="server" TextMode="Password" /></td></tr>
        </table>
        <asp:Button ID="btnLog" runat="server" Text="Log in" OnClick="btnLog_Click" />
    </asp:Panel>
    <asp:Panel ID="pnlConfig" runat="server">
        <table class="dataEntry">
            <tr><td>Server</td><td><asp:TextBox ID="txtServer" runat="server" /></td></tr>
            <tr><td>Database type</td><td><asp:DropDownList ID="ddlDatabase" runat="server"><asp:ListItem Text="&lt;Please select&gt;" Value="0" /><asp:ListItem Text="MySQL" Value="mysql" /><asp:ListItem Text="SQL Server" Value="mssql" /></asp:DropDownList></td></tr>
            <tr><td>Database</td><td><asp:DropDownList ID="ddlDatabaseName" runat="server" /></td></tr>
            <tr><td>Database user</td><td><asp:TextBox ID="txtUser" runat="server" /></td></tr>
            <tr><td>Database password</td><td><asp:TextBox ID="txtPwd" runat="server" TextMode="Password" /></td></tr>
            <tr><td>Proxy</td><td><asp:TextBox ID="txtProxy" runat="server" /> Port <asp:TextBox ID="txtPort" runat="server" /></td></tr>
            <tr><td></td><td><asp:CheckBox ID="chkChangeConfigPwd" runat="server" Text="Change the configuration password" /></td></tr>
            <tr><td>Old password</td><td><asp:TextBox ID="txtoldpwd" runat="server" TextMode="Password" /></td></tr>
            <tr><td>New password</td><td><asp:TextBox ID="txtnewpwd" runat="server" TextMode="Password" /></td></tr>
        </table>
        <asp:Button ID="btnSubmit" runat="server" Text="Save" OnClick="btnSubmit_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="Close" />
        <asp:LinkButton ID="LinkButton1" runat="server" Text="Register the licence component" OnClick="LinkButton1_Click" />
    </asp:Panel>
    <input type="hidden" id="hdnClose" runat="server" />
</asp:Content>
