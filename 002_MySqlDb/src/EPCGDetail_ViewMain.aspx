<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="EPCGDetail_ViewMain.aspx.cs" Inherits="EPCGDetail_ViewMain" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server" />
    <script type="text/javascript">
        // The EPCG assets (EPCG tab of AddAsset) with their export obligation and what is pending; the checked one opens its exports.
        function Picked() {
            var boxes = document.getElementById('ctl00_ContentPlaceHolder1_dgData').getElementsByTagName('input'), id = '';
            for (var i = 0; i < boxes.length && id == ''; i++)
                if (boxes[i].type == 'checkbox' && boxes[i].checked) { var r = boxes[i]; while (r.tagName != 'TR') r = r.parentNode; id = r.cells[r.cells.length - 1].textContent.trim(); }
            if (id == '') alert('Select a record.');
            return id;
        }
        function Open(url) { var pg = /[?&]pgID=([^&]*)/i.exec(location.search); return MDI.Open(pg ? pg[1] : '', url); }
        function OpenExports(t) { var id = Picked(); return id == '' ? false : Open('EPCGDetails_View.aspx?type=' + t + '&AID=' + id); }
    </script>
    <asp:TextBox ID="txtSearch" runat="server" />
    <asp:DropDownList ID="ddlSearch" runat="server"><asp:ListItem Value="0" Text="Equals" /><asp:ListItem Value="1" Text="Starts with" /><asp:ListItem Value="2" Text="Contains" Selected="True" /><asp:ListItem Value="3" Text="Ends with" /></asp:DropDownList>
    <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
    <input type="button" value="Export Details" onclick="return OpenExports('E');" /> <input type="button" value="View" onclick="return OpenExports('V');" />
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView DataKeyNames="assetdetail_pid" ClientDataKeyNames="assetdetail_pid">
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="Select" />
                <telerik:GridBoundColumn DataField="assetcode" HeaderText="Asset Code" />
                <telerik:GridBoundColumn DataField="assetdetaildescription" HeaderText="Description" />
                <telerik:GridBoundColumn DataField="licenseno" HeaderText="Licence" />
                <telerik:GridBoundColumn DataField="totalobligation" HeaderText="Total Obligation" />
                <telerik:GridBoundColumn DataField="pending" HeaderText="Pending" />
                <telerik:GridBoundColumn DataField="assetdetail_pid" HeaderText="Id" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
</asp:Content>
