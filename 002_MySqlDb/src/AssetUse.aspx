<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AssetUse.aspx.cs" Inherits="AssetUse" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <script type="text/javascript">
        // The shifts an asset worked each day (?id=<asset ids>&sdate&edate dd-mm-yyyy): not used, single, double or triple.
        // The list sets the days' choice for every day checked in the first column.
        function Boxes(name) { var r = [], all = document.getElementsByTagName('input'); for (var i = 0; i < all.length; i++) if (all[i].id && all[i].id.indexOf('_' + name) > 0) r.push(all[i]); return r; }
        function Enablethis(name, box, i) {
            if (!box.checked) return true;
            var names = ['chkNA', 'chkGS', 'chkDS', 'chkTS'];
            for (var n = 0; n < names.length; n++) { var b = Boxes(names[n])[i]; if (b && b != box) b.checked = false; }
            return true;
        }
        function SetDefault() {
            var v = document.getElementById('ctl00_ContentPlaceHolder1_cboListDays').value, all = Boxes('chkALL'), names = { 0: 'chkNA', 9: 'chkGS', 1: 'chkDS', 2: 'chkTS' };
            for (var i = 0; i < all.length; i++) if (all[i].checked) { var b = Boxes(names[v])[i]; if (b) { b.checked = true; Enablethis(names[v], b, i); } }
            return true;
        }
    </script>
    <asp:Label ID="lblshift" runat="server" />
    Set checked days to <asp:DropDownList ID="cboListDays" runat="server"><asp:ListItem Value="9" Text="Single shift" /><asp:ListItem Value="1" Text="Double shift" /><asp:ListItem Value="2" Text="Triple shift" /><asp:ListItem Value="0" Text="Not used" /></asp:DropDownList>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource" OnItemDataBound="dgData_ItemDataBound">
        <MasterTableView DataKeyNames="assetshift_pid">
            <Columns>
                <telerik:GridBoundColumn DataField="assetshift_pid" HeaderText="Id" Display="false" />
                <telerik:GridBoundColumn DataField="shiftused" HeaderText="Shift" Display="false" />
                <telerik:GridTemplateColumn HeaderText="All"><ItemTemplate><asp:CheckBox ID="chkALL" runat="server" /></ItemTemplate></telerik:GridTemplateColumn>
                <telerik:GridBoundColumn DataField="shiftdate" HeaderText="Date" DataFormatString="{0:dd-MM-yyyy}" />
                <telerik:GridTemplateColumn HeaderText="Not used"><ItemTemplate><asp:CheckBox ID="chkNA" runat="server" /></ItemTemplate></telerik:GridTemplateColumn>
                <telerik:GridTemplateColumn HeaderText="Single"><ItemTemplate><asp:CheckBox ID="chkGS" runat="server" /></ItemTemplate></telerik:GridTemplateColumn>
                <telerik:GridTemplateColumn HeaderText="Double"><ItemTemplate><asp:CheckBox ID="chkDS" runat="server" /></ItemTemplate></telerik:GridTemplateColumn>
                <telerik:GridTemplateColumn HeaderText="Triple"><ItemTemplate><asp:CheckBox ID="chkTS" runat="server" /></ItemTemplate></telerik:GridTemplateColumn>
                <telerik:GridBoundColumn DataField="shiftday" HeaderText="Day" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnClose" runat="server" Text="Close" />
    <input type="hidden" id="hdnClose" runat="server" />
</asp:Content>
