<%@ Page Language="C#" Inherits="PELVELIA.Portal.Web.App._Default" %>
