<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="EditDepreciation.aspx.cs" Inherits="EditDepreciation" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <script type="text/javascript">
        function n(id) { return parseFloat(document.getElementById('ctl00_ContentPlaceHolder1_' + id).value) || 0; }
        // Closing = opening + addition - sale - discard - write-off + value adj. - all depreciation.
        function GetClosing() {
            document.getElementById('ctl00_ContentPlaceHolder1_txtClosing').value = (n('txtOpening') + n('txtAddition') - n('txtSale') - n('txtDiscard') - n('txtWriteoff') + n('txtValueAdj')
                - n('txtDep') - n('txtDepDouble') - n('txtDepTriple') - n('txtDepAddl') - n('txtDepAdj')).toFixed(2);
            return true;
        }
        // hdnIsClose: 1 saved (the list is reloaded, the window closed); 3 saved, more rows of the asset to edit.
        window.onload = function () {
            if (document.getElementById('ctl00_ContentPlaceHolder1_hdnIsClose').value == '1') {
                if (window.opener && !window.opener.closed) window.opener.location.reload();
                CloseWindow();
            }
        };
    </script>
    <table class="dataEntry">
        <tr><td>Asset</td><td><asp:DropDownList ID="ddlAsset" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlAsset_SelectedIndexChanged" /></td></tr>
        <tr><td>Opening</td><td><asp:TextBox ID="txtOpening" runat="server" /></td><td>Addition</td><td><asp:TextBox ID="txtAddition" runat="server" /></td></tr>
        <tr><td>Sale</td><td><asp:TextBox ID="txtSale" runat="server" /></td><td>Discard</td><td><asp:TextBox ID="txtDiscard" runat="server" /></td></tr>
        <tr><td>Write-off</td><td><asp:TextBox ID="txtWriteoff" runat="server" /></td><td>Value adj.</td><td><asp:TextBox ID="txtValueAdj" runat="server" /></td></tr>
        <tr><td>Depreciation</td><td><asp:TextBox ID="txtDep" runat="server" /></td><td>Double shift</td><td><asp:TextBox ID="txtDepDouble" runat="server" /></td></tr>
        <tr><td>Triple shift</td><td><asp:TextBox ID="txtDepTriple" runat="server" /></td><td>Additional</td><td><asp:TextBox ID="txtDepAddl" runat="server" /></td></tr>
        <tr><td>Dep. adj.</td><td><asp:TextBox ID="txtDepAdj" runat="server" /></td><td>Closing</td><td><asp:TextBox ID="txtClosing" runat="server" /></td></tr>
        <tr><td>Days in use</td><td><asp:TextBox ID="txtDays" runat="server" /></td><td>Locked</td><td><asp:CheckBox ID="chkLocked" runat="server" /></td></tr>
        <tr><td>Prog. cost</td><td><asp:TextBox ID="txtProgCost" runat="server" /></td><td>Prog. dep.</td><td><asp:TextBox ID="txtProgDep" runat="server" /></td></tr>
    </table>
    <asp:Panel ID="pnlAsset" runat="server" Visible="false">
        Cost <asp:TextBox ID="txtAssetCost" runat="server" /> Acc. dep. <asp:TextBox ID="txtAccDep" runat="server" />
    </asp:Panel>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <input type="hidden" id="hdnIsClose" runat="server" />
    <input type="hidden" id="hdnBookID" runat="server" />
    <input type="hidden" id="hdnAssetID" runat="server" />
</asp:Content>
