<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl" %>
<script src="<%= Url.Content("~/node_modules/jquery/dist/jquery.min.js") %>"></script>
<form id="login" method="post" action="<%= Url.Action("Login", "PortalUsers") + Request.Url.Query %>">
    <p><label>User name<br /><%= Html.TextBox("username", "field") %></label></p>
    <p><label>Password<br /><%= Html.Password("password") %></label></p>
    <p><label><%= Html.CheckBox("rememberme") %> Remember me</label></p>
    <p><label>Language<br /><%= Html.DropDownList("language", (SelectList)ViewData["Languages"]) %></label></p>
    <p id="errorMessage" class="error"></p>
    <%= Html.SubmitButtonRight("Login") %>
</form>
<script>
    $('#login').submit(function () {
        $.post(this.action, $(this).serialize(), function (result) {
            if (result.redirectUrl)
                location.href = result.redirectUrl;
            else
                $('#errorMessage').text(result.errorMessage);
        });
        return false;
    });
</script>
