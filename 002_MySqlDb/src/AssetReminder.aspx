<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ASP/AssetReminder.cs" Inherits="ASP.AssetReminder" %>
<%-- Mails the due reminders of every company in the ReminderDatabase setting; no login (an outside scheduler calls it). --%>
<!DOCTYPE html>
<html><head><title>Asset reminders</title></head><body><form id="form1" runat="server"></form></body></html>
