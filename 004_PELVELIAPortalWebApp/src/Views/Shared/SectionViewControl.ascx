<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl<PELVELIA.Portal.Entities.Section>" %>
<h3 class="section-name"><%: Model.Name %></h3>
