<%@ WebService Language="C#" Class="Retail.WebService.RetailService" %>
