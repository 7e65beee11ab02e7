<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AssetBarcodesProfile_Add.aspx.cs" Inherits="AssetBarcodesProfile_Add" Title="Barcode Profile" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <div class="pageTitle">Profile</div>
    <table class="dataEntry">
        <tr><td>Profile Name</td><td colspan="3"><asp:TextBox ID="txtProfileName" runat="server" /></td></tr>
        <tr id="trBarcode" runat="server"><td>Symbology</td><td><asp:DropDownList ID="ddlSymbology" runat="server" /></td>
            <td>Min Width / Max Width / Height</td><td><asp:TextBox ID="txtMinWidth" runat="server" Width="60" /> <asp:TextBox ID="txtMaxWidth" runat="server" Width="60" /> <asp:TextBox ID="txtHeight" runat="server" Width="60" /></td></tr>
        <tr><td>Header</td><td colspan="3"><asp:DropDownList ID="ddlHeaderCol1" runat="server" /> <asp:DropDownList ID="ddlHeaderCol1Sep" runat="server" /> <asp:DropDownList ID="ddlHeaderCol2" runat="server" /> <asp:DropDownList ID="ddlHeaderCol2Sep" runat="server" /> <asp:DropDownList ID="ddlHeaderCol3" runat="server" /> <asp:DropDownList ID="ddlHeaderCol3Sep" runat="server" /> <asp:DropDownList ID="ddlHeaderCol4" runat="server" /> <asp:DropDownList ID="ddlHeaderCol4Sep" runat="server" /> <asp:DropDownList ID="ddlHeaderCol5" runat="server" /></td></tr>
        <tr><td>Barcode</td><td colspan="3"><asp:DropDownList ID="ddlBarcodeCol1" runat="server" /> <asp:DropDownList ID="ddlBarcodeCol1Sep" runat="server" /> <asp:DropDownList ID="ddlBarcodeCol2" runat="server" /> <asp:DropDownList ID="ddlBarcodeCol2Sep" runat="server" /> <asp:DropDownList ID="ddlBarCodeCol3" runat="server" /> <asp:DropDownList ID="ddlBarcodeCol3Sep" runat="server" /> <asp:DropDownList ID="ddlBarcodeCol4" runat="server" /> <asp:DropDownList ID="ddlBarcodeCol4Sep" runat="server" /> <asp:DropDownList ID="ddlBarcodeCol5" runat="server" /></td></tr>
        <tr><td>Footer</td><td colspan="3"><asp:DropDownList ID="ddlFooterCol1" runat="server" /> <asp:DropDownList ID="ddlFooterCol1Sep" runat="server" /> <asp:DropDownList ID="ddlFooterCol2" runat="server" /> <asp:DropDownList ID="ddlFooterCol2Sep" runat="server" /> <asp:DropDownList ID="ddlFooterCol3" runat="server" /> <asp:DropDownList ID="ddlFooterCol3Sep" runat="server" /> <asp:DropDownList ID="ddlFooterCol4" runat="server" /> <asp:DropDownList ID="ddlFooterCol4Sep" runat="server" /> <asp:DropDownList ID="ddlFooterCol5" runat="server" /></td></tr>
    </table>
    <table class="dataEntry">
        <tr><td>Page Width / Height (mm)</td><td><asp:TextBox ID="txtPageWidth" runat="server" Width="60" /> <asp:TextBox ID="txtPageHeight" runat="server" Width="60" /></td><td>Columns / Rows</td><td><asp:TextBox ID="txtCols" runat="server" Width="60" /> <asp:TextBox ID="txtRows" runat="server" Width="60" /></td></tr>
        <tr><td>Margins Top / Bottom / Left / Right (mm)</td><td colspan="3"><asp:TextBox ID="txtPageMarginTop" runat="server" Width="60" /> <asp:TextBox ID="txtPageMarginBottom" runat="server" Width="60" /> <asp:TextBox ID="txtPageMarginLeft" runat="server" Width="60" /> <asp:TextBox ID="txtPageMarginRight" runat="server" Width="60" /></td></tr>
        <tr><td>Scale Width / Height (mm)</td><td><asp:TextBox ID="txtScaleWidth" runat="server" Width="60" /> <asp:TextBox ID="txtScaleHeight" runat="server" Width="60" /></td><td>Row / Column Spacing (mm)</td><td><asp:TextBox ID="txtRowSpacing" runat="server" Width="60" /> <asp:TextBox ID="txtColSpacing" runat="server" Width="60" /></td></tr>
    </table>
    <asp:Panel ID="pnlBarcodeInfo" runat="server">
        <table class="dataEntry">
            <tr><td>Bar Height (mm)</td><td><asp:TextBox ID="txtBarHeight" runat="server" Width="60" /></td><td>Zebra Printer</td><td><asp:CheckBox ID="chkIsZebra" runat="server" /></td></tr>
            <tr><td>Header Append / Length / Left</td><td colspan="3"><asp:TextBox ID="txtHeaderAppend" runat="server" Width="60" /> <asp:TextBox ID="txtHeaderLength" runat="server" Width="60" /> <asp:TextBox ID="txtHeaderLeft" runat="server" Width="60" /></td></tr>
            <tr><td>Footer Append / Length / Left</td><td colspan="3"><asp:TextBox ID="txtFooterAppend" runat="server" Width="60" /> <asp:TextBox ID="txtFooterLength" runat="server" Width="60" /> <asp:TextBox ID="txtFooterLeft" runat="server" Width="60" /></td></tr>
            <tr><td>Barcode Narrow / Wide / Left / Gap</td><td colspan="3"><asp:TextBox ID="txtBarcodeNarrow" runat="server" Width="60" /> <asp:TextBox ID="txtBarcodeWide" runat="server" Width="60" /> <asp:TextBox ID="txtBarcodeLeft" runat="server" Width="60" /> <asp:TextBox ID="txtGap" runat="server" Width="60" /></td></tr>
        </table>
    </asp:Panel>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <input type="hidden" id="hdnIsClose" runat="server" />
    <script type="text/javascript">
        function CheckValidation() {
            if (document.getElementById('<%= txtProfileName.ClientID %>').value.replace(/\s/g, '') == '') { alert('Please enter the profile name.'); return false; }
            return true;
        }
        // hdnIsClose is 1 after a save: the profile list is refreshed and this window closed.
        window.onload = function () {
            if (document.getElementById('<%= hdnIsClose.ClientID %>').value == '1') {
                if (window.opener && !window.opener.closed) window.opener.location.reload();
                CloseWindow();
            }
        };
    </script>
</asp:Content>
