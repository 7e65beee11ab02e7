<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="MasterDetailsOfCategory.aspx.cs" Inherits="MasterAssetCategoryDetails" Title="Category Rates" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // After a save hdnSuccess is 1: the list is refreshed and the window closed.
        window.onload = function () {
            if (el('<%= hdnSuccess.ClientID %>').value == '1') CloseWindow();
            disable(); chkdisable();
        };
        // Shift rates are typed only when shift applies; the rate under 180 days only when it is used.
        function disable() {
            var off = !el('<%= chkShift.ClientID %>').checked;
            el('<%= txtDouble.ClientID %>').disabled = el('<%= txtTripple.ClientID %>').disabled = off;
            return true;
        }
        function chkdisable() { el('<%= txtCalc.ClientID %>').disabled = !el('<%= chkcalc.ClientID %>').checked; return true; }
    </script>
    <asp:Panel ID="pnlDetailsData" runat="server">
    <table class="dataEntry">
        <tr><td>Category</td><td><asp:Label ID="lblCatName" runat="server" /></td></tr>
        <tr><td>Book</td><td><asp:DropDownList ID="ddlBook" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBook_SelectedIndexChanged" /></td></tr>
        <tr><td>Period</td><td><asp:DropDownList ID="ddlPeriod" runat="server" /></td></tr>
        <tr><td>Depreciation Method</td><td><asp:DropDownList ID="ddlDepMethod" runat="server" /></td></tr>
        <tr><td>Depreciation Rate</td><td><asp:TextBox ID="txtDepRate" runat="server" /></td></tr>
        <tr><td>Residual Value</td><td><asp:TextBox ID="txtResidualValue" runat="server" />
            <asp:DropDownList ID="ddlResidualType" runat="server"><asp:ListItem Value="=">Amount</asp:ListItem><asp:ListItem Value="%">%</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td colspan="2"><asp:CheckBox ID="chkUsage" runat="server" Text="No usage period" />
            <asp:CheckBox ID="chkNoProBlock" runat="server" Text="No pro-rata for the block" />
            <asp:CheckBox ID="chkCalculateDeprOnExpiry" runat="server" Text="Calculate depreciation on expiry" /></td></tr>
        <tr><td><asp:CheckBox ID="chkcalc" runat="server" Text="Rate for less than 180 days" /></td><td><asp:TextBox ID="txtCalc" runat="server" /></td></tr>
        <tr><td><asp:CheckBox ID="chkShift" runat="server" Text="Shift applicable" /></td><td>Double <asp:TextBox ID="txtDouble" runat="server" /> Triple <asp:TextBox ID="txtTripple" runat="server" /></td></tr>
        <tr><td>Write-off Below Limit</td><td><asp:TextBox ID="txtWriteOffLimit" runat="server" /></td></tr>
        <tr><td>Write-off WDV %</td><td><asp:TextBox ID="txtWriteOffWdv" runat="server" /> <asp:CheckBox ID="chkSLM" runat="server" Text="For SLM only" /></td></tr>
        <tr><td colspan="2"><asp:CheckBox ID="chkResWrite" runat="server" Text="Consider residual value on write-off" /></td></tr>
    </table>
    </asp:Panel>
    <asp:Panel ID="pnlSubmit" runat="server">
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    </asp:Panel>
    <input type="hidden" id="hdnSuccess" runat="server" />
</asp:Content>
