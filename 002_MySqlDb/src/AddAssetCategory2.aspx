<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AddAssetCategory2.aspx.cs" Inherits="AddAssetCategory2" Title="Category Details" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server" />
    <script type="text/javascript">
        // Opens MasterDetailsOfCategory.aspx for the chosen category: A adds for the chosen book;
        // E and V take the detail key of the first checked row.
        function OpenAdd(type) {
            var cat = el('<%= ddlAssetcategory.ClientID %>');
            if (cat.value == '0' || cat.value == '') { alert('Select a category.'); return false; }
            var url = 'MasterDetailsOfCategory.aspx?type=' + type + '&catid=' + cat.value + '&catname=' + encodeURIComponent(cat.options[cat.selectedIndex].text);
            if (type == 'A') url += '&bookId=' + encodeURIComponent(el('<%= ddlBook.ClientID %>').value);
            else {
                var boxes = el('<%= dgData.ClientID %>').getElementsByTagName('input'), pid = '';
                for (var i = 0; i < boxes.length && pid == ''; i++)
                    if (boxes[i].type == 'checkbox' && boxes[i].checked) { var r = boxes[i]; while (r.tagName != 'TR') r = r.parentNode; pid = r.cells[5].textContent; }
                if (pid == '') { alert('Select a record.'); return false; }
                url += '&pid=' + encodeURIComponent(pid);
            }
            var pg = /[?&]pgID=([^&]*)/i.exec(location.search);
            return MDI.Open(pg ? pg[1] : '', url);
        }
    </script>
    <table class="dataEntry">
        <tr><td>Asset Category</td><td><asp:DropDownList ID="ddlAssetcategory" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlAssetcategory_SelectedIndexChanged" /></td></tr>
        <tr><td>Book</td><td><asp:DropDownList ID="ddlBook" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBook_SelectedIndexChanged" /></td></tr>
    </table>
    <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick">
        <Items>
            <telerik:RadToolBarButton Value="A" CommandName="A"><ItemTemplate><a href="#" onclick="return OpenAdd('A');">Add</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="E" CommandName="E"><ItemTemplate><a href="#" onclick="return OpenAdd('E');">Edit</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="V" CommandName="V"><ItemTemplate><a href="#" onclick="return OpenAdd('V');">View</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="D" CommandName="D" Text="Delete" />
        </Items>
    </telerik:RadToolBar>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView DataKeyNames="assetcategorydetail_pid" ClientDataKeyNames="assetcategorydetail_pid">
            <Columns>
                <telerik:GridBoundColumn DataField="systembookname" HeaderText="Book" />
                <telerik:GridBoundColumn DataField="period_fid" HeaderText="Period Id" Display="false" />
                <telerik:GridClientSelectColumn UniqueName="Select" />
                <telerik:GridBoundColumn DataField="assetcategorydetail_pid" HeaderText="Id" Display="false" />
                <telerik:GridBoundColumn DataField="period" HeaderText="Period" />
                <telerik:GridBoundColumn DataField="depmethodname" HeaderText="Method" />
                <telerik:GridBoundColumn DataField="deprate" HeaderText="Rate" />
                <telerik:GridTemplateColumn HeaderText="Shift"><ItemTemplate><asp:CheckBox ID="chkShift" runat="server" Enabled="false" Checked='<%# check(Eval("shiftapplicable")) %>' /></ItemTemplate></telerik:GridTemplateColumn>
                <telerik:GridBoundColumn DataField="doubledeprate" HeaderText="Double Shift Rate" />
                <telerik:GridBoundColumn DataField="tripledeprate" HeaderText="Triple Shift Rate" />
                <telerik:GridBoundColumn DataField="writeoffbelowlimit" HeaderText="Write-off Limit" />
                <telerik:GridBoundColumn DataField="writeoffwdvpercent" HeaderText="Write-off WDV %" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    <input type="hidden" id="hdnId" runat="server" />
</asp:Content>
