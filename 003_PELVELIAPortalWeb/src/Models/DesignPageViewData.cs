/*
 * View data for the page designer. The constructor only stores the page and its placeholder
 * settings, so Initialize must be called afterwards. Initialize fills the template, title and CSS
 * path, and loads one module per page section into Modules.
 */
using PELVELIA.Portal.Entities;
using PELVELIA.Portal.Module;
using PELVELIA.Portal.Web.Helper;

namespace PELVELIA.Portal.Web.Models
{
    public class DesignPageViewData : TemplatedViewData
    {
        public DesignPageViewData(PortalPage portalPage, string placeholders, string defaultPlaceholder)
        {
            CurrentPage = portalPage;
            Placeholders = placeholders;
            DefaultPlaceholder = defaultPlaceholder;
        }

        public void Initialize()
        {
            Template = CurrentPage.Template;
            Title = CurrentPage.Name;
            // Builds the stylesheet path from the template folder, a CSS subfolder and the
            // template's CSS file name, then ensures it starts with a tilde.
            CSS = UrlHelper.EnsureTilde(UrlHelper.Combine(Template.Path, "CSS", Template.CSS));

            foreach (Section section in CurrentPage.Sections)
            {
                ModuleBase module = ModuleBase.GetModuleFromSection(section, true);
                module.Load();
                Modules.Add(module);
            }
        }

        public string DefaultPlaceholder { get; private set; }

        public string Placeholders { get; private set; }
    }
}
