<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="Impairment_Add.aspx.cs" Inherits="FAMS.Impairment_Add" Title="Impairment" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server" UIPage="../AssignRights.aspx">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
        <rm:RightsProps ControlId="btnSave" ControlName="Save" ApplyRights="true" />
    </rm:RightsManager>
    <div class="pageTitle">Impairment</div>
    <asp:Panel ID="pnlDataEntry" runat="server">
    <table class="dataEntry">
        <tr><td><asp:Label ID="Label1" runat="server" Text="Book" /></td><td><asp:DropDownList ID="ddlBook" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label2" runat="server" Text="Date" /></td><td><asp:TextBox ID="txtDate" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label4" runat="server" Text="Remarks" /></td><td><asp:TextBox ID="txtRemarks" runat="server" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkStop" runat="server" Text="Stop depreciation" /></td></tr>
    </table>
    </asp:Panel>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView DataKeyNames="impdtl_pid" ClientDataKeyNames="impdtl_pid" CommandItemDisplay="Top">
            <CommandItemTemplate>
                <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick">
                    <Items>
                        <telerik:RadToolBarButton Text="Add Assets" CommandName="AA" Value="AA" onclick="return AddAssets();" />
                        <telerik:RadToolBarButton Text="Delete" CommandName="D" Value="D" />
                    </Items>
                </telerik:RadToolBar>
            </CommandItemTemplate>
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                <telerik:GridBoundColumn DataField="impdtl_pid" HeaderText="Id" Display="false" />
                <telerik:GridBoundColumn DataField="assetcode" HeaderText="Asset Code" />
                <telerik:GridBoundColumn DataField="assetdetaildescription" HeaderText="Description" />
                <telerik:GridTemplateColumn HeaderText="Impairment Value"><ItemTemplate><telerik:RadNumericTextBox ID="txtimpvalue" runat="server" Text='<%# Eval("impvalue") %>' /></ItemTemplate></telerik:GridTemplateColumn>
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    <asp:Panel ID="pnlButton" runat="server">
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <asp:Button ID="btnSubmitComp" runat="server" Text="Add" OnClick="btnSubmitComp_Click" style="display:none" />
    </asp:Panel>
    <input type="hidden" id="hdnId" runat="server" />
    <input type="hidden" id="hdnIdD" runat="server" />
    <input type="hidden" id="hdnIsClose" runat="server" />
    <input type="hidden" id="hdnComps" runat="server" />
    <script type="text/javascript">
        function PgID() { var pg = /[?&]pgID=([^&]*)/i.exec(location.search); return pg ? pg[1] : ''; }
        // The saved record's id (hdnId): the asset picker adds rows to it.
        function SavedId() { var id = document.getElementById('<%= hdnId.ClientID %>').value; if (id == '' || id == '0') { alert('Please save the record first.'); return ''; } return id; }
        // The picker gives back the chosen ids: they go to hdnComps and btnSubmitComp posts them.
        function SetSelected(ids) { document.getElementById('<%= hdnComps.ClientID %>').value = ids; document.getElementById('<%= btnSubmitComp.ClientID %>').click(); }
        function AddAssets() { var id = SavedId(); return id != '' && MDI.Open(PgID(), 'assetcommon.aspx?name=Impairment&id=' + id); }
        // After Profit/Loss the page sets hdnIsClose=2: the report opens through Print.aspx.
        window.onload = function () { if (document.getElementById('<%= hdnIsClose.ClientID %>').value == '2') window.open('../Print.aspx', '_blank'); };
    </script>
</asp:Content>
