<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<PELVELIA.Portal.Web.Models.DesignPageViewData>" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Design: <%: Model.Title %></title>
    <%= Html.RenderHead() %>
    <script src="<%= Url.Content("~/node_modules/jquery/dist/jquery.min.js") %>"></script>
    <script src="<%= Url.Content("~/node_modules/jquery-ui/dist/jquery-ui.min.js") %>"></script>
    <style>
        .placeholder { outline: 1px dotted #888; }
        .widget { border: 1px dashed #246; background: #eef; margin: 4px; padding: 4px; cursor: move; }
        #designer { background: #ffd; padding: 4px; }
    </style>
</head>
<body>
    <div id="designer">
        <%= Html.ActionLink("Pages", "Index", "PortalPages") %>
        <div id="addModule"></div>
        <button id="save" type="button">Save</button>
    </div>
    <% Html.RenderPartial(VirtualPathUtility.Combine(Model.Template.Path, Model.Template.ControlName), Model); %>
    <script>
        var placeholders = [<%= Model.Placeholders %>].join(', ');
        var defaultPlaceholder = '#<%= Model.DefaultPlaceholder %>';
        $(placeholders).sortable({ connectWith: placeholders, items: '.widget' });
        $('#addModule').load('<%= Url.Action("AddModuleDesignControl") %>');
        $(document).on('click', '.widget .remove', function () {
            $(this).closest('.widget').remove();
            return false;
        });
        $('#save').click(function () {
            var widgets = [];
            $(placeholders).each(function () {
                var placeholder = this.id;
                $(this).children('.widget').each(function (position) {
                    widgets.push({ SectionId: $(this).data('sectionid') || null, Placeholder: placeholder, Position: position,
                        ModuleTypeId: $(this).data('moduletypeid'), ModulePropertiesValues: $(this).data('properties') || [] });
                });
            });
            $.ajax({ url: '<%= Url.Action("SaveOrUpdate", new { id = Model.CurrentPage.Id }) %>', type: 'POST',
                contentType: 'application/json', data: JSON.stringify(widgets),
                success: function (result) { location.href = result.redirectUrl; } });
        });
    </script>
</body>
</html>
