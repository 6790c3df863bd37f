<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl<PELVELIA.Portal.Web.App.Modules.Articles.Entities.Article>" %>
<script src="<%= Url.Content("~/Scripts/fckeditor.js") %>"></script>
<form method="post" action="<%= Url.Action("SaveOrUpdate", new { sectionId = Model.Section.Id, id = Model.Id }) %>">
    <p><label>Title<br /><%= Html.TextBoxFor(m => m.Title) %></label></p>
    <p><label>Summary<br /><%= Html.TextAreaFor(m => m.Summary) %></label></p>
    <p>Content<br /><%= Html.FckTextBox("Content", Model.Content) %></p>
    <p><label>Category<br /><%= Html.DropDownList("articleCategoryId", (SelectList)ViewData["ArticleCategories"], "") %></label></p>
    <p><label>Valid from<br /><%= Html.TextBox("ValidFrom", (object)Model.ValidFrom.ToString("yyyy-MM-dd HH:mm")) %></label></p>
    <p><label>Valid till<br /><%= Html.TextBox("ValidTill", (object)(Model.ValidTill.HasValue ? Model.ValidTill.Value.ToString("yyyy-MM-dd HH:mm") : "")) %></label></p>
    <p><label><%= Html.CheckBoxFor(m => m.Syndicate) %> Syndicate</label></p>
    <%= Html.SubmitButtonRight("Save") %>
</form>
