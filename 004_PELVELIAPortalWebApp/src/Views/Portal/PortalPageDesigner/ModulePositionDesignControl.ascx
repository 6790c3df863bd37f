<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl<List<PELVELIA.Portal.Module.IModuleBase>>" %>
<% foreach (var module in Model) { %>
<div class="widget" data-sectionid="<%= module.Section.Id %>" data-moduletypeid="<%= module.Section.ModuleType.Id %>">
    <b><%: module.Section.Name %></b> (<%: module.Section.ModuleType.Name %>) <a href="#" class="remove">remove</a>
</div>
<% } %>
