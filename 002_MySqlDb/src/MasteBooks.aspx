<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="MasteBooks.aspx.cs" Inherits="MasteBooks" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server" />
    <script type="text/javascript">
        // Opens AddPeriod.aspx (sub-periods: DepreciationFilter.aspx): A adds; E and V take the key of the first checked row.
        function OpenAdd(type, extra) {
            var url = 'AddPeriod.aspx?type=' + type + (extra || '');
            if (type != 'A') {
                var boxes = document.getElementById('ctl00_ContentPlaceHolder1_dgData').getElementsByTagName('input'), pid = '';
                for (var i = 0; i < boxes.length && pid == ''; i++)
                    if (boxes[i].type == 'checkbox' && boxes[i].checked) { var r = boxes[i]; while (r.tagName != 'TR') r = r.parentNode; pid = r.cells[4].textContent; }
                if (pid == '') { alert('Select a record.'); return false; }
                url += '&pid=' + encodeURIComponent(pid);
            }
            if (/[?&]PageCall=subperiod/i.test(location.search)) url = 'DepreciationFilter.aspx?FromMaster=1&PeriodId=' + el('ctl00_ContentPlaceHolder1_ddlPeriod').value + '&type=' + type + (pid ? '&id=' + pid : '');
            var pg = /[?&]pgID=([^&]*)/i.exec(location.search);
            return MDI.Open(pg ? pg[1] : '', url);
        }
    </script>
    <asp:Label ID="Label1" runat="server" Text="Book" />
    <asp:DropDownList ID="ddlBook" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBook_SelectedIndexChanged" />
    <asp:Label ID="Label2" runat="server" Text="Period" />
    <asp:DropDownList ID="ddlPeriod" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPeriod_SelectedIndexChanged" />
    <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick">
        <Items>
            <telerik:RadToolBarButton Value="A" CommandName="A"><ItemTemplate><a href="#" onclick="return OpenAdd('A', '&bid=' + document.getElementById('ctl00_ContentPlaceHolder1_ddlBook').value);">Add</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="E" CommandName="E"><ItemTemplate><a href="#" onclick="return OpenAdd('E', '&bid=' + document.getElementById('ctl00_ContentPlaceHolder1_ddlBook').value);">Edit</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="V" CommandName="V"><ItemTemplate><a href="#" onclick="return OpenAdd('V', '&bid=' + document.getElementById('ctl00_ContentPlaceHolder1_ddlBook').value);">View</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="D" CommandName="D" Text="Delete" />
        </Items>
    </telerik:RadToolBar>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView DataKeyNames="period_pid" ClientDataKeyNames="period_pid">
            <Columns>
                <telerik:GridBoundColumn DataField="periodfrom" HeaderText="From" DataFormatString="{0:dd-MM-yyyy}" />
                <telerik:GridClientSelectColumn UniqueName="Select" />
                <telerik:GridBoundColumn DataField="period_pid" HeaderText="Id" Visible="false" />
                <telerik:GridBoundColumn DataField="periodto" HeaderText="To" DataFormatString="{0:dd-MM-yyyy}" />
                <telerik:GridBoundColumn DataField="numberofdays" HeaderText="Days" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
</asp:Content>
