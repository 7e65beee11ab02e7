<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="ComponentHistory.aspx.cs" Inherits="ComponentHistory" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <asp:Label ID="lblAsset" runat="server" />
    <asp:Button ID="btnCancel" runat="server" Text="Close" />
    <asp:DataGrid ID="dgData" runat="server" AutoGenerateColumns="false">
        <Columns>
            <asp:BoundColumn DataField="changedate" HeaderText="Date" SortExpression="changedate" />
            <asp:BoundColumn DataField="oldassettypename" HeaderText="Old Type" /><asp:BoundColumn DataField="newassettypename" HeaderText="New Type" />
            <asp:BoundColumn DataField="oldinwardtypename" HeaderText="Old Inward Type" /><asp:BoundColumn DataField="newinwardtypename" HeaderText="New Inward Type" />
            <asp:BoundColumn DataField="oldownershiptypename" HeaderText="Old Ownership" /><asp:BoundColumn DataField="newownershiptypename" HeaderText="New Ownership" />
            <asp:BoundColumn DataField="oldassetcategoryname" HeaderText="Old Sub Category" /><asp:BoundColumn DataField="newassetcategoryname" HeaderText="New Sub Category" />
            <asp:BoundColumn DataField="oldassetusername" HeaderText="Old User" /><asp:BoundColumn DataField="newassetusername" HeaderText="New User" />
        </Columns>
    </asp:DataGrid>
    <asp:DataGrid ID="dgIntermediate" runat="server" Visible="false" />
    <sg:GridExtender ID="GridExtender1" runat="server" OnSortColumn="GridExtender1_SortColumn">
        <Grids>
            <sg:GridProps GridId="dgData" EnableExtender="true" />
            <sg:GridProps GridId="dgIntermediate" EnableExtender="false" />
        </Grids>
    </sg:GridExtender>
</asp:Content>
