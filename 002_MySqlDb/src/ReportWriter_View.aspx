<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="ReportWriter_View.ascx.cs" Inherits="ReportWriter_View" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnImport" ControlName="Import" ApplyRights="true" />
        <rm:RightsProps ControlId="btnExport" ControlName="Export" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // The report of the first checked row (rptmain_pid in the Id cell, after the grid's two hidden cells and the check box); 0 for a new one.
        function SelectedReport() {
            var boxes = el('ctl00_ContentPlaceHolder1_dgData').getElementsByTagName('input');
            for (var i = 0; i < boxes.length; i++)
                if (boxes[i].type == 'checkbox' && boxes[i].checked) { var r = boxes[i]; while (r.tagName != 'TR') r = r.parentNode; return r.cells[3].textContent; }
            return '';
        }
        // Opens the report (A new, E edit, V view), its conditions (P print) or its options (O) for the chosen master report.
        function OpenReport(type) {
            var master = el('ctl00_ContentPlaceHolder1_ddlRpt').value, id = type == 'A' ? '0' : SelectedReport();
            if (id == '') { alert('Select a record.'); return false; }
            var page = type == 'P' ? 'ReportWriter_Conditions.aspx' : type == 'O' ? 'ReportWriter_Options.aspx' : 'ReportWriter.aspx';
            var pg = /[?&]pgID=([^&]*)/i.exec(location.search);
            return MDI.Open(pg ? pg[1] : '', page + '?type=' + type + '&RptMainID=' + id + '&MasterID=' + master + (type == 'O' ? '&FromRPt=1' : ''));
        }
        // Copy: the new report's name goes to hdnName before the toolbar posts.
        function AskName() {
            var n = prompt('Name of the copy:', ''); if (!n) return false;
            el('ctl00_ContentPlaceHolder1_hdnName').value = n; return true;
        }
        window.onload = function () { if (el('ctl00_ContentPlaceHolder1_hdnPrint').value == '1') OpenPrint(); };
    </script>
    Report <asp:DropDownList ID="ddlRpt" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlRpt_SelectedIndexChanged" />
    <asp:Button ID="btnImport" runat="server" Text="Import" OnClick="btnImport_Click" />
    <asp:Button ID="btnExport" runat="server" Text="Export" OnClick="btnExport_Click" />
    <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick">
        <Items>
            <telerik:RadToolBarButton Value="A" CommandName="A"><ItemTemplate><a href="#" onclick="return OpenReport('A');">Add</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="E" CommandName="E"><ItemTemplate><a href="#" onclick="return OpenReport('E');">Edit</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="V" CommandName="V"><ItemTemplate><a href="#" onclick="return OpenReport('V');">View</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="O" CommandName="O"><ItemTemplate><a href="#" onclick="return OpenReport('O');">Options</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="R" CommandName="R"><ItemTemplate><a href="#" onclick="return OpenReport('P');">Print</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="MK" CommandName="MK" Text="Copy" onclick="return AskName();" />
            <telerik:RadToolBarButton Value="D" CommandName="D" Text="Delete" />
            <telerik:RadToolBarButton Value="P" CommandName="P" Text="Master List" />
        </Items>
    </telerik:RadToolBar>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView DataKeyNames="rptmain_pid" ClientDataKeyNames="rptmain_pid">
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="Select" />
                <telerik:GridBoundColumn DataField="rptmain_pid" HeaderText="Id" />
                <telerik:GridBoundColumn DataField="rptname" HeaderText="Report" />
                <telerik:GridBoundColumn DataField="rpttitle" HeaderText="Title" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    <input type="hidden" id="hdnName" runat="server" />
    <input type="hidden" id="hdnPrint" runat="server" />
</asp:Content>
