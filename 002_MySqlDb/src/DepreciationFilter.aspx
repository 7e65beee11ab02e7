<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="DepreciationFilter.aspx.cs" Inherits="DepreciationFilter" %>
<%@ Register Src="~/Global.ascx" TagName="Global" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Global ID="Global1" runat="server" />
    <asp:UpdatePanel ID="updActionMessage1" runat="server"><ContentTemplate><msg:ActionMessage ID="ActionMessage1" runat="server" /></ContentTemplate></asp:UpdatePanel>
    <script type="text/javascript">
        // From may be left empty (the sub-period then follows the last one); given, it is a dd-mm-yyyy date before To.
        function d(id) { var v = document.getElementById('ctl00_ContentPlaceHolder1_' + id).value.split('-'); return new Date(v[2], v[1] - 1, v[0]); }
        function validateDate() {
            if (document.getElementById('ctl00_ContentPlaceHolder1_txtFromDt').value != '' && d('txtFromDt') > d('txtToDt')) { alert('From Date must be before To Date.'); return false; }
            return true;
        }
        // After a save the page reports through hdnClose: 1 saved (the window that opened it is reloaded, this one closed).
        window.onload = function () {
            if (document.getElementById('ctl00_ContentPlaceHolder1_hdnClose').value == '1') {
                if (window.opener && !window.opener.closed) window.opener.location.reload();
                MDI.Close();
            }
        };
    </script>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Panel ID="pnlFilter" runat="server">
                <table class="dataEntry">
                    <tr><td><asp:Label ID="Label2" runat="server" Text="From Date" /></td><td><asp:TextBox ID="txtFromDt" runat="server" /></td></tr>
                    <tr><td><asp:Label ID="Label1" runat="server" Text="To Date" /></td><td><asp:TextBox ID="txtToDt" runat="server" /></td></tr>
                </table>
            </asp:Panel>
            <asp:Panel ID="pnlButton" runat="server">
                <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
            </asp:Panel>
            <input type="hidden" id="hdnClose" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
