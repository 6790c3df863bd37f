<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Admin.master" Inherits="System.Web.Mvc.ViewPage<IList<PELVELIA.Portal.Entities.PortalUser>>" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <h2>Users</h2>
    <table>
        <tr><th>User name</th><th>Name</th><th>E-mail</th><th>Site</th><th>Active</th><th></th></tr>
    <% foreach (var user in Model) { %>
        <tr>
            <td><%: user.UserName %></td>
            <td><%: user.Firstname %> <%: user.Lastname %></td>
            <td><%: user.EMail %></td>
            <td><%: user.PortalSite == null ? "" : user.PortalSite.Name %></td>
            <td><%: user.IsActive %></td>
            <td><%= Html.GridLinkButton("Edit", Url.Action("Edit", new { id = user.Id })) %>
                <%= Html.GridLinkButton("Delete", Url.Action("Delete", new { id = user.Id })) %></td>
        </tr>
    <% } %>
    </table>
    <%= Html.LinkButtonLeft("New user", Url.Action("Create", new { id = -1 })) %>
</asp:Content>
