<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Admin.master" Inherits="System.Web.Mvc.ViewPage<IList<PELVELIA.Portal.Entities.PortalSite>>" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <h2>Sites</h2>
    <table>
        <tr><th>Name</th><th>Url</th><th>Language</th><th>Webmaster</th><th></th></tr>
    <% foreach (var site in Model) { %>
        <tr>
            <td><%: site.Name %></td>
            <td><%: site.Url %></td>
            <td><%: site.DefaultLanguage %></td>
            <td><%: site.WebmasterMail %></td>
            <td><%= Html.GridLinkButton("Edit", Url.Action("Edit", new { id = site.Id })) %>
                <%= Html.GridLinkButton("Delete", Url.Action("Delete", new { id = site.Id })) %></td>
        </tr>
    <% } %>
    </table>
    <%= Html.LinkButtonLeft("New site", Url.Action("Create")) %>
</asp:Content>
