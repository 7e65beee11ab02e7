<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="Attachments_View.aspx.cs" Inherits="Attachments_View" Title="Attachments" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server" />
    <div class="pageTitle">Attachments</div>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView CommandItemDisplay="Top" DataKeyNames="attachment_pid" ClientDataKeyNames="attachment_pid">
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
                <telerik:GridBoundColumn DataField="attachment_pid" HeaderText="Id" Visible="false" />
                <telerik:GridBoundColumn DataField="attachmentname" HeaderText="Attachment Name" />
                <telerik:GridBoundColumn DataField="attachmentdescription" HeaderText="Description" />
                <telerik:GridBoundColumn DataField="attachmentcount" HeaderText="Documents" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    <script type="text/javascript">
        // Opens the attachment (Add.aspx) of this asset (adid): type=A adds, E or V the first checked row.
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
            var pg = /[?&]pgID=([^&]*)/i.exec(location.search), ad = /[?&]adid=([^&]*)/i.exec(location.search);
            return MDI.Open(pg ? pg[1] : '', 'Add.aspx?type=' + type + '&pid=' + encodeURIComponent(pid) + '&ADID=' + (ad ? ad[1] : '0'));
        }
    </script>
</asp:Content>
