<%@ WebService Language="C#" CodeBehind="VerificationDetails.asmx.cs" Class="VerificationDetails" %>
