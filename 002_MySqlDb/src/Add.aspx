<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="Add.aspx.cs" Inherits="Attachments_Add" Title="Attachment" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <msg:ActionMessage ID="ActionMessage1" runat="server" />
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <div class="pageTitle">Attachment</div>
    <table class="dataEntry">
        <tr><td>Attachment Name</td><td><asp:TextBox ID="txtAttachement" runat="server" /></td></tr>
        <tr><td>Description</td><td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" /></td></tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    <input type="hidden" id="hdnId" runat="server" />
    <input type="hidden" id="hdnIsClose" runat="server" />
    <telerik:RadGrid ID="dgData" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dgData_NeedDataSource">
        <MasterTableView CommandItemDisplay="Top" DataKeyNames="attachmentstore_pid" ClientDataKeyNames="attachmentstore_pid">
            <CommandItemTemplate>
                <telerik:RadToolBar ID="RadToolBar1" runat="server" OnButtonClick="RadToolBar1_ButtonClick">
                    <Items>
                        <telerik:RadToolBarButton Text="Add Document" CommandName="A" Value="A" onclick="return AddDocument();" />
                        <telerik:RadToolBarButton Text="Delete" CommandName="D" Value="D" />
                    </Items>
                </telerik:RadToolBar>
            </CommandItemTemplate>
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                <telerik:GridBoundColumn DataField="attachmentstore_pid" HeaderText="Id" Visible="false" />
                <telerik:GridBoundColumn DataField="documentname" HeaderText="Document" />
                <telerik:GridBoundColumn DataField="attachmentdate" HeaderText="Date" DataFormatString="{0:dd/MM/yyyy}" />
                <telerik:GridTemplateColumn HeaderText="File">
                    <ItemTemplate><a href="#" onclick="return MDI.Open('', 'Attachments_Show.aspx?type=Attachment&pid=<%# Eval("attachmentstore_pid") %>');"><%# Eval("attachmentfilepath") %></a></ItemTemplate>
                </telerik:GridTemplateColumn>
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    <script type="text/javascript">
        // A document is added to a saved attachment (hdnId) on Attachments_Documents_Add.aspx.
        function AddDocument() {
            var id = document.getElementById('<%= hdnId.ClientID %>').value;
            if (id == '' || id == '0') { alert('Please save the attachment first.'); return false; }
            return MDI.Open('', 'Attachments_Documents_Add.aspx?type=A&attachemntid=' + id);
        }
        // hdnIsClose is 1 after a save or delete: the asset's attachment list is refreshed.
        window.onload = function () {
            if (document.getElementById('<%= hdnIsClose.ClientID %>').value == '1' && window.opener && !window.opener.closed)
                window.opener.location.reload();
        };
    </script>
</asp:Content>
