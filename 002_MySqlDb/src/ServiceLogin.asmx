<%@ WebService Language="C#" Class="ServiceLogin" %>
