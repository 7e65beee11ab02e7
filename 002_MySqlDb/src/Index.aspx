<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="Index.aspx.cs" Inherits="Home" Title="AssetExpert" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
    <input type="hidden" id="hdnVersion" runat="server" />
    <input type="hidden" id="hdnId" runat="server" />
    <div class="home">
        <mm:ImageControl ID="imgCompanyLogo" runat="server" CssClass="companyLogo" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <div class="reminders">
                    <span class="title">Reminders</span>
                    <asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
                    <asp:DataGrid ID="dgData" runat="server" AutoGenerateColumns="false" ShowHeader="false" CssClass="grid"
                        OnItemCommand="dgData_ItemCommand" OnItemDataBound="dgData_ItemDataBound">
                        <Columns>
                            <asp:BoundColumn DataField="remindermaster_pid" Visible="false" />
                            <asp:TemplateColumn>
                                <ItemTemplate>
                                    <asp:LinkButton ID="lbnstatus" runat="server" Text='<%# Eval("remindermaster_name") %>' />
                                </ItemTemplate>
                            </asp:TemplateColumn>
                        </Columns>
                    </asp:DataGrid>
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </div>
    <script type="text/javascript">
        // a reminder count opens the reminders of its type
        function OpenWindow(id) { return MDI.Open('62', 'ViewReminders.aspx?type=R&id=' + id); }
        if (document.getElementById('<%= hdnVersion.ClientID %>').value == '1' && confirm('The database is older than this version of AssetExpert. Update it now?'))
            MDI.Open('120', 'UpdateDB.aspx');
    </script>
</asp:Content>
