<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="ShowImages.aspx.cs" Inherits="ShowImages" Title="Images" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <div class="pageTitle">Images</div>
    <table class="dataEntry">
        <tr><td>Image 1</td><td><mm:ImageControl ID="diImage1" runat="server" Width="120" /></td>
            <td><asp:Button ID="btnModify1" runat="server" Text="Add" /> <asp:Button ID="btnDelete1" runat="server" Text="Delete" OnClick="btnDelete1_Click" /></td></tr>
        <tr><td>Image 2</td><td><mm:ImageControl ID="diImage2" runat="server" Width="120" /></td>
            <td><asp:Button ID="btnModify2" runat="server" Text="Add" /> <asp:Button ID="btnDelete2" runat="server" Text="Delete" OnClick="btnDelete2_Click" /></td></tr>
        <tr><td>Image 3</td><td><mm:ImageControl ID="diImage3" runat="server" Width="120" /></td>
            <td><asp:Button ID="btnModify3" runat="server" Text="Add" /> <asp:Button ID="btnDelete3" runat="server" Text="Delete" OnClick="btnDelete3_Click" /></td></tr>
        <tr><td>Image 4</td><td><mm:ImageControl ID="diImage4" runat="server" Width="120" /></td>
            <td><asp:Button ID="btnModify4" runat="server" Text="Add" /> <asp:Button ID="btnDelete4" runat="server" Text="Delete" OnClick="btnDelete4_Click" /></td></tr>
        <tr><td>Image 5</td><td><mm:ImageControl ID="diImage5" runat="server" Width="120" /></td>
            <td><asp:Button ID="btnModify5" runat="server" Text="Add" /> <asp:Button ID="btnDelete5" runat="server" Text="Delete" OnClick="btnDelete5_Click" /></td></tr>
    </table>
    <asp:Panel ID="pImage" runat="server" style="display:none">
        <asp:FileUpload ID="fiUpload" runat="server" />
        <asp:Button ID="btnSubmit" runat="server" Text="Upload" OnClick="btnSubmit_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    </asp:Panel>
    <asp:Button ID="btnClose" runat="server" Text="Close" />
    <input type="hidden" id="hdnId" runat="server" />
    <script type="text/javascript">
        // Add/Modify shows the upload panel for that image (Image1..Image5, kept in hdnId for the upload).
        function display(field) {
            document.getElementById('<%= hdnId.ClientID %>').value = field;
            document.getElementById('<%= pImage.ClientID %>').style.display = 'block';
            return false;
        }
        // Double-clicking an image opens it on its own (image i+1 of the asset).
        function ShowAttachment(i, adid) {
            return MDI.Open('', 'Attachments_Show.aspx?type=Image&SlideShow=1&field=image' + (parseInt(i, 10) + 1) + '&pid=' + adid);
        }
    </script>
</asp:Content>
