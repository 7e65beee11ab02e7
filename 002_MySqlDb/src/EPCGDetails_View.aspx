<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="EPCGDetails_View.aspx.cs" Inherits="EPCGDetail_View" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server" />
    <script type="text/javascript">
        // The exports made against an EPCG asset (?AID=): add, edit, view in EPCGDetail_Add.aspx; delete here.
        function Picked() {
            var boxes = document.getElementById('ctl00_ContentPlaceHolder1_dgData').getElementsByTagName('input'), id = '';
            for (var i = 0; i < boxes.length && id == ''; i++)
                if (boxes[i].type == 'checkbox' && boxes[i].checked) { var r = boxes[i]; while (r.tagName != 'TR') r = r.parentNode; id = r.cells[r.cells.length - 1].textContent.trim(); }
            if (id == '') alert('Select a record.');
            return id;
        }
        function Open(url) { var pg = /[?&]pgID=([^&]*)/i.exec(location.search); return MDI.Open(pg ? pg[1] : '', url); }
        function OpenAdd(t) {
            var aid = /[?&]AID=([^&]*)/i.exec(location.search)[1], url = 'EPCGDetail_Add.aspx?type=' + t + '&AID=' + aid;
            if (t != 'A') { var id = Picked(); if (id == '') return false; url += '&ExpID=' + id; }
            return Open(url);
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
        <MasterTableView DataKeyNames="exp_pid" ClientDataKeyNames="exp_pid">
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="Select" />
                <telerik:GridBoundColumn DataField="invoiceno" HeaderText="Invoice No" />
                <telerik:GridBoundColumn DataField="invoicedate" HeaderText="Invoice Date" DataFormatString="{0:dd/MM/yyyy}" />
                <telerik:GridBoundColumn DataField="amount" HeaderText="Amount" />
                <telerik:GridBoundColumn DataField="description" HeaderText="Description" />
                <telerik:GridBoundColumn DataField="exp_pid" HeaderText="Id" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    <input type="hidden" id="hdnStatus" runat="server" />
</asp:Content>
