<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="ViewAssetUse.aspx.cs" Inherits="ViewAssetUse" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // The assets whose shifts are kept: the checked ones open AssetUse.aspx for the days from..to (A edits, V views).
        function OpenUse(type) {
            var boxes = document.getElementById('ctl00_ContentPlaceHolder1_dgData').getElementsByTagName('input'), ids = [], code = '';
            for (var i = 0; i < boxes.length; i++)
                if (boxes[i].type == 'checkbox' && boxes[i].checked) { var r = boxes[i]; while (r.tagName != 'TR') r = r.parentNode; if (r.cells.length < 5) continue; ids.push(r.cells[r.cells.length - 1].textContent.trim()); code = r.cells[3].textContent.trim(); }
            if (ids.length == 0) { alert('Select a record.'); return false; }
            var f = document.getElementById('ctl00_ContentPlaceHolder1_txtFrom').value, t = document.getElementById('ctl00_ContentPlaceHolder1_txtTo').value;
            var pg = /[?&]pgID=([^&]*)/i.exec(location.search);
            return MDI.Open(pg ? pg[1] : '', 'AssetUse.aspx?type=' + type + '&id=' + ids.join(',') + '&sdate=' + f + '&edate=' + t + '&assetcode=' + encodeURIComponent(code));
        }
        function FilterDone() { __doPostBack('ctl00$ContentPlaceHolder1$dgData', 'Page$0'); }
    </script>
    From <asp:TextBox ID="txtFrom" runat="server" /> to <asp:TextBox ID="txtTo" runat="server" />
    <input type="button" value="Shifts" onclick="return OpenUse('A');" /> <input type="button" value="View" onclick="return OpenUse('V');" />
    <input type="button" value="Filter" onclick="return OpenFilter();" />
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" Visible="false" />
    Rows per page <asp:TextBox ID="txtPager" runat="server" Text="10" /> <asp:Button ID="btnPaging" runat="server" Text="Go" OnClick="btnPaging_Click" />
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView DataKeyNames="assetdetail_pid" ClientDataKeyNames="assetdetail_pid">
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="Select" />
                <telerik:GridBoundColumn DataField="assetcode" HeaderText="Asset Code" />
                <telerik:GridBoundColumn DataField="assetdetaildescription" HeaderText="Description" />
                <telerik:GridBoundColumn DataField="purchasedate" HeaderText="Purchase Date" DataFormatString="{0:dd/MM/yyyy}" />
                <telerik:GridBoundColumn DataField="assetdetail_pid" HeaderText="Id" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    <input type="hidden" id="hdnFilterIds" runat="server" />
</asp:Content>
