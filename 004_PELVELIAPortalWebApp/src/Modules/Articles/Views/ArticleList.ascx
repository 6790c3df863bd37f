<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl<PELVELIA.Portal.Web.Models.EditViewDTO<IList<PELVELIA.Portal.Web.App.Modules.Articles.Entities.Article>>>" %>
<div class="articles">
<% foreach (var article in Model.Data) { %>
    <div class="article">
        <h4><%: article.Title %></h4>
        <p class="info"><%: article.ValidFrom.ToShortDateString() %> <%: article.ArticleCategory == null ? "" : article.ArticleCategory.Name %></p>
        <p><%: article.Summary %></p>
        <div><%= article.Content %></div>
    </div>
<% } %>
    <p>
        <a href="<%= Url.Action("Rss", "Articles", new { sectionId = Model.Section.Id }) %>">RSS</a>
        <%= Html.GenerateLink(Url.Action("Create", "Articles", new { sectionId = Model.Section.Id }), "New article", PELVELIA.Portal.Entities.Roles.Editors, PELVELIA.Portal.Entities.Roles.SiteAdministrator, PELVELIA.Portal.Entities.Roles.Administrator) %>
    </p>
</div>
