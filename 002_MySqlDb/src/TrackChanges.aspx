<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="TrackChanges.aspx.cs" Inherits="TrackChanges" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnDelete" ControlName="Delete" ApplyRights="true" />
    </rm:RightsManager>
    <asp:DropDownList ID="ddlMainMenu" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMainMenu_SelectedIndexChanged" />
    <asp:DropDownList ID="ddlSubMenu" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSubMenu_SelectedIndexChanged" />
    <asp:Label ID="lblDelete" runat="server" Text="Delete entries up to (dd-mm-yyyy)" />
    <asp:TextBox ID="txtUpTo" runat="server" />
    <asp:Button ID="Button1" runat="server" Text="..." />
    <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView>
            <Columns>
                <telerik:GridBoundColumn DataField="username" HeaderText="User" />
                <telerik:GridBoundColumn DataField="name" HeaderText="Name" />
                <telerik:GridBoundColumn DataField="typename" HeaderText="Record" />
                <telerik:GridBoundColumn DataField="dateofchange" HeaderText="Date" />
                <telerik:GridBoundColumn DataField="modtype" HeaderText="Change" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
</asp:Content>
