<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="BackupRestore.aspx.cs" Inherits="BR" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnBackup" ControlName="Backup" ApplyRights="true" />
        <rm:RightsProps ControlId="btnRestore" ControlName="Restore" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // The page shows the backup part with ?backup and the restore part with ?restore.
        function Part(p) { var pg = /[?&]pgID=([^&]*)/i.exec(location.search); location.search = '?' + p + '=1' + (pg ? '&pgID=' + pg[1] : ''); return false; }
    </script>
    <a href="#" onclick="return Part('backup');">Backup</a> | <a href="#" onclick="return Part('restore');">Restore</a>
    <asp:Panel ID="pnlBackupMain" runat="server" Visible="false">
        <p>Back up the database to a file.</p>
        <asp:Button ID="btnBackup" runat="server" Text="Backup" OnClick="btnBackup_Click" />
        <asp:Panel ID="pnlBackup" runat="server" Visible="false">
            <asp:HyperLink ID="hplSave" runat="server" Text="Save the backup file" />
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="pnlRestore" runat="server" Visible="false">
        <p>Restore the database from a backup file.</p>
        <asp:FileUpload ID="FileUpload1" runat="server" />
        <asp:Button ID="btnRestore" runat="server" Text="Restore" OnClick="btnRestore_Click" />
    </asp:Panel>
    <asp:Label ID="lblError" runat="server" />
    <asp:Button ID="btnClose" runat="server" Text="Close" />
</asp:Content>
