<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="MasterAssetCategory.aspx.cs" Inherits="TelerikMasterAssetCategory" Title="Asset Categories" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server" />
    <script type="text/javascript">
        // ?Mode=Main lists the categories (with their head category), otherwise the sub categories.
        var mode = (/[?&]Mode=([^&]*)/.exec(location.search) || [0, 'Sub'])[1];
        function Checked() {
            var boxes = document.getElementById('<%= dgData.ClientID %>').getElementsByTagName('input');
            for (var i = 0; i < boxes.length; i++)
                if (boxes[i].type == 'checkbox' && boxes[i].checked) { var r = boxes[i]; while (r.tagName != 'TR') r = r.parentNode; return r; }
            alert('Select a record.'); return null;
        }
        function Open(url) {
            var pg = /[?&]pgID=([^&]*)/i.exec(location.search);
            return MDI.Open(pg ? pg[1] : '', url);
        }
        // Opens AddAssetCetegory.aspx: A adds; E and V take the key of the first checked row.
        function OpenAdd(type) {
            var url = 'AddAssetCetegory.aspx?type=' + type + '&Mode=' + mode;
            if (type != 'A') { var r = Checked(); if (!r) return false; url += '&pid=' + encodeURIComponent(r.cells[3].textContent); }
            return Open(url);
        }
        // A category's depreciation per book (AddAssetCategory2.aspx).
        function OpenDetails() {
            var r = Checked(); if (!r) return false;
            return Open('AddAssetCategory2.aspx?type=A&Mode=' + mode + '&pid=' + encodeURIComponent(r.cells[3].textContent));
        }
    </script>
    <div class="pageTitle"><a href="?Mode=Main&amp;pgID=<%= HttpUtility.UrlEncode(Request.QueryString["pgID"]) %>&amp;lvl=<%= HttpUtility.UrlEncode(Request.QueryString["lvl"]) %>">Asset Categories</a> | <a href="?Mode=Sub&amp;pgID=<%= HttpUtility.UrlEncode(Request.QueryString["pgID"]) %>&amp;lvl=<%= HttpUtility.UrlEncode(Request.QueryString["lvl"]) %>">Sub Categories</a></div>
    <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick">
        <Items>
            <telerik:RadToolBarButton Value="A" CommandName="A"><ItemTemplate><a href="#" onclick="return OpenAdd('A');">Add</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="E" CommandName="E"><ItemTemplate><a href="#" onclick="return OpenAdd('E');">Edit</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="V" CommandName="V"><ItemTemplate><a href="#" onclick="return OpenAdd('V');">View</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="R" CommandName="R"><ItemTemplate><a href="#" onclick="return OpenDetails();">Rates</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="T"><ItemTemplate><a href="#" onclick="return OpenPopup('Tree.aspx?type=Category&amp;todo=del', 400, 500);">Delete (Tree)</a></ItemTemplate></telerik:RadToolBarButton>
        </Items>
    </telerik:RadToolBar>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView DataKeyNames="assetcategory_pid" ClientDataKeyNames="assetcategory_pid">
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="Select" />
                <telerik:GridBoundColumn DataField="assetcategory_pid" HeaderText="Id" />
                <telerik:GridBoundColumn DataField="assetcategoryname" HeaderText="Category" />
                <telerik:GridBoundColumn DataField="assetcategorycode" HeaderText="Code" />
                <telerik:GridBoundColumn DataField="parentassetcategoryname" UniqueName="parentassetcategoryname" HeaderText="Parent Category" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
</asp:Content>
