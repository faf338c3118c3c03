<%@ Application Codebehind="Global.asax.cs" Inherits="Retail.WebService.Global" Language="C#" %>
