<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl" %>
<label>Module <%= Html.DropDownList("moduleTypeId", (SelectList)ViewData["ModuleTypes"], "") %></label>
<div id="moduleProperties"></div>
<button id="addWidget" type="button">Add</button>
<script>
    $('#moduleTypeId').change(function () {
        $('#moduleProperties').load('<%= Url.Action("GetModuleProperties") %>', { moduleTypeId: $(this).val() });
    });
    $('#addWidget').click(function () {
        var moduleType = $('#moduleTypeId option:selected');
        if (!moduleType.val()) return;
        var properties = $('#moduleProperties [name$="].Value"]').map(function () {
            return { Name: this.name.match(/\[(.*)\]/)[1], Value: $(this).val() };
        }).get();
        var widget = $('<div class="widget"><b></b> (new) <a href="#" class="remove">remove</a></div>')
            .data('moduletypeid', moduleType.val()).data('properties', properties);
        widget.find('b').text(moduleType.text());
        $(defaultPlaceholder).append(widget);
    });
</script>
