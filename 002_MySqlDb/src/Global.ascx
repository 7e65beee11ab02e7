<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Global.aspx.cs" Inherits="Global" %>
<asp:HiddenField ID="GlobalHidden" runat="server" />
