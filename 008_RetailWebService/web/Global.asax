<%@ Application Language="C#" Inherits="Retail.WebService.Global" %>
