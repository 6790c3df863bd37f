<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Admin.master" Inherits="System.Web.Mvc.ViewPage<PELVELIA.Portal.Entities.PortalUser>" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <h2>User</h2>
    <form method="post" action="<%= Url.Action("SaveOrUpdate", new { id = Model.Id }) %>">
        <p><label>User name<br /><%= Html.TextBoxFor(m => m.UserName) %></label></p>
        <p><label>Password<br /><%= Html.PasswordFor(m => m.Password, new { value = Model.Password }) %></label></p>
        <p><label>First name<br /><%= Html.TextBoxFor(m => m.Firstname) %></label></p>
        <p><label>Last name<br /><%= Html.TextBoxFor(m => m.Lastname) %></label></p>
        <p><label>E-mail<br /><%= Html.TextBoxFor(m => m.EMail) %></label></p>
        <p><label><%= Html.CheckBoxFor(m => m.IsActive) %> Active</label></p>
    <% if (ViewData["PortalSites"] != null) { %>
        <p><label>Site<br /><%= Html.DropDownList("portalsiteId", (SelectList)ViewData["PortalSites"]) %></label></p>
    <% } %>
        <p>Roles<br />
    <% foreach (var role in (IDictionary<PELVELIA.Portal.Entities.Role, bool>)ViewData["Roles"]) { %>
            <label><%= Html.CheckBox("selectedRoles", role.Key.Id.ToString(), role.Value) %> <%: role.Key.Name %></label>
    <% } %>
        </p>
        <%= Html.SubmitButtonRight("Save") %>
    </form>
</asp:Content>
