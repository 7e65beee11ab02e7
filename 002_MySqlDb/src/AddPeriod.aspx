<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AddPeriod.aspx.cs" Inherits="AddPeriod" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // After a save the page reports through hdnIsClose: 1 saved (the list is refreshed and the window closed).
        window.onload = function () {
            if (document.getElementById('ctl00_ContentPlaceHolder1_hdnIsClose').value == '1') {
                if (window.opener && !window.opener.closed) window.opener.location.reload();
                CloseWindow();
            }
        };
        function Validate() { return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtPeriodFrom:Period From::1','ctl00_ContentPlaceHolder1_txtPeriodTo:Period To::1'); }
    </script>
    <table class="dataEntry">
            <tr><td>Book</td><td><asp:DropDownList ID="ddlData" runat="server" /></td></tr>
            <tr><td>Period From</td><td id="tdFrom" runat="server"><asp:TextBox ID="txtPeriodFrom" runat="server" /> <input type="button" id="btnFrom" runat="server" value="..." /></td></tr>
            <tr><td>Period To</td><td><asp:TextBox ID="txtPeriodTo" runat="server" /></td></tr>
            <tr id="trNoOfDays" runat="server"><td runat="server">Number of Days</td><td runat="server"><telerik:RadNumericTextBox ID="txtNoOfDays" runat="server" /></td></tr>
            <tr><td></td><td><asp:CheckBox ID="chkOpening" runat="server" Text="Opening Period" /> <asp:CheckBox ID="chkCustom" runat="server" Text="Custom Period" /></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <input type="hidden" id="hdnIsClose" runat="server" />
</asp:Content>
