<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Admin.master" Inherits="System.Web.Mvc.ViewPage<IList<PELVELIA.Portal.Entities.Template>>" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <h2>Templates</h2>
    <table>
        <tr><th>Name</th><th>Path</th><th>Control</th><th>CSS</th><th></th></tr>
    <% foreach (var template in Model) { %>
        <tr>
            <td><%: template.Name %></td>
            <td><%: template.Path %></td>
            <td><%: template.ControlName %></td>
            <td><%: template.CSS %></td>
            <td><%= Html.GridLinkButton("Edit", Url.Action("Edit", new { id = template.Id })) %>
                <%= Html.GridLinkButton("Delete", Url.Action("Delete", new { id = template.Id })) %></td>
        </tr>
    <% } %>
    </table>
    <%= Html.LinkButtonLeft("New template", Url.Action("Create", new { id = -1 })) %>
</asp:Content>
