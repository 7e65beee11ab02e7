<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="ReportWriter_Print.aspx.cs" Inherits="ReportWriter_Print" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnExp" ControlName="Export" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // hdnFile: the exported file's name in temp\, opened once the export is made.
        window.onload = function () {
            var f = el('ctl00_ContentPlaceHolder1_hdnFile').value;
            if (f != '') window.open('temp/' + f);
        };
    </script>
    Export as <asp:DropDownList ID="ddlExp" runat="server">
        <asp:ListItem Value="html">HTML</asp:ListItem><asp:ListItem Value="xls">Excel</asp:ListItem><asp:ListItem Value="pdf">PDF</asp:ListItem><asp:ListItem Value="csv">CSV</asp:ListItem>
    </asp:DropDownList>
    <asp:Button ID="btnExp" runat="server" Text="Export" OnClick="btnExp_Click" />
    <input type="hidden" id="hdnFile" runat="server" />
</asp:Content>
