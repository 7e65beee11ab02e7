<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="LetterDesigner_View.aspx.cs" Inherits="LetterDesigner_View" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server" />
    <script type="text/javascript">
        // Opens LetterDesigner_Add.aspx: A adds; E and V take the key of the first checked row.
        function OpenAdd(type) {
            var url = 'LetterDesigner_Add.aspx?PageType=' + type;
            if (type != 'A') {
                var boxes = document.getElementById('ctl00_ContentPlaceHolder1_dgData').getElementsByTagName('input'), pid = '';
                for (var i = 0; i < boxes.length && pid == ''; i++)
                    if (boxes[i].type == 'checkbox' && boxes[i].checked) { var r = boxes[i]; while (r.tagName != 'TR') r = r.parentNode; pid = r.cells[3].textContent; }
                if (pid == '') { alert('Select a record.'); return false; }
                url += '&ID=' + encodeURIComponent(pid);
            }
            var pg = /[?&]pgID=([^&]*)/i.exec(location.search);
            return MDI.Open(pg ? pg[1] : '', url);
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
        <MasterTableView DataKeyNames="letter_pid" ClientDataKeyNames="letter_pid">
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="Select" />
                <telerik:GridBoundColumn DataField="letter_pid" HeaderText="Id" />
                <telerik:GridBoundColumn DataField="lettercode" HeaderText="Code" />
                <telerik:GridBoundColumn DataField="lettername" HeaderText="Letter" />
                <telerik:GridBoundColumn DataField="lettersubject" HeaderText="Subject" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
</asp:Content>
