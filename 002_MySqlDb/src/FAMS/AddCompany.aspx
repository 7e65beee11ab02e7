<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AddCompany.aspx.cs" Inherits="FAMS.AddCompany" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <asp:UpdatePanel ID="updActionMessage1" runat="server"><ContentTemplate><msg:ActionMessage ID="ActionMessage1" runat="server" /></ContentTemplate></asp:UpdatePanel>
    <script type="text/javascript">
        // Opens AddCompany2.aspx for the selected (or checked) company: E edits, V views.
        function OpenWindow(type) {
            var g = SG_Grids['dgData'], pid = g ? (g.activeKey || g.selected.split(',')[1] || '') : '';
            if (pid == '') { alert('Select a record.'); return false; }
            var pg = /[?&]pgID=([^&]*)/i.exec(location.search);
            MDI.Open(pg ? pg[1] : '', '../AddCompany2.aspx?type=' + type + '&pid=' + encodeURIComponent(pid));
            return false;
        }
    </script>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Panel ID="pnlDataGrid" runat="server">
                <asp:DataGrid ID="dgData" runat="server" AutoGenerateColumns="false" DataKeyField="company_pid" AllowSorting="true" OnItemCommand="dgData_ItemCommand">
                    <Columns>
                        <asp:BoundColumn DataField="company_pid" HeaderText="Id" SortExpression="company_pid" />
                        <asp:BoundColumn DataField="companycode" HeaderText="Code" SortExpression="companycode" />
                        <asp:BoundColumn DataField="companyname" HeaderText="Company" SortExpression="companyname" />
                        <asp:BoundColumn DataField="currency" HeaderText="Currency" SortExpression="currency" />
                    </Columns>
                </asp:DataGrid>
                <sg:GridExtender ID="GridExtender1" runat="server" OnSortColumn="GridExtender1_SortColumn" OnPageIndexChanged="GridExtender1_PageIndexChanged">
                    <sg:GridProps GridId="dgData" EnableExtender="true" ShowRowHeader="true" RowHeaderSelectable="true" />
                </sg:GridExtender>
            </asp:Panel>
            <asp:Button ID="btnEdit" runat="server" Text="Edit" />
            <asp:Button ID="btnView" runat="server" Text="View" />
            <asp:Button ID="btnReload" runat="server" Text="Reload" OnClick="btnReload_Click" style="display:none" />
            <input type="hidden" id="hdnId" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
