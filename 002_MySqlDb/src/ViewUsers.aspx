<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="ViewUsers.aspx.cs" Inherits="ViewUsers" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server" />
    <script type="text/javascript">
        // Opens AddUser.aspx: A adds; E and V take the user id (upid) of the first checked row.
        function OpenAdd(type) {
            var url = 'AddUser.aspx?type=' + type;
            if (type != 'A') {
                var boxes = document.getElementById('ctl00_ContentPlaceHolder1_dgData').getElementsByTagName('input'), pid = '';
                for (var i = 0; i < boxes.length && pid == ''; i++)
                    if (boxes[i].type == 'checkbox' && boxes[i].checked) { var r = boxes[i]; while (r.tagName != 'TR') r = r.parentNode; pid = r.cells[4].textContent; }
                if (pid == '') { alert('Select a record.'); return false; }
                url += '&upid=' + encodeURIComponent(pid);
            }
            var pg = /[?&]pgID=([^&]*)/i.exec(location.search);
            return MDI.Open(pg ? pg[1] : '', url);
        }
    </script>
    <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick">
        <Items>
            <telerik:RadToolBarButton Value="A" CommandName="A"><ItemTemplate><a href="#" onclick="return OpenAdd('A');">Add</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="E" CommandName="E"><ItemTemplate><a href="#" onclick="return OpenAdd('E');">Edit</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="V" CommandName="V"><ItemTemplate><a href="#" onclick="return OpenAdd('V');">View</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="D" CommandName="D" Text="Delete" />
        </Items>
    </telerik:RadToolBar>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView DataKeyNames="user_id_pk" ClientDataKeyNames="user_id_pk">
            <Columns>
                <telerik:GridBoundColumn DataField="username" HeaderText="User Name" />
                <telerik:GridClientSelectColumn UniqueName="Select" />
                <telerik:GridBoundColumn DataField="user_id_pk" HeaderText="Id" />
                <telerik:GridBoundColumn DataField="name" HeaderText="Name" />
                <telerik:GridBoundColumn DataField="usertype" HeaderText="Role" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
</asp:Content>
