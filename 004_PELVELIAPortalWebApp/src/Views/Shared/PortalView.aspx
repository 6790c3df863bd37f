<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<PELVELIA.Portal.Web.Models.TemplatedViewData>" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title><%: Model.Title %></title>
    <%= Html.RenderHead() %>
</head>
<body>
    <% Html.RenderPartial(VirtualPathUtility.Combine(Model.Template.Path, Model.Template.ControlName), Model); %>
</body>
</html>
