<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="MasterLocation.aspx.cs" Inherits="MasterLocation" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server" />
    <script type="text/javascript">
        // Opens FAMS/AddLocation.aspx: A adds; E and V take the key of the first checked row.
        function OpenAdd(type, extra) {
            var url = 'FAMS/AddLocation.aspx?type=' + type + (extra || '');
            if (type != 'A') {
                var boxes = document.getElementById('ctl00_ContentPlaceHolder1_dgData').getElementsByTagName('input'), pid = '';
                for (var i = 0; i < boxes.length && pid == ''; i++)
                    if (boxes[i].type == 'checkbox' && boxes[i].checked) { var r = boxes[i]; while (r.tagName != 'TR') r = r.parentNode; pid = r.cells[3].textContent; }
                if (pid == '') { alert('Select a record.'); return false; }
                url += '&pid=' + encodeURIComponent(pid);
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
            <telerik:RadToolBarButton Value="T"><ItemTemplate><a href="#" onclick="return OpenPopup('Tree.aspx?type=Location&amp;todo=del', 400, 500);">Tree</a></ItemTemplate></telerik:RadToolBarButton>
        </Items>
    </telerik:RadToolBar>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView DataKeyNames="location_pid" ClientDataKeyNames="location_pid">
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="Select" />
                <telerik:GridBoundColumn DataField="location_pid" HeaderText="Id" />
                <telerik:GridBoundColumn DataField="locationname" HeaderText="Location" />
                <telerik:GridBoundColumn DataField="locationcode" HeaderText="Code" />
                <telerik:GridBoundColumn DataField="parentlocationname" HeaderText="Parent" />
                <telerik:GridBoundColumn DataField="address" HeaderText="Address" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
</asp:Content>
