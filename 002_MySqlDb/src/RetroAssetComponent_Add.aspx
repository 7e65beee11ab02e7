<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="RetroAssetComponent_Add.aspx.cs" Inherits="RetroAssetComponent_Add" Title="Retrospective Change of Components" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <div class="pageTitle">Retrospective Change of Components</div>
    <table class="dataEntry">
        <tr><td>Book</td><td><asp:DropDownList ID="ddlBook" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBook_SelectedIndexChanged" /></td></tr>
        <tr><td>Date of Change</td><td><asp:TextBox ID="txtDC" runat="server" /></td></tr>
        <tr><td>Date of Effect</td><td><asp:DropDownList ID="ddlSubPeriods" runat="server" /></td></tr>
        <tr><td>Remarks</td><td><asp:TextBox ID="txtRemarks" runat="server" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkUpdate" runat="server" Text="Update the changes in the masters" /></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <input type="hidden" id="hdnId" runat="server" />
    <input type="hidden" id="hdnIsClose" runat="server" />
    <input type="hidden" id="hdnUpdateOld" runat="server" value="0" />
    <input type="hidden" id="hdnComps" runat="server" />
    <asp:Button ID="btnSubmitComp" runat="server" Text="Add" OnClick="btnSubmitComp_Click" style="display:none" />
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView DataKeyNames="rcd_pid" ClientDataKeyNames="rcd_pid" CommandItemDisplay="Top">
            <CommandItemTemplate>
                <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick">
                    <Items>
                        <telerik:RadToolBarButton Text="Add" CommandName="AA" Value="AA" onclick="return AddAssets();" />
                        <telerik:RadToolBarButton Text="Delete" CommandName="D" Value="D" />
                        <telerik:RadToolBarButton Text="Calculate" CommandName="Calulation" Value="Calulation" />
                        <telerik:RadToolBarButton Value="dropdown"><ItemTemplate><asp:DropDownList ID="ddlRep" runat="server"><asp:ListItem Value="false" Text="Summary" /><asp:ListItem Value="true" Text="Details" /></asp:DropDownList></ItemTemplate></telerik:RadToolBarButton>
                        <telerik:RadToolBarButton Text="Profit/Loss" CommandName="PL" Value="PL" />
                    </Items>
                </telerik:RadToolBar>
            </CommandItemTemplate>
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                <telerik:GridBoundColumn DataField="entityid" HeaderText="Component" Display="false" />
                <telerik:GridBoundColumn DataField="assetcode" HeaderText="Asset Code" />
                <telerik:GridBoundColumn DataField="assetdetaildescription" HeaderText="Description" />
                <telerik:GridBoundColumn DataField="oldrate" HeaderText="Old Rate" />
                <telerik:GridBoundColumn DataField="olddepmethod" HeaderText="Old Method" />
                <telerik:GridTemplateColumn HeaderText="New Method"><ItemTemplate><asp:DropDownList ID="ddlDep" runat="server" DataSource='<%# LoadDepMethod() %>' DataTextField="depmethodname" DataValueField="depmethod_pid" SelectedValue='<%# Eval("newdepmethod") %>' AppendDataBoundItems="true"><asp:ListItem Value="" Text="" /></asp:DropDownList></ItemTemplate></telerik:GridTemplateColumn>
                <telerik:GridTemplateColumn HeaderText="New Rate"><ItemTemplate><telerik:RadNumericTextBox ID="txtRate" runat="server" Text='<%# Eval("newrate") %>' /></ItemTemplate></telerik:GridTemplateColumn>
                <telerik:GridBoundColumn DataField="rcd_pid" HeaderText="Id" Display="false" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    <script type="text/javascript">
        function PgID() { var pg = /[?&]pgID=([^&]*)/i.exec(location.search); return pg ? pg[1] : ''; }
        // The saved record's id (hdnId): the asset picker adds rows to it.
        function SavedId() { var id = document.getElementById('<%= hdnId.ClientID %>').value; if (id == '' || id == '0') { alert('Please save the record first.'); return ''; } return id; }
        // The picker gives back the chosen ids: they go to hdnComps and btnSubmitComp posts them.
        function SetSelected(ids) { document.getElementById('<%= hdnComps.ClientID %>').value = ids; document.getElementById('<%= btnSubmitComp.ClientID %>').click(); }
        function AddAssets() { var id = SavedId(); return id != '' && MDI.Open(PgID(), 'assetcommon.aspx?type=Retro&SubType=Component&id=' + id); }
        // After Profit/Loss the page sets hdnIsClose=2: the report opens through Print.aspx.
        window.onload = function () { if (document.getElementById('<%= hdnIsClose.ClientID %>').value == '2') window.open('Print.aspx', '_blank'); };
    </script>
</asp:Content>
