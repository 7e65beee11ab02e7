<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="Comman_Documents_Add.aspx.cs" Inherits="AttachmentsComman_Documents_Add" Title="Document" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <div class="pageTitle">Document</div>
    <table class="dataEntry">
        <tr><td>Document Name</td><td><asp:TextBox ID="txtDocumentName" runat="server" /></td></tr>
        <tr><td>File</td><td><asp:FileUpload ID="iupload" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <input type="hidden" id="hdnSuccess" runat="server" />
    <script type="text/javascript">
        function Validate() {
            if (document.getElementById('<%= txtDocumentName.ClientID %>').value.replace(/\s/g, '') == '') { alert('Please enter the document name.'); return false; }
            return true;
        }
        // hdnSuccess is 1 after the document is stored: the attachment's page is refreshed and this window closed.
        window.onload = function () {
            if (document.getElementById('<%= hdnSuccess.ClientID %>').value == '1') {
                if (window.opener && !window.opener.closed) window.opener.location.reload();
                CloseWindow();
            }
        };
    </script>
</asp:Content>
