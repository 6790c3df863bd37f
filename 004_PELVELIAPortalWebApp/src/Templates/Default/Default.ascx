<%@ Control Language="C#" Inherits="PELVELIA.Portal.Web.Controls.BaseTemplateControl" %>
<% var application = (PELVELIA.Portal.Web.PortalApplication)Context.ApplicationInstance; %>
<div id="header">
    <span class="account">
        <% if (Request.IsAuthenticated) { %><%= Html.ActionLink("Logout", "Logout", "PortalUsers") %>
        <% } else { %><%= Html.ActionLink("Login", "Login", "PortalUsers") %><% } %>
    </span>
    <h1><%: Model.CurrentPage.PortalSite.Name %></h1>
</div>
<%= Html.FullHorizontalMenu() %>
<div id="breadcrump"><%= Html.Breadcrump() %></div>
<div id="main" class="placeholder"><% Html.RenderModuleControls("main"); %></div>
<div id="side" class="placeholder"><% Html.RenderModuleControls("side"); %></div>
<div id="footer">
    Guests online: <span id="guests"><%= application.GuestsOnline %></span>,
    authorized users online: <span id="authorized"><%= application.AuthorizedUsersOnline %></span>
</div>
