<%@ Application Inherits="PELVELIA.Portal.Web.App.Global" Language="C#" %>
