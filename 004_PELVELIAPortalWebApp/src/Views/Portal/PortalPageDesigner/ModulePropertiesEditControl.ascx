<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl<IList<PELVELIA.Portal.Entities.SectionModulePropertyValue>>" %>
<% foreach (var propertyValue in Model) { %>
<p><label><%: propertyValue.ModuleProperty.Name %> <%= Html.CreateModulePropertyControl(propertyValue.ModuleProperty, propertyValue.Value) %></label></p>
<% } %>
