<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Admin.master" Inherits="System.Web.Mvc.ViewPage<PELVELIA.Portal.Entities.Template>" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <h2>Template</h2>
    <form method="post" action="<%= Url.Action("SaveOrUpdate", new { id = Model.Id }) %>">
        <p><label>Name<br /><%= Html.TextBoxFor(m => m.Name) %></label></p>
        <p><label>Description<br /><%= Html.TextBoxFor(m => m.Description) %></label></p>
        <p><label>Path (e.g. ~/Templates/Default/)<br /><%= Html.TextBoxFor(m => m.Path) %></label></p>
        <div id="templateSelect"></div>
        <%= Html.SubmitButtonRight("Save") %>
    </form>
    <script>
        function loadTemplateSelect() {
            $('#templateSelect').load('<%= Url.Action("GetTemplateSelect", new { id = Model.Id }) %>', { path: $('#Path').val() });
        }
        $('#Path').change(loadTemplateSelect);
        if ($('#Path').val()) loadTemplateSelect();
    </script>
</asp:Content>
