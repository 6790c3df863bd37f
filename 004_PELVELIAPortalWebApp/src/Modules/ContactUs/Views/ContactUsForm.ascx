<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl<PELVELIA.Portal.Entities.Section>" %>
<% using (Html.BeginForm("Send", "ContactUs", new { sectionid = Model.Id })) { %>
    <p><label>Title<br /><%= Html.TextBox("title", "field") %></label></p>
    <p><label>Name<br /><%= Html.TextBox("name", "field") %></label></p>
    <p><label>E-mail<br /><%= Html.TextBox("email", "field") %></label></p>
    <p><label>Phone number<br /><%= Html.TextBox("phoneNumber", "field") %></label></p>
    <p><label>Subject<br /><%= Html.TextBox("subject", "field") %></label></p>
    <p><label>Message<br /><%= Html.TextArea("message") %></label></p>
    <%= Html.SubmitButtonRight("Send") %>
<% } %>
