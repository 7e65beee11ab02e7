<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="ClosingBalanceIT_View.aspx.cs" Inherits="ClosingBalanceIT_View" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <script type="text/javascript">
        // Opens ClosingBalanceIT-Edit.aspx (E or V) for the block balance of the first checked row.
        function OpenEdit(type) {
            var boxes = document.getElementById('ctl00_ContentPlaceHolder1_dgData').getElementsByTagName('input'), pid = '';
            for (var i = 0; i < boxes.length && pid == ''; i++)
                if (boxes[i].type == 'checkbox' && boxes[i].checked) { var r = boxes[i]; while (r.tagName != 'TR') r = r.parentNode; pid = r.cells[3].textContent; }
            if (pid == '') { alert('Select a record.'); return false; }
            var pg = /[?&]pgID=([^&]*)/i.exec(location.search);
            return MDI.Open(pg ? pg[1] : '', 'ClosingBalanceIT-Edit.aspx?type=' + type + '&pid=' + encodeURIComponent(pid));
        }
    </script>
    Period <asp:DropDownList ID="ddlPeriods" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPeriods_SelectedIndexChanged" />
    <a href="#" onclick="return OpenEdit('E');">Edit</a> <a href="#" onclick="return OpenEdit('V');">View</a>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView DataKeyNames="assetblockbalance_pid" ClientDataKeyNames="assetblockbalance_pid">
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="Select" />
                <telerik:GridBoundColumn DataField="assetblockbalance_pid" HeaderText="Id" />
                <telerik:GridBoundColumn DataField="headblockname" HeaderText="Head block" />
                <telerik:GridBoundColumn DataField="blockname" HeaderText="Block" />
                <telerik:GridBoundColumn DataField="blockopeningbal" HeaderText="Opening" />
                <telerik:GridBoundColumn DataField="depreciationfullrate" HeaderText="Dep. full" />
                <telerik:GridBoundColumn DataField="depreciationhalfrate" HeaderText="Dep. half" />
                <telerik:GridBoundColumn DataField="blockclosingbal" HeaderText="Closing" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
</asp:Content>
