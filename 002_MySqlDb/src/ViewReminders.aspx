<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="ViewReminders.aspx.cs" Inherits="ViewReminders" Title="Reminders" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server" />
    <input type="hidden" id="hdnWildCard" runat="server" />
    <input type="hidden" id="hdnId" runat="server" />
    <div class="pageTitle">Reminders</div>
    <asp:Panel ID="pnlHead" runat="server">
        <asp:CheckBox ID="chkDate" runat="server" Text="Between" />
        <asp:Label ID="lblFrom" runat="server" /> <asp:TextBox ID="txtFrom" runat="server" MaxLength="10" />
        <asp:Label ID="lblTo" runat="server" /> <asp:TextBox ID="txtTo" runat="server" MaxLength="10" />
        <asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
    </asp:Panel>
    <telerik:RadTabStrip ID="tabCourse" runat="server" OnTabClick="tabCourse_TabClick">
        <Tabs>
            <telerik:RadTab Text="AMC" /><telerik:RadTab Text="Insurance" /><telerik:RadTab Text="Warranty" /><telerik:RadTab Text="Lease" />
            <telerik:RadTab Text="Asset Expiry" /><telerik:RadTab Text="Excise Certificate" /><telerik:RadTab Text="Miscellaneous" /><telerik:RadTab Text="Attended" />
        </Tabs>
    </telerik:RadTabStrip>
    <asp:Panel ID="pnlType" runat="server">
        Type <asp:DropDownList ID="ddlType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlType_SelectedIndexChanged" />
    </asp:Panel>
    <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick">
        <Items>
            <telerik:RadToolBarButton Value="A" CommandName="A"><ItemTemplate><a href="#" onclick="return OpenReminder('A');">Add</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="E" CommandName="E"><ItemTemplate><a href="#" onclick="return OpenReminder('E');">Edit</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="V" CommandName="V"><ItemTemplate><a href="#" onclick="return OpenReminder('V');">View</a></ItemTemplate></telerik:RadToolBarButton>
            <telerik:RadToolBarButton Value="Save" CommandName="Save" Text="Mark Attended" />
        </Items>
    </telerik:RadToolBar>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView>
            <Columns>
                <telerik:GridBoundColumn DataField="reminder_pid" UniqueName="reminder_pid" Visible="false" />
                <telerik:GridBoundColumn DataField="remindermaster_fid" UniqueName="remindermaster_fid" Visible="false" />
                <telerik:GridBoundColumn DataField="type_fid" UniqueName="type_fid" Visible="false" />
                <telerik:GridBoundColumn DataField="remindermaster_name" UniqueName="remindermaster_name" HeaderText="Type" />
                <telerik:GridClientSelectColumn UniqueName="Mark_Unmark" />
                <telerik:GridBoundColumn DataField="reminderdetails" UniqueName="reminderdetails" HeaderText="Details" />
                <telerik:GridBoundColumn DataField="description" UniqueName="description" HeaderText="Description" />
                <telerik:GridBoundColumn DataField="set_date" UniqueName="set_date" HeaderText="Set Date" />
                <telerik:GridBoundColumn DataField="reminder_date" UniqueName="reminder_date" HeaderText="Reminder Date" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    <script type="text/javascript">
        // The toolbar opens Reminder.aspx in an MDI window: A adds, E and V take the reminder id
        // (hidden first column) of the first checked row; the window reloads this list when it saves.
        function OpenReminder(type) {
            var url = 'Reminder.aspx?type=' + type;
            if (type != 'A') {
                var boxes = document.getElementById('<%= dgData.ClientID %>').getElementsByTagName('input'), id = '';
                for (var i = 0; i < boxes.length && id == ''; i++)
                    if (boxes[i].type == 'checkbox' && boxes[i].checked) { var r = boxes[i]; while (r.tagName != 'TR') r = r.parentNode; id = r.cells[2].textContent; }
                if (id == '') { alert('Please select a record.'); return false; }
                url += '&id=' + encodeURIComponent(id);
            }
            var pg = /[?&]pgID=([^&]*)/i.exec(location.search);
            return MDI.Open(pg ? pg[1] : '62', url);
        }
        // "Between" takes a to-date; the dates are dd-mm-yyyy (the date panel is hidden for type R).
        function EnableDate() {
            var to = document.getElementById('<%= txtTo.ClientID %>'), chk = document.getElementById('<%= chkDate.ClientID %>');
            if (to && chk) to.disabled = !chk.checked;
            return true;
        }
        function CheckDate() {
            var d = [document.getElementById('<%= txtFrom.ClientID %>')];
            if (document.getElementById('<%= chkDate.ClientID %>').checked) d.push(document.getElementById('<%= txtTo.ClientID %>'));
            for (var i = 0; i < d.length; i++)
                if (!isDate(d[i].value)) { alert('Please enter the date as dd-mm-yyyy.'); d[i].focus(); return false; }
            return true;
        }
        EnableDate();
    </script>
</asp:Content>
