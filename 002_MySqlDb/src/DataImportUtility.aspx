<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="DataImportUtility.aspx.cs" Inherits="DataImportUtility" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <asp:UpdatePanel ID="updActionMessage1" runat="server"><ContentTemplate><msg:ActionMessage ID="ActionMessage1" runat="server" /></ContentTemplate></asp:UpdatePanel>
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnUploadButton" ControlName="Upload" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        function AssetCodeValid() { alert('Asset codes are not generated automatically for this company: map the asset code column.'); }
    </script>
    <asp:HiddenField ID="hdnMode" runat="server" />
    <asp:Label ID="Label5" runat="server" Text="Import Data" />
    <asp:Wizard ID="ImportWizard" runat="server" DisplaySideBar="false" OnNextButtonClick="ImportWizard_NextButtonClick" OnPreviousButtonClick="ImportWizard_PreviousButtonClick">
        <StepNavigationTemplate>
            <asp:Label ID="lblNavigation" runat="server" />
            <asp:Button ID="StepPreviousButton" runat="server" CommandName="MovePrevious" Text="Previous" />
            <asp:Button ID="StepNextButton" runat="server" CommandName="MoveNext" Text="Next" />
        </StepNavigationTemplate>
        <FinishNavigationTemplate>
            <asp:Label ID="lblNavigationFinish" runat="server" />
            <asp:Button ID="btnFinishGotoFirstButton" runat="server" Text="Import another" OnClick="btnFinishGotoFirstButton_Click" />
        </FinishNavigationTemplate>
        <WizardSteps>
            <asp:WizardStep ID="WizardStep1" runat="server" StepType="Start" Title="Type">
                <asp:Panel ID="pnlStep1" runat="server">
                    <asp:Label ID="Label123" runat="server" Text="What do you import?" />
                    <asp:Panel ID="pnlFields" runat="server">
                        <asp:RadioButton ID="rdoMasters" runat="server" GroupName="type" Text="Masters" Checked="true" />
                        <asp:RadioButton ID="rdoAssets" runat="server" GroupName="type" Text="Assets" />
                        <asp:RadioButton ID="rdoUdf" runat="server" GroupName="type" Text="User Defined Fields" />
                        <asp:RadioButton ID="rdoVoucher" runat="server" GroupName="type" Text="Vouchers" />
                        <asp:RadioButton ID="rdoAssetBreakup" runat="server" GroupName="type" Text="Cost Breakup" />
                        <asp:RadioButton ID="rdoWIP" runat="server" GroupName="type" Text="Work in Progress" />
                        <asp:RadioButton ID="rdoDepreciation" runat="server" GroupName="type" Text="Depreciation" />
                    </asp:Panel>
                    <asp:Panel ID="pnlMasters" runat="server"><asp:Label ID="lblChoosetype" runat="server" Text="Master" /> <telerik:RadComboBox ID="ddlMasters" runat="server" /></asp:Panel>
                    <asp:Panel ID="pnlAsset" runat="server"><asp:Label ID="lblMode" runat="server" Text="Mode" />
                        <telerik:RadComboBox ID="ddlMode" runat="server"><Items><telerik:RadComboBoxItem Text="Add" Value="Add" /><telerik:RadComboBoxItem Text="Edit" Value="Edit" /></Items></telerik:RadComboBox>
                    </asp:Panel>
                    <asp:Panel ID="pnlAssetBreak" runat="server"><asp:CheckBox ID="chkDeleteBreakup" runat="server" Text="Delete the existing cost breakup" /></asp:Panel>
                    <asp:Panel ID="pnlWIP" runat="server"><asp:CheckBox ID="chkWIP" runat="server" Text="Delete the existing work in progress" /></asp:Panel>
                    <asp:Panel ID="pnlDepreciation" runat="server">
                        <asp:Label ID="lblBook" runat="server" Text="Book" /> <telerik:RadComboBox ID="ddlBook" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBook_SelectedIndexChanged" />
                        <asp:Label ID="lblDepreciationYear" runat="server" Text="Period" /> <telerik:RadComboBox ID="ddlDepYear" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDepYear_SelectedIndexChanged" />
                        <asp:Label ID="lblSubPeriod" runat="server" Text="Sub-period" /> <telerik:RadComboBox ID="ddlSubPeriod" runat="server" />
                    </asp:Panel>
                </asp:Panel>
            </asp:WizardStep>
            <asp:WizardStep ID="WizardStep_UploadSheet" runat="server" StepType="Step" Title="Workbook">
                <asp:UpdatePanel ID="updatepanel3" runat="server">
                    <Triggers><asp:PostBackTrigger ControlID="btnUploadButton" /></Triggers>
                    <ContentTemplate>
                        <table>
                            <tr><td><asp:Label ID="lblSelectFile" runat="server" Text="Workbook" /></td><td><asp:FileUpload ID="FileUploadControl" runat="server" /> <asp:Button ID="btnUploadButton" runat="server" Text="Upload" OnClick="btnUploadButton_Click" /> <asp:Label ID="lblUploadStatus" runat="server" /></td></tr>
                            <tr id="trSheetNames" runat="server" visible="false"><td><asp:Label ID="lblSheetNames" runat="server" Text="Sheet" /></td><td><telerik:RadComboBox ID="cboSheetNames" runat="server" /></td></tr>
                        </table>
                        <asp:Label ID="Label1" runat="server" /><asp:Label ID="lblErrorWiz0" runat="server" CssClass="lblmsgerr" />
                    </ContentTemplate>
                </asp:UpdatePanel>
                <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
            </asp:WizardStep>
            <asp:WizardStep ID="WizardStep_MapFields" runat="server" StepType="Step" Title="Map fields">
                <asp:Label ID="Label3" runat="server" Text="Match each field with a column of the sheet." />
                <asp:CheckBox ID="chkFirstRowIsHeader" runat="server" Text="First row is the header" Checked="true" Enabled="false" />
                <asp:CheckBox ID="chkAutoGenerateCode" runat="server" Text="Generate asset codes" />
                <asp:Panel ID="pnlGrid" runat="server">
                    <telerik:RadGrid ID="dgMapFields" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgMapFields_NeedDataSource" OnItemDataBound="dgMapFields_ItemDataBound">
                        <MasterTableView>
                            <Columns>
                                <telerik:GridBoundColumn DataField="DisplayName" HeaderText="Field" />
                                <telerik:GridTemplateColumn HeaderText="Sheet column"><ItemTemplate>
                                    <asp:DropDownList ID="ddlExcelFields" runat="server" DataSource='<%# GetSheetColumnsName() %>' DataTextField="ColumnName" DataValueField="ColumnName" />
                                </ItemTemplate></telerik:GridTemplateColumn>
                                <telerik:GridBoundColumn DataField="IsCompulsary" HeaderText="" Display="false" />
                                <telerik:GridBoundColumn DataField="Details" HeaderText="" Display="false" />
                                <telerik:GridBoundColumn DataField="Datatype" HeaderText="" Display="false" />
                            </Columns>
                        </MasterTableView>
                    </telerik:RadGrid>
                </asp:Panel>
                <asp:Label ID="lblErrorWiz2" runat="server" CssClass="lblmsgerr" />
            </asp:WizardStep>
            <asp:WizardStep ID="WizardStep2" runat="server" StepType="Finish" Title="Import">
                <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
                    <iframe id="Iframe1" runat="server" src="DataImportStatus.aspx?pgID=49" style="width:100%;height:400px;border:0"></iframe>
                </ContentTemplate></asp:UpdatePanel>
            </asp:WizardStep>
        </WizardSteps>
    </asp:Wizard>
</asp:Content>
