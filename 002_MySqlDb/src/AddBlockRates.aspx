<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AddBlockRates.aspx.cs" Inherits="AddBlockRates" Title="Block Rates" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server" />
    <script type="text/javascript">
        // Opens AddBlockDetaiks.aspx for the chosen block: A adds; E and V take the key of the first checked row.
        function OpenAdd(type) {
            var b = el('<%= ddlBlock.ClientID %>');
            if (b.value == '0' || b.value == '') { alert('Select a block.'); return false; }
            var url = 'AddBlockDetaiks.aspx?type=' + type + '&blockid=' + b.value + '&bname=' + encodeURIComponent(b.options[b.selectedIndex].text);
            if (type != 'A') {
                var boxes = el('<%= dgData.ClientID %>').getElementsByTagName('input'), pid = '';
                for (var i = 0; i < boxes.length && pid == ''; i++)
                    if (boxes[i].type == 'checkbox' && boxes[i].checked) { var r = boxes[i]; while (r.tagName != 'TR') r = r.parentNode; pid = r.cells[5].textContent; }
                if (pid == '') { alert('Select a record.'); return false; }
                url += '&pid=' + encodeURIComponent(pid);
            }
            var pg = /[?&]pgID=([^&]*)/i.exec(location.search);
            return MDI.Open(pg ? pg[1] : '', url);
        }
    </script>
    <div class="pageTitle">Block Rates</div>
    <table class="dataEntry">
        <tr><td>Block</td><td><asp:DropDownList ID="ddlBlock" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBlock_SelectedIndexChanged" /></td></tr>
    </table>
    <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick">
        <Items>
            <telerik:RadToolBarButton Value="A" CommandName="A"><ItemTemplate><a href="#" onclick="return OpenAdd('A');">Add</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="E" CommandName="E"><ItemTemplate><a href="#" onclick="return OpenAdd('E');">Edit</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="V" CommandName="V"><ItemTemplate><a href="#" onclick="return OpenAdd('V');">View</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="D" CommandName="D" Text="Delete" />
        </Items>
    </telerik:RadToolBar>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView DataKeyNames="blockdetails_pid" ClientDataKeyNames="blockdetails_pid">
            <Columns>
                <telerik:GridBoundColumn DataField="blockname" HeaderText="Block" />
                <telerik:GridBoundColumn DataField="period_pid" HeaderText="Period Id" Display="false" />
                <telerik:GridClientSelectColumn UniqueName="Select" />
                <telerik:GridBoundColumn DataField="blockdetails_pid" HeaderText="Id" Display="false" />
                <telerik:GridBoundColumn DataField="period" HeaderText="Period" />
                <telerik:GridBoundColumn DataField="depmethodname" HeaderText="Method" />
                <telerik:GridBoundColumn DataField="deprate" HeaderText="Rate" />
                <telerik:GridBoundColumn DataField="addldeprate" HeaderText="Additional Rate" />
                <telerik:GridBoundColumn DataField="opwdv" HeaderText="Opening WDV" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
</asp:Content>
