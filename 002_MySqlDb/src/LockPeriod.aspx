<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="LockPeriod.aspx.cs" Inherits="LockPeriod" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server" />
    Book <asp:DropDownList ID="ddlBook" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBook_SelectedIndexChanged" />
    <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick">
        <Items>
            <telerik:RadToolBarButton Value="L" CommandName="L" Text="Lock/Unlock" />
        </Items>
    </telerik:RadToolBar>
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView DataKeyNames="subperiod_pid" ClientDataKeyNames="subperiod_pid">
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="Select" />
                <telerik:GridBoundColumn DataField="subperiodfrom" HeaderText="From" DataFormatString="{0:dd-MM-yyyy}" />
                <telerik:GridBoundColumn DataField="subperiodto" HeaderText="To" DataFormatString="{0:dd-MM-yyyy}" />
                <telerik:GridTemplateColumn HeaderText="Locked"><ItemTemplate><asp:CheckBox ID="chkLocked" runat="server" Enabled="false" Checked='<%# Convert.ToString(Eval("locked")) == "1" %>' /></ItemTemplate></telerik:GridTemplateColumn>
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
</asp:Content>
