<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<System.Web.Mvc.HandleErrorInfo>" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Error</title>
</head>
<body>
    <h2>Sorry, an error occurred.</h2>
    <p class="error"><%: Model.Exception.Message %></p>
    <p><a href="javascript:history.back()">Back</a></p>
</body>
</html>
