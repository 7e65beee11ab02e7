<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="DepreciationValidator.aspx.cs" Inherits="DepreciationValidator" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <script type="text/javascript">
        // Process mode, nothing found: the depreciation page that opened this window starts the run.
        function process() {
            if (window.opener && window.opener.StartCalc) window.opener.StartCalc();
            CloseWindow();
        }
    </script>
    <asp:Panel ID="pnl1" runat="server">
        Book <asp:DropDownList ID="ddlbook" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlbook_SelectedIndexChanged" />
        Period <asp:DropDownList ID="ddlperiod" runat="server" />
        <asp:Button ID="btnValidate" runat="server" Text="Validate" OnClick="btnValidate_Click" />
    </asp:Panel>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource" />
    <asp:Button ID="btnSubmit" runat="server" Text="Recheck" />
    <asp:Button ID="btnCancel" runat="server" Text="Close" />
</asp:Content>
