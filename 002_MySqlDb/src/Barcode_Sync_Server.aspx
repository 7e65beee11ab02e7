<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Barcode_Sync_Server.aspx.cs" Inherits="Barcode_Sync_Server" %>
<%-- Raw POST from the handheld readers; the answer is only what the code writes (the head is there for the base page's binding). --%>
<head id="Head1" runat="server" visible="false"></head>
