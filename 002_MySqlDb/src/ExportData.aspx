<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="ExportData.aspx.cs" Inherits="ExportData" Title="Export" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <input type="hidden" id="hdnId" runat="server" />
    <input type="hidden" id="hdnPrint" runat="server" />
    <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick">
        <Items>
            <telerik:RadToolBarButton Value="EX" CommandName="EX" Text="Export to Excel" />
            <telerik:RadToolBarButton Value="ECSV" CommandName="ECSV" Text="Export to CSV" />
        </Items>
    </telerik:RadToolBar>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource" />
</asp:Content>
