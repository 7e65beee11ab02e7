<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="MstInsuranceAuthority.aspx.cs" Inherits="MasterInsuranceAuthority" Title="Insurance Authorities" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server" />
    <div class="pageTitle">Insurance Authorities</div>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView CommandItemDisplay="Top">
            <CommandItemTemplate>
                <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick">
                    <Items>
                        <telerik:RadToolBarButton Text="Add" CommandName="A" Value="A" onclick="return OpenAdd('A');" />
                        <telerik:RadToolBarButton Text="Edit" CommandName="E" Value="E" onclick="return OpenAdd('E');" />
                        <telerik:RadToolBarButton Text="View" CommandName="V" Value="V" onclick="return OpenAdd('V');" />
                        <telerik:RadToolBarButton Text="Delete" CommandName="D" Value="D" />
                    </Items>
                </telerik:RadToolBar>
            </CommandItemTemplate>
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                <telerik:GridBoundColumn DataField="insuranceauthority_pid" UniqueName="insuranceauthority_pid" HeaderText="Id" Visible="false" />
                <telerik:GridBoundColumn DataField="insuranceauthorityname" HeaderText="Insurance Authority Name" />
                <telerik:GridBoundColumn DataField="city" HeaderText="City" />
                <telerik:GridBoundColumn DataField="contactno1" HeaderText="Contact No" />
                <telerik:GridBoundColumn DataField="email" HeaderText="Email" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    <script type="text/javascript">
        // The toolbar opens AddInsuranceAuthority.aspx in an MDI window with this page's pgID (for the rights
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
            return MDI.Open(pg ? pg[1] : '', 'AddInsuranceAuthority.aspx?type=' + type + '&pid=' + encodeURIComponent(pid));
        }
    </script>
</asp:Content>
