<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="MstDepreciationMethods.aspx.cs" Inherits="MasterDepreciationMethods" Title="Depreciation Methods" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server" />
    <script type="text/javascript">
        // The key of the first checked row (its hidden id cell), or '' after telling the user.
        function CheckedId() {
            var boxes = el('<%= dgData.ClientID %>').getElementsByTagName('input');
            for (var i = 0; i < boxes.length; i++)
                if (boxes[i].type == 'checkbox' && boxes[i].checked) { var r = boxes[i]; while (r.tagName != 'TR') r = r.parentNode; return r.cells[3].textContent; }
            alert('Select a record.'); return '';
        }
        // Opens AddDepreciationMethods.aspx: A adds; E and V take the key of the first checked row.
        function OpenAdd(type, extra) {
            var url = 'AddDepreciationMethods.aspx?type=' + type + (extra || '');
            if (type != 'A') { var pid = CheckedId(); if (pid == '') return false; url += '&pid=' + encodeURIComponent(pid); }
            var pg = /[?&]pgID=([^&]*)/i.exec(location.search);
            return MDI.Open(pg ? pg[1] : '', url);
        }
    </script>
    <div class="pageTitle">Depreciation Methods</div>
    <telerik:RadToolBar ID="RadToolBar1" runat="server">
        <Items>
            <telerik:RadToolBarButton Value="E" CommandName="E"><ItemTemplate><a href="#" onclick="return OpenAdd('E');">Edit</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="V" CommandName="V"><ItemTemplate><a href="#" onclick="return OpenAdd('V');">View</a></ItemTemplate></telerik:RadToolBarButton>
        </Items>
    </telerik:RadToolBar>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView DataKeyNames="depmethod_pid" ClientDataKeyNames="depmethod_pid">
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="Select" />
                <telerik:GridBoundColumn DataField="depmethod_pid" HeaderText="Code" />
                <telerik:GridBoundColumn DataField="systemdepmethodname" HeaderText="Method" />
                <telerik:GridBoundColumn DataField="depmethodname" HeaderText="Name in this company" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
</asp:Content>
