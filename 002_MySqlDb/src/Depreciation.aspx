<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="Depreciation.aspx.cs" Inherits="Depreciation" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <asp:UpdatePanel ID="updActionMessage1" runat="server"><ContentTemplate><msg:ActionMessage ID="ActionMessage1" runat="server" /></ContentTemplate></asp:UpdatePanel>
    <script type="text/javascript">
        // Calculate: the Non-IT books first take the assets from the filter (Session DeprAssets, FilterDone when it closes); then the
        // validator checks the data and, finding nothing, calls StartCalc, which posts btnCalc and polls DepProgress. The IT book
        // (Book1) has no category rates to check (its rates are the blocks'): it starts at once.
        function P(id) { return document.getElementById('ctl00_ContentPlaceHolder1_' + id); }
        function Calc() {
            var book = P('ddlBook').value;
            var validate = function () { window.open('DepreciationValidator.aspx?PageCall=process&bookid=' + encodeURIComponent(book) + '&periodid=' + P('ddlPeriod').value, '_blank', 'width=700,height=400'); };
            if (book == 'Book1') { StartCalc(); return false; }
            window.FilterDone = validate;
            window.open('AssetFilter.aspx?type=DeprAssets', '_blank', 'width=800,height=600');
            return false;
        }
        function StartCalc() {
            window.open('DepProgress.aspx?id=' + P('hdnSession').value, '_blank', 'width=400,height=200');
            __doPostBack('ctl00$ContentPlaceHolder1$btnCalc', '');
        }
        function OpenSubPeriod() {
            window.open('DepreciationFilter.aspx?PeriodId=' + P('ddlPeriod').value + '&pgID=' + (/[?&]pgID=([^&]*)/i.exec(location.search) || ['', ''])[1], '_blank', 'width=500,height=300');
            return false;
        }
        function ShowDelete() { P('pnls').style.display = 'block'; return false; }
        // Print: hdnPrint 1 after the (partial) postback, the report is in the session.
        (window.Sys && Sys.Application ? function (f) { Sys.Application.add_load(f); } : function (f) { window.onload = f; })(function () { if (P('hdnPrint') && P('hdnPrint').value == '1') { P('hdnPrint').value = '0'; OpenPrint(); } });
    </script>
    <asp:Panel ID="pnlMain" runat="server">
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table class="dataEntry">
                    <tr><td><asp:Label ID="Label1" runat="server" Text="Book" /></td><td><asp:DropDownList ID="ddlBook" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBook_SelectedIndexChanged" /></td></tr>
                    <tr><td><asp:Label ID="Label2" runat="server" Text="Period" /></td><td><asp:DropDownList ID="ddlPeriod" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPeriod_SelectedIndexChanged" /></td></tr>
                    <tr><td><asp:Label ID="Label3" runat="server" Text="Sub-period" /></td><td><asp:DropDownList ID="ddlSubPeriods" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSubPeriods_SelectedIndexChanged" />
                        <a href="#" onclick="return OpenSubPeriod();">Add sub-period</a>
                        <asp:Button ID="btnLoadSubPeriod" runat="server" Text="Reload" OnClick="btnLoadSubPeriod_Click" />
                        <asp:Button ID="btnDeleteSubPeriod" runat="server" Text="Delete sub-period" OnClick="btnDeleteSubPeriod_Click" /></td></tr>
                    <tr id="trShowChildAsset" runat="server"><td></td><td><asp:CheckBox ID="chkShowChild" runat="server" Text="Show child assets" AutoPostBack="true" OnCheckedChanged="chkShowChild_CheckedChanged" /></td></tr>
                </table>
                <asp:Label ID="lblType" runat="server" /> <asp:Label ID="lblPeriodLocked" runat="server" />
                <asp:Button ID="btnCalc" runat="server" Text="Calculate" OnClick="btnSubmit_Click" style="display:none" />
                <asp:Panel ID="pnlGrid" runat="server">
                    <asp:Panel ID="pnlOther" runat="server">
                        <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick">
                            <Items>
                                <telerik:RadToolBarButton Value="Cal" CommandName="Cal"><ItemTemplate><a href="#" onclick="return Calc();">Calculate</a></ItemTemplate></telerik:RadToolBarButton>
                                <telerik:RadToolBarButton Value="D" CommandName="D"><ItemTemplate><a href="#" onclick="return ShowDelete();">Delete</a></ItemTemplate></telerik:RadToolBarButton>
                                <telerik:RadToolBarButton Value="P" CommandName="P" Text="Print" />
                                <telerik:RadToolBarButton Value="ECSV" CommandName="ECSV" Text="CSV" />
                                <telerik:RadToolBarButton Value="EXML" CommandName="EXML" Text="GL journal XML" />
                            </Items>
                        </telerik:RadToolBar>
                        <asp:Panel ID="pnls" runat="server" style="display:none">
                            <asp:Button ID="btnDelOthAll" runat="server" Text="Delete all" OnClick="btnDeleteOth_Click" />
                            <asp:Button ID="btnDelOthSel" runat="server" Text="Delete unlocked" OnClick="btnDeleteOth_Click" />
                            <asp:Button ID="btnDeleteSelected" runat="server" Text="Delete selected" OnClick="btnDeleteSelected_Click" />
                            <asp:Button ID="btnDelCancel" runat="server" Text="Cancel" OnClientClick="P('pnls').style.display='none';return false;" />
                        </asp:Panel>
                        <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource">
                            <MasterTableView DataKeyNames="assetdetail_pid" ClientDataKeyNames="assetdetail_pid">
                                <Columns>
                                    <telerik:GridClientSelectColumn UniqueName="Select" />
                                    <telerik:GridBoundColumn DataField="assetcode" HeaderText="Asset Code" />
                                    <telerik:GridBoundColumn DataField="assetdetaildescription" HeaderText="Description" />
                                    <telerik:GridBoundColumn DataField="openingbal" HeaderText="Opening" />
                                    <telerik:GridBoundColumn DataField="costaddition" HeaderText="Addition" />
                                    <telerik:GridBoundColumn DataField="salevalue" HeaderText="Sale" />
                                    <telerik:GridBoundColumn DataField="discardvalue" HeaderText="Discard" />
                                    <telerik:GridBoundColumn DataField="writeoff" HeaderText="Write-off" />
                                    <telerik:GridBoundColumn DataField="valueadj" HeaderText="Value adj." />
                                    <telerik:GridBoundColumn DataField="depreciation" HeaderText="Depreciation" />
                                    <telerik:GridBoundColumn DataField="depaddl" HeaderText="Addl. dep." />
                                    <telerik:GridBoundColumn DataField="depadj" HeaderText="Dep. adj." />
                                    <telerik:GridBoundColumn DataField="closingbal" HeaderText="Closing" />
                                    <telerik:GridBoundColumn DataField="daysinuse" HeaderText="Days in use" />
                                    <telerik:GridBoundColumn DataField="locked" HeaderText="Locked" />
                                </Columns>
                            </MasterTableView>
                        </telerik:RadGrid>
                    </asp:Panel>
                    <asp:Panel ID="pnlIt" runat="server">
                        <telerik:RadToolBar ID="RadToolBar2" runat="server" OnButtonClick="RadToolBar2_ButtonClick">
                            <Items>
                                <telerik:RadToolBarButton Value="Cal" CommandName="Cal"><ItemTemplate><a href="#" onclick="return Calc();">Calculate</a></ItemTemplate></telerik:RadToolBarButton>
                                <telerik:RadToolBarButton Value="D" CommandName="D" Text="Delete" />
                                <telerik:RadToolBarButton Value="P" CommandName="P" Text="Print" />
                                <telerik:RadToolBarButton Value="ECSV" CommandName="ECSV" Text="CSV" />
                            </Items>
                        </telerik:RadToolBar>
                        <telerik:RadGrid ID="dgItBook" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgItBook_NeedDataSource">
                            <MasterTableView DataKeyNames="assetblockbalance_pid" ClientDataKeyNames="assetblockbalance_pid">
                                <Columns>
                                    <telerik:GridBoundColumn DataField="headblockname" HeaderText="Head block" />
                                    <telerik:GridBoundColumn DataField="blockname" HeaderText="Block" />
                                    <telerik:GridBoundColumn DataField="actopwdv" HeaderText="Opening WDV" />
                                    <telerik:GridBoundColumn DataField="cost180" HeaderText="Addition 180+" />
                                    <telerik:GridBoundColumn DataField="_cost180" HeaderText="Addition 180-" />
                                    <telerik:GridBoundColumn DataField="sale180" HeaderText="Sale 180+" />
                                    <telerik:GridBoundColumn DataField="_sale180" HeaderText="Sale 180-" />
                                    <telerik:GridBoundColumn DataField="depFull" HeaderText="Dep. full" />
                                    <telerik:GridBoundColumn DataField="depHalf" HeaderText="Dep. half" />
                                    <telerik:GridBoundColumn DataField="adddepFull" HeaderText="Addl. full" />
                                    <telerik:GridBoundColumn DataField="adddephalf" HeaderText="Addl. half" />
                                    <telerik:GridBoundColumn DataField="closingBal" HeaderText="Closing" />
                                </Columns>
                            </MasterTableView>
                        </telerik:RadGrid>
                    </asp:Panel>
                </asp:Panel>
                <input type="hidden" id="hdnSession" runat="server" />
                <input type="hidden" id="hdnPrint" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
</asp:Content>
