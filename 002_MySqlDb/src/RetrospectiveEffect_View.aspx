<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="RetrospectiveEffect_View.aspx.cs" Inherits="RetrospectiveEffect_View" Title="Retrospective Changes" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server" />
    <div class="pageTitle">Retrospective Changes</div>
    <div class="tabs"><a href="#" onclick="return Mode('ASSET');">Asset</a> | <a href="#" onclick="return Mode('CAT');">Category</a> | <a href="#" onclick="return Mode('COMP');">Component</a></div>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView DataKeyNames="rcm_pid" ClientDataKeyNames="rcm_pid" CommandItemDisplay="Top">
            <CommandItemTemplate>
                <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick">
                    <Items>
                        <telerik:RadToolBarButton Text="Add" CommandName="A" Value="A" onclick="return OpenAdd('A');" />
                        <telerik:RadToolBarButton Text="Edit" CommandName="E" Value="E" onclick="return OpenAdd('E');" />
                        <telerik:RadToolBarButton Text="View" CommandName="V" Value="V" onclick="return OpenAdd('V');" />
                        <telerik:RadToolBarButton Text="Delete" CommandName="D" Value="D" />
                    </Items>
                </telerik:RadToolBar>
            </CommandItemTemplate>
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                <telerik:GridBoundColumn DataField="rcm_pid" HeaderText="Id" Display="false" />
                <telerik:GridBoundColumn DataField="dateofchange" HeaderText="Date of Change" DataFormatString="{0:dd-MM-yyyy}" />
                <telerik:GridBoundColumn DataField="dateofeffect" HeaderText="Date of Effect" DataFormatString="{0:dd-MM-yyyy}" />
                <telerik:GridBoundColumn DataField="book_fid" HeaderText="Book" />
                <telerik:GridBoundColumn DataField="description" HeaderText="Remarks" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    <script type="text/javascript">
        // The list shows one kind of change (Mode=ASSET, CAT or COMP); its Add page is the one for that kind.
        function PgID() { var pg = /[?&]pgID=([^&]*)/i.exec(location.search); return pg ? pg[1] : ''; }
        function CurMode() { var m = /[?&]Mode=([^&]*)/i.exec(location.search); return m ? m[1] : 'ASSET'; }
        function Mode(m) { var pg = /[?&]pgID=([^&]*)/i.exec(location.search); location.href = 'RetrospectiveEffect_View.aspx?pgID=' + (pg ? pg[1] : '') + '&Mode=' + m; return false; }
        if (!/[?&]Mode=/i.test(location.search)) Mode('ASSET');
        function AddPage() { return { ASSET: 'RetroAsset_Add.aspx', CAT: 'RetroAssetCategory_Add.aspx', COMP: 'RetroAssetComponent_Add.aspx' }[CurMode()]; }
    </script>
    <script type="text/javascript">
        // The key of the first checked row of the grid (its hidden id cell), '' when none is checked.
        function CheckedKey(cell) {
            var boxes = document.getElementById('<%= dgData.ClientID %>').getElementsByTagName('input');
            for (var i = 0; i < boxes.length; i++)
                if (boxes[i].type == 'checkbox' && boxes[i].checked && boxes[i].name.indexOf('SelectCheckBox') > 0) {
                    var row = boxes[i].parentNode; while (row.tagName != 'TR') row = row.parentNode;
                    return row.cells[cell].textContent.replace(/^\s+|\s+$/g, '');
                }
            return '';
        }
        // Opens the Add page of the mode?type=A, or E/V with the checked row's id as pid.
        function OpenAdd(type) {
            var pid = type == 'A' ? '' : CheckedKey(3);
            if (type != 'A' && pid == '') { alert('Please select a record.'); return false; }
            return MDI.Open(PgID(), AddPage() + '?type=' + type + (pid ? '&pid=' + encodeURIComponent(pid) : ''));
        }
    </script>
</asp:Content>
