<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="MasterOwnershipType.aspx.cs" Inherits="MasterOwnershipType" Title="Ownership Types" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server" />
    <div class="pageTitle">Ownership Types</div>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView CommandItemDisplay="Top">
            <CommandItemTemplate>
                <telerik:RadToolBar ID="RadToolBar1" runat="server">
                    <Items>
                        <telerik:RadToolBarButton Text="View" CommandName="V" Value="V" onclick="return OpenAdd('V');" />
                    </Items>
                </telerik:RadToolBar>
            </CommandItemTemplate>
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                <telerik:GridBoundColumn DataField="ownershiptype_pid" UniqueName="ownershiptype_pid" HeaderText="Id" Visible="false" />
                <telerik:GridBoundColumn DataField="ownershiptypename" HeaderText="Ownership Type" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    <script type="text/javascript">
        // The toolbar opens AddOwnershipType.aspx in an MDI window with this page's pgID (for the rights
        // check): type=A to add, E or V for the first checked row (its id is in the hidden id column).
        function OpenAdd(type) {
            var pid = '';
            if (type != 'A') {
                var boxes = document.getElementById('<%= dgData.ClientID %>').getElementsByTagName('input');
                for (var i = 0; i < boxes.length && pid == ''; i++)
                    if (boxes[i].type == 'checkbox' && boxes[i].checked) {
                        var row = boxes[i].parentNode;
                        while (row.tagName != 'TR') row = row.parentNode;
                        pid = row.cells[3].innerHTML.replace(/^\s+|\s+$/g, '');
                    }
                if (pid == '') { alert('Please select a record.'); return false; }
            }
            var pg = /[?&]pgID=([^&]*)/i.exec(location.search);
            return MDI.Open(pg ? pg[1] : '', 'AddOwnershipType.aspx?type=' + type + '&pid=' + encodeURIComponent(pid));
        }
    </script>
</asp:Content>
