<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl" %>
<p><label>Control<br /><%= Html.DropDownList("controlname", (SelectList)ViewData["ControlNames"]) %></label></p>
<p><label>CSS<br /><%= Html.DropDownList("css", (SelectList)ViewData["CSSs"]) %></label></p>
