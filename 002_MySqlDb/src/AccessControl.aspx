<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AccessControl.aspx.cs" Inherits="AccessControl" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server" />
    <script type="text/javascript">
        // The header box ticks the same right on every row; a row's own rights open with its select box.
        function SelectAllRows(name, hdr) {
            var id = name.replace(/All$/, '');
            var boxes = document.getElementById('ctl00_ContentPlaceHolder1_dgData').getElementsByTagName('input');
            for (var i = 0; i < boxes.length; i++)
                if (boxes[i].type == 'checkbox' && /_(\w+)$/.exec(boxes[i].id) && RegExp.$1 == id) boxes[i].checked = hdr.checked;
            return true;
        }
        function Enablethis(chk, index) { return true; }
    </script>
    Role <asp:DropDownList ID="ddlRoles" runat="server" AutoPostBack="true" AppendDataBoundItems="true" OnSelectedIndexChanged="ddlRoles_SelectedIndexChanged"><asp:ListItem Text="-- Select --" Value="0" /></asp:DropDownList>
    <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick">
        <Items>
            <telerik:RadToolBarButton Value="S" CommandName="S" Text="Save" />
        </Items>
    </telerik:RadToolBar>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource" OnItemDataBound="dgData_ItemDataBound">
        <MasterTableView DataKeyNames="page_id" ClientDataKeyNames="page_id">
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="Selectcolumn" />
                <telerik:GridBoundColumn DataField="page_id" HeaderText="Id" />
                <telerik:GridBoundColumn DataField="title" HeaderText="Page" />
                <telerik:GridBoundColumn DataField="usertype" UniqueName="usertype" Display="false" />
                <telerik:GridTemplateColumn UniqueName="rights" Display="false">
                    <ItemTemplate>
                        <asp:HiddenField ID="hdfadd" runat="server" Value='<%# Eval("addright") %>' />
                        <asp:HiddenField ID="hdfedit" runat="server" Value='<%# Eval("editright") %>' />
                        <asp:HiddenField ID="hdfview" runat="server" Value='<%# Eval("viewright") %>' />
                        <asp:HiddenField ID="hdfdelete" runat="server" Value='<%# Eval("deleteright") %>' />
                    </ItemTemplate>
                </telerik:GridTemplateColumn>
                <telerik:GridTemplateColumn UniqueName="add">
                    <HeaderTemplate><asp:CheckBox ID="chkaddALL" runat="server" Text="Add" /></HeaderTemplate>
                    <ItemTemplate><asp:CheckBox ID="chkadd" runat="server" /></ItemTemplate>
                </telerik:GridTemplateColumn>
                <telerik:GridTemplateColumn UniqueName="edit">
                    <HeaderTemplate><asp:CheckBox ID="chkeditALL" runat="server" Text="Edit" /></HeaderTemplate>
                    <ItemTemplate><asp:CheckBox ID="chkedit" runat="server" /></ItemTemplate>
                </telerik:GridTemplateColumn>
                <telerik:GridTemplateColumn UniqueName="view" HeaderText="View">
                    <ItemTemplate><asp:CheckBox ID="chkview" runat="server" /></ItemTemplate>
                </telerik:GridTemplateColumn>
                <telerik:GridTemplateColumn UniqueName="delete">
                    <HeaderTemplate><asp:CheckBox ID="chkdeleteALL" runat="server" Text="Delete" /></HeaderTemplate>
                    <ItemTemplate><asp:CheckBox ID="chkdelete" runat="server" /></ItemTemplate>
                </telerik:GridTemplateColumn>
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
</asp:Content>
