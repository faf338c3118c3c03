<%@ WebService Language="C#" CodeBehind="RetailService.cs" Class="Retail.WebService.RetailService" %>
