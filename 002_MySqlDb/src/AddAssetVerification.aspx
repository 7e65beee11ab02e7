<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AddAssetVerification.aspx.cs" Inherits="AddAssetVerification" Title="Physical Verification" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
        <rm:RightsProps ControlId="btnSave" ControlName="Save" ApplyRights="true" />
    </rm:RightsManager>
    <div class="pageTitle">Physical Verification</div>
    <table class="dataEntry">
        <tr><td>Verification Date</td><td><asp:TextBox ID="txtDate" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <input type="hidden" id="hdnId" runat="server" />
    <input type="hidden" id="hdnIsClose" runat="server" />
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView DataKeyNames="assetverificationdetail_pid" ClientDataKeyNames="assetverificationdetail_pid" CommandItemDisplay="Top">
            <CommandItemTemplate>
                <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick">
                    <Items>
                        <telerik:RadToolBarButton Text="Add Assets" CommandName="AA" Value="AA" onclick="return AddAssets();" />
                        <telerik:RadToolBarButton Text="Import" CommandName="IM" Value="IM" onclick="return ImportFile();" />
                        <telerik:RadToolBarButton Text="Delete" CommandName="D" Value="D" />
                    </Items>
                </telerik:RadToolBar>
            </CommandItemTemplate>
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                <telerik:GridBoundColumn DataField="assetverificationdetail_pid" HeaderText="Id" Display="false" />
                <telerik:GridBoundColumn DataField="assetdescription" HeaderText="Asset" />
                <telerik:GridBoundColumn DataField="assetcode" HeaderText="Asset Code" />
                <telerik:GridBoundColumn DataField="assetdetaildescription" HeaderText="Description" />
                <telerik:GridTemplateColumn HeaderText="Verified"><ItemTemplate><asp:CheckBox ID="chkVerified" runat="server" Checked='<%# Convert.ToString(Eval("notverified")) != "1" %>' /></ItemTemplate></telerik:GridTemplateColumn>
                <telerik:GridTemplateColumn HeaderText="Remarks"><ItemTemplate><asp:TextBox ID="txtVerificationRemark" runat="server" Text='<%# Eval("assetverificationremarks") %>' /></ItemTemplate></telerik:GridTemplateColumn>
                <telerik:GridTemplateColumn HeaderText="Done By"><ItemTemplate><asp:TextBox ID="txtVerificationDoneby" runat="server" Text='<%# Eval("assetverificationdoneby") %>' /></ItemTemplate></telerik:GridTemplateColumn>
                <telerik:GridBoundColumn DataField="assetcodefound_notfound" HeaderText="Found" />
                <telerik:GridBoundColumn DataField="assetdetail_pid" HeaderText="Detail" Display="false" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    <script type="text/javascript">
        function PgID() { var pg = /[?&]pgID=([^&]*)/i.exec(location.search); return pg ? pg[1] : ''; }
        // The saved record's id (hdnId): the asset picker and the import add rows to it.
        function SavedId() { var id = document.getElementById('<%= hdnId.ClientID %>').value; if (id == '' || id == '0') { alert('Please save the record first.'); return ''; } return id; }
        function AddAssets() { var id = SavedId(); return id != '' && MDI.Open(PgID(), 'assetcommon.aspx?name=Verification&id=' + id); }
        function ImportFile() { var id = SavedId(); return id != '' && MDI.Open(PgID(), 'AssetImportIntermediate.aspx?type=VerificationImport&id=' + id + '&VerificationDate=' + encodeURIComponent(document.getElementById('<%= txtDate.ClientID %>').value)); }
    </script>
</asp:Content>
