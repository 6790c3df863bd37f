<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Admin.master" Inherits="System.Web.Mvc.ViewPage<PELVELIA.Portal.Entities.PortalSite>" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <h2>Site</h2>
    <form method="post" action="<%= Url.Action("SaveOrUpdate", new { id = Model.Id }) %>">
        <p><label>Name<br /><%= Html.TextBoxFor(m => m.Name) %></label></p>
        <p><label>Description<br /><%= Html.TextBoxFor(m => m.Description) %></label></p>
        <p><label>Url (host name)<br /><%= Html.TextBoxFor(m => m.Url) %></label></p>
        <p><label>Default language<br /><%= Html.DropDownList("defaultLanguage", (SelectList)ViewData["Languages"]) %></label></p>
        <% ViewData["defaultTemplate"] = ((SelectList)ViewData["Templates"]).SelectedValue; %>
        <p><label>Default template<br /><%= Html.DropDownList("defaultTemplate", (SelectList)ViewData["Templates"]) %></label></p>
        <p><label>Webmaster e-mail<br /><%= Html.TextBoxFor(m => m.WebmasterMail) %></label></p>
        <p><label>Meta keywords<br /><%= Html.TextBoxFor(m => m.MetaKeywords) %></label></p>
        <p><label>Meta description<br /><%= Html.TextBoxFor(m => m.MetaDescription) %></label></p>
        <p>Licensed modules<br />
    <% foreach (var license in (IList<PELVELIA.Portal.Entities.SiteLicense>)ViewData["SiteLicenses"]) { %>
            <label><%= Html.CheckBox("selectedModules", license.LicensedModule.Id.ToString(), license.Licensed) %> <%: license.LicensedModule.Name %></label>
    <% } %>
        </p>
        <%= Html.SubmitButtonRight("Save") %>
    </form>
</asp:Content>
