<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AddCostCenter.aspx.cs" Inherits="AddCostCenter" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // After a save the page reports through hdnSuccess: 1 saved (the list is refreshed and the window closed).
        window.onload = function () {
            if (document.getElementById('ctl00_ContentPlaceHolder1_hdnSuccess').value == '1') {
                if (window.opener && !window.opener.closed) window.opener.location.reload();
                CloseWindow();
            }
        };
        function SubmitCheck() { return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtName:Cost Center Name::1'); }
    </script>
    <table class="dataEntry">
            <tr><td>Cost Center Name</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
            <tr><td>Cost Center Code</td><td><asp:TextBox ID="txtCode" runat="server" /></td></tr>
            <tr><td>Parent Cost Center</td><td><asp:DropDownList ID="ddlData" runat="server" /></td></tr>
    </table>
    <asp:Panel ID="pnlButton" runat="server">
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    </asp:Panel>
    <input type="hidden" id="hdnSuccess" runat="server" />
    <input type="hidden" id="hdnasset" runat="server" />
</asp:Content>
