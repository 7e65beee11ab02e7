<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="ShowRates.aspx.cs" Inherits="ShowRates" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <script type="text/javascript">
        // The depreciation rates of an asset (?pid=<asset detail id>) per period of the chosen book; E edits a checked row.
        function OpenEdit(type) {
            var boxes = document.getElementById('ctl00_ContentPlaceHolder1_dgData').getElementsByTagName('input'), r = null;
            for (var i = 0; i < boxes.length && !r; i++) if (boxes[i].type == 'checkbox' && boxes[i].checked && boxes[i].id.indexOf('SelectCheckBox') > 0) { r = boxes[i]; while (r.tagName != 'TR') r = r.parentNode; }
            if (!r) { alert('Select a record.'); return false; }
            var n = r.cells.length, book = document.getElementById('ctl00_ContentPlaceHolder1_ddlBook').value;
            var pg = /[?&]pgID=([^&]*)/i.exec(location.search);
            return MDI.Open(pg ? pg[1] : '', 'EditShowRates.aspx?type=' + type + '&assetdetailid=' + document.getElementById('ctl00_ContentPlaceHolder1_hdnId').value
                + '&assetrateid=' + r.cells[n - 2].textContent.trim() + '&period=' + r.cells[n - 1].textContent.trim() + '&book=' + book);
        }
    </script>
    Book <asp:DropDownList ID="ddlBook" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBook_SelectedIndexChanged" />
    <input type="button" value="Edit" onclick="return OpenEdit('<%= Visibility() ? "E" : "V" %>');" /> <input type="button" value="View" onclick="return OpenEdit('V');" />
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView DataKeyNames="assetrate_pid" ClientDataKeyNames="assetrate_pid">
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="Select" />
                <telerik:GridBoundColumn DataField="period" HeaderText="Period" />
                <telerik:GridBoundColumn DataField="depmethodname" HeaderText="Method" />
                <telerik:GridBoundColumn DataField="deprate" HeaderText="Rate" />
                <telerik:GridTemplateColumn HeaderText="Default rate"><ItemTemplate><asp:CheckBox ID="chkDefault" runat="server" Enabled="false" Checked='<%# check(Eval("defaultdeprate")) %>' /></ItemTemplate></telerik:GridTemplateColumn>
                <telerik:GridBoundColumn DataField="addldeprate" HeaderText="Additional rate" />
                <telerik:GridBoundColumn DataField="doubleshiftdeprate" HeaderText="Double shift" />
                <telerik:GridBoundColumn DataField="tripleshiftdeprate" HeaderText="Triple shift" />
                <telerik:GridBoundColumn DataField="assetrate_pid" HeaderText="Id" />
                <telerik:GridBoundColumn DataField="period_pid" HeaderText="Period Id" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    <input type="hidden" id="hdnId" runat="server" />
</asp:Content>
