<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AssignRights.aspx.cs" Inherits="AssignRights" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <%-- RightsManager1 takes over its opener's list of controls (rightsMgr.js); a checked control stays allowed for the role --%>
    <rm:RightsManager ID="RightsManager1" runat="server" />
    Role <asp:DropDownList ID="ddlRoles" runat="server" AutoPostBack="true" AppendDataBoundItems="true" OnSelectedIndexChanged="ddlRoles_SelectedIndexChanged"><asp:ListItem Text="-- Select --" Value="0" /></asp:DropDownList>
    <asp:DataGrid ID="dgData" runat="server" AutoGenerateColumns="false" DataKeyField="controlid">
        <Columns>
            <asp:BoundColumn DataField="control" HeaderText="Control" />
            <asp:BoundColumn DataField="description" HeaderText="Description" />
            <asp:BoundColumn DataField="ctltype" HeaderText="Type" />
            <asp:BoundColumn DataField="render" HeaderText="When not allowed" />
        </Columns>
    </asp:DataGrid>
    <sg:GridExtender ID="GridExtender1" runat="server">
        <sg:GridProps GridId="dgData" EnableExtender="true" ShowRowHeader="true" RowHeaderSelectable="true" />
    </sg:GridExtender>
    <asp:Button ID="btnSubmit" runat="server" Text="Save" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
</asp:Content>
