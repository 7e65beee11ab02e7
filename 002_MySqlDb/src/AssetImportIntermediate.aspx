<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AssetImportIntermediate.aspx.cs" Inherits="AssetImportIntermediate" Title="Import" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <div class="pageTitle">Import</div>
    <table class="dataEntry">
        <tr><td>File</td><td><asp:FileUpload ID="iupload" runat="server" /></td></tr>
        <tr><td>Format</td><td><asp:DropDownList ID="ddlFileFormat" runat="server"><asp:ListItem Value="CSV" Text="CSV" /><asp:ListItem Value="EXCEL" Text="Excel" /></asp:DropDownList></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkFristRowHeader" runat="server" Text="First row is the header" Checked="true" /></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <script type="text/javascript">
        function Validate() { if (document.getElementById('<%= iupload.ClientID %>').value == '') { alert('Please select a file.'); return false; } return true; }
    </script>
</asp:Content>
