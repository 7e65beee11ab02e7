<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="MasterHeadBlock_aspx.cs" Inherits="MasterHeadBlock" Title="Head Blocks" %>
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
        // Opens MasterHeadBlockAdd.aspx: A adds; E and V take the key of the first checked row.
        function OpenAdd(type, extra) {
            var url = 'MasterHeadBlockAdd.aspx?type=' + type + (extra || '');
            if (type != 'A') { var pid = CheckedId(); if (pid == '') return false; url += '&pid=' + encodeURIComponent(pid); }
            var pg = /[?&]pgID=([^&]*)/i.exec(location.search);
            return MDI.Open(pg ? pg[1] : '', url);
        }
    </script>
    <div class="pageTitle">Head Blocks</div>
    <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick">
        <Items>
            <telerik:RadToolBarButton Value="A" CommandName="A"><ItemTemplate><a href="#" onclick="return OpenAdd('A');">Add</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="E" CommandName="E"><ItemTemplate><a href="#" onclick="return OpenAdd('E');">Edit</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="V" CommandName="V"><ItemTemplate><a href="#" onclick="return OpenAdd('V');">View</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="D" CommandName="D" Text="Delete" />
        </Items>
    </telerik:RadToolBar>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView DataKeyNames="headblock_pid" ClientDataKeyNames="headblock_pid">
            <Columns>
                <telerik:GridBoundColumn DataField="headblockname" HeaderText="Head Block" />
                <telerik:GridClientSelectColumn UniqueName="Select" />
                <telerik:GridBoundColumn DataField="headblock_pid" HeaderText="Id" Display="false" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
</asp:Content>
