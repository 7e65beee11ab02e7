<%@ Page Language="C#" MasterPageFile="~/MasterContent.Master" AutoEventWireup="true" CodeBehind="AcquisitionReportGroupwise.aspx.cs" Inherits="AcquisitionReportGroupwise" Title="Acquisitions Groupwise" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <rm:RightsManager ID="RightsManager1" runat="server">
        <rm:RightsProps ControlId="btnSubmit" ControlName="Submit" ApplyRights="true" />
    </rm:RightsManager>
    <script type="text/javascript">
        // Submit opens the common filter for ReportType; its choice comes back in hdnFilterIds, the page keeps
        // the report in the session (btnSetSession), then hdnClose 1 prints it.
        var ReportType = 'acquisitiondategroup1';   // the filter keeps the acquisition choice, then returns here
        function FilterDone() { document.getElementById('<%= btnSetSession.ClientID %>').click(); }
        function pageLoad() {   // after each load, the partial postbacks too
            var c = document.getElementById('<%= hdnClose.ClientID %>').value;
            if (c == '1') OpenPrint();
        }
    </script>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Panel ID="pnlPanelContent" runat="server">
                <div class="pageTitle">Acquisitions Groupwise</div>
                <table class="entry">
                    <tr id="TR1" runat="server"><td>Grouping</td><td><asp:RadioButtonList ID="rdGroupDefintion" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rdGroupDefintion_SelectedIndexChanged"><asp:ListItem Value="Group0" Text="No grouping" Selected="True" /><asp:ListItem Value="Group1" Text="One level" /><asp:ListItem Value="Group2" Text="Two levels" /></asp:RadioButtonList></td></tr>
                    <tr id="trGroupBy" runat="server"><td><asp:Label ID="lblgroup" runat="server" Text="Group by" /></td><td><asp:DropDownList ID="ddlGroup" runat="server"><asp:ListItem Value="nothing" Text="None" /><asp:ListItem Value="location" Text="Location" /><asp:ListItem Value="department" Text="Department" /><asp:ListItem Value="costcenter" Text="Cost centre" /><asp:ListItem Value="custodian" Text="Custodian" /><asp:ListItem Value="assetcategory" Text="Category" /><asp:ListItem Value="assetuser" Text="Asset user" /><asp:ListItem Value="assettype" Text="Asset type" /><asp:ListItem Value="ownershiptype" Text="Ownership type" /><asp:ListItem Value="inwardtype" Text="Inward type" /><asp:ListItem Value="assetgroup" Text="Asset group" /></asp:DropDownList></td></tr>
                    <tr id="trGroupBy2" runat="server"><td><asp:Label ID="lblgroup2" runat="server" Text="then by" /></td><td><asp:DropDownList ID="ddlGroupBy2" runat="server"><asp:ListItem Value="nothing" Text="None" /><asp:ListItem Value="location" Text="Location" /><asp:ListItem Value="department" Text="Department" /><asp:ListItem Value="costcenter" Text="Cost centre" /><asp:ListItem Value="custodian" Text="Custodian" /><asp:ListItem Value="assetcategory" Text="Category" /><asp:ListItem Value="assetuser" Text="Asset user" /><asp:ListItem Value="assettype" Text="Asset type" /><asp:ListItem Value="ownershiptype" Text="Ownership type" /><asp:ListItem Value="inwardtype" Text="Inward type" /><asp:ListItem Value="assetgroup" Text="Asset group" /></asp:DropDownList></td></tr>
                </table>
                <asp:Panel ID="pnlSubmit" runat="server">
                    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
                    <asp:Button ID="btnClose" runat="server" Text="Close" />
                </asp:Panel>
                <input type="hidden" id="hdnClose" runat="server" />
                <input type="hidden" id="hdnSubFilter" runat="server" />
                <input type="hidden" id="hdnFilterIds" runat="server" />
                <asp:Button ID="btnSetSession" runat="server" OnClick="btnSetSession_Click" style="display:none" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
