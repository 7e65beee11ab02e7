<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="ReportWriter_Conditions.aspx.cs" Inherits="ReportWriter_Conditions" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // hdnStatus 1: the report's rows are in the session; the print page exports them.
        window.onload = function () {
            if (el('ctl00_ContentPlaceHolder1_hdnStatus').value == '1') location.href = 'ReportWriter_Print.aspx' + location.search;
        };
    </script>
    <asp:Panel ID="PnlContainer" runat="server" />
    <asp:Label ID="lblProc" runat="server" Visible="false" Text="Processing..." />
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <input type="hidden" id="hdnStatus" runat="server" />
</asp:Content>
