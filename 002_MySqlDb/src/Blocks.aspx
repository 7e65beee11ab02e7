<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="Blocks.aspx.cs" Inherits="Blocks" Title="Blocks" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server" />
    <script type="text/javascript">
        // The key of the first checked row (its hidden id cell), or '' after telling the user.
        function CheckedId() {
            var boxes = el('<%= dgData.ClientID %>').getElementsByTagName('input');
            for (var i = 0; i < boxes.length; i++)
                if (boxes[i].type == 'checkbox' && boxes[i].checked) { var r = boxes[i]; while (r.tagName != 'TR') r = r.parentNode; return r.cells[4].textContent; }
            alert('Select a record.'); return '';
        }
        // Opens AddBlock.aspx: A adds; E and V take the key of the first checked row.
        function OpenAdd(type, extra) {
            var url = 'AddBlock.aspx?type=' + type + (extra || '');
            if (type != 'A') { var pid = CheckedId(); if (pid == '') return false; url += '&pid=' + encodeURIComponent(pid); }
            var pg = /[?&]pgID=([^&]*)/i.exec(location.search);
            return MDI.Open(pg ? pg[1] : '', url);
        }
        // The block's rates (AddBlockRates.aspx).
        function OpenRates() {
            var pid = CheckedId(); if (pid == '') return false;
            var pg = /[?&]pgID=([^&]*)/i.exec(location.search);
            return MDI.Open(pg ? pg[1] : '', 'AddBlockRates.aspx?type=A&id=' + pid);
        }
    </script>
    <div class="pageTitle">Blocks</div>
    <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick">
        <Items>
            <telerik:RadToolBarButton Value="A" CommandName="A"><ItemTemplate><a href="#" onclick="return OpenAdd('A');">Add</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="E" CommandName="E"><ItemTemplate><a href="#" onclick="return OpenAdd('E');">Edit</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="V" CommandName="V"><ItemTemplate><a href="#" onclick="return OpenAdd('V');">View</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="D" CommandName="D" Text="Delete" />
            <telerik:RadToolBarButton Value="R"><ItemTemplate><a href="#" onclick="return OpenRates();">Rates</a></ItemTemplate></telerik:RadToolBarButton>
        </Items>
    </telerik:RadToolBar>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView DataKeyNames="block_pid" ClientDataKeyNames="block_pid">
            <Columns>
                <telerik:GridBoundColumn DataField="blockname" HeaderText="Block" />
                <telerik:GridClientSelectColumn UniqueName="Select" />
                <telerik:GridBoundColumn DataField="block_pid" HeaderText="Id" Display="false" />
                <telerik:GridBoundColumn DataField="blockcode" HeaderText="Code" />
                <telerik:GridBoundColumn DataField="headblockname" HeaderText="Head Block" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
</asp:Content>
