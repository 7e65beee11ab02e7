<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="EditShowRates.aspx.cs" Inherits="EditShowRates" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <script type="text/javascript">
        // One period's rates of an asset; a default box turns its own inputs off. hdnId 1: saved (the list reloads, the window closes).
        function F(id) { return document.getElementById('ctl00_ContentPlaceHolder1_' + id); }
        function Enable() {
            F('ddlDepMethod').disabled = F('txtDepRate').disabled = F('cboDefaultDepRate').checked;
            F('txtDblShiftDepRate').disabled = F('txtTriShiftDepRate').disabled = F('cboDefaultShift').checked;
            F('txtWriteoffBelowLimit').disabled = F('txtWriteoffWdvPercent').disabled = F('cboDefaultWriteoff').checked;
            F('txtCalc').disabled = F('chkUsage').checked || !F('chkcalc').checked;
            return true;
        }
        window.onload = function () {
            if (F('hdnId').value == '1') { if (window.opener && !window.opener.closed) window.opener.location.reload(); CloseWindow(); }
        };
    </script>
    <table class="dataEntry">
        <tr><td><asp:CheckBox ID="cboDefaultDepRate" runat="server" Text="Default depreciation rate" /></td></tr>
        <tr><td>Method</td><td><asp:DropDownList ID="ddlDepMethod" runat="server" /></td><td>Rate</td><td><asp:TextBox ID="txtDepRate" runat="server" /></td></tr>
        <tr><td>Additional rate</td><td><asp:TextBox ID="txtAddlDepRate" runat="server" /></td></tr>
        <tr><td><asp:CheckBox ID="chkUsage" runat="server" Text="Default for use under 180 days" /></td><td><asp:CheckBox ID="chkcalc" runat="server" Text="Rate for use under 180 days" /></td><td><asp:TextBox ID="txtCalc" runat="server" /></td></tr>
        <tr><td><asp:CheckBox ID="cboDefaultShift" runat="server" Text="Default shift rates" /></td><td><asp:CheckBox ID="cboShiftApp" runat="server" Text="Shift applicable" /></td></tr>
        <tr><td>Double shift rate</td><td><asp:TextBox ID="txtDblShiftDepRate" runat="server" /></td><td>Triple shift rate</td><td><asp:TextBox ID="txtTriShiftDepRate" runat="server" /></td></tr>
        <tr><td><asp:CheckBox ID="cboDefaultWriteoff" runat="server" Text="Default write-off" /></td><td><asp:CheckBox ID="cboWriteoffSlmOnly" runat="server" Text="WDV percent for SLM only" /></td></tr>
        <tr><td>Write off below</td><td><asp:TextBox ID="txtWriteoffBelowLimit" runat="server" /></td><td>WDV percent</td><td><asp:TextBox ID="txtWriteoffWdvPercent" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" />
    <asp:Button ID="btnClose" runat="server" Text="Close" />
    <input type="hidden" id="hdnId" runat="server" />
</asp:Content>
