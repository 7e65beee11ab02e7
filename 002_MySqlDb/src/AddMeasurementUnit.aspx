<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AddMeasurementUnit.aspx.cs" Inherits="AddMeasurementUnit" Title="Measurement Unit" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <input type="hidden" id="hdnSuccess" runat="server" />
    <div class="pageTitle">Measurement Unit</div>
    <table class="entry">
        <tr><td>Measurement Unit Name</td><td><asp:TextBox ID="txtName" runat="server" MaxLength="255" /></td></tr>
        <tr><td></td><td>
            <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
            <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
        </td></tr>
    </table>
    <script type="text/javascript">
        // After a save (1) the list that opened this window is reloaded and the window closes.
        if (document.getElementById('<%= hdnSuccess.ClientID %>').value == '1') {
            if (window.opener && !window.opener.closed) window.opener.location.href = window.opener.location.href;
            window.setTimeout(CloseWindow, 2000);
        }
    </script>
</asp:Content>
