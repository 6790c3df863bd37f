/*
 * Renders portal pages for visitors. A request is resolved either to a page, by host URL, language
 * and friendly URL, or to a single section, by id. In both cases a TemplatedViewData is filled
 * with the template, title and CSS path, and each module to show is loaded. The language is
 * written to the PELVELIA.Culture cookie, and the shared PortalView view renders the result.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using PELVELIA.Portal.Entities;
using PELVELIA.Portal.Services;
using PELVELIA.Portal.Web.Models;
using PELVELIA.Core;
using PELVELIA.Portal.Web.Helper;
using PELVELIA.Portal.Module;

namespace PELVELIA.Portal.Web.Controllers
{
    public class PortalEngineController : Controller
    {
        public ActionResult ShowFriendlyUrl(string language, string friendlyurl)
        {
            // Get the site asking for the url
            IPortalPageService portalpageService = FacadeFactory.CreateFacade<IPortalPageService>();
            string url = Helper.UrlHelper.GetHostUrl();
            // A friendly URL of exactly "/" selects the site's root page for that language. Any
            // other value is looked up as a friendly URL under the same host.
            PortalPage portalPage = friendlyurl.Equals("/") ? portalpageService.GetRootPortalPage(url, language) : portalpageService.GetPortalPageByFriendlyURL(url, language, friendlyurl);

            return this.Show(language, portalPage);
        }

        /// <summary>
        /// Gets a page and prepares the view to be shown
        /// </summary>
        /// <param name="page">Page to be shown</param>
        private ActionResult Show(string language, PortalPage page)
        {
            TemplatedViewData viewData = new TemplatedViewData();

            // Adding languaje cookie
            HttpCookie languageCookie = new HttpCookie("PELVELIA.Culture", language);
            Response.Cookies.Add(languageCookie);

            viewData.Language = language;
            viewData.Template = page.Template;
            viewData.Title = page.Name;
            viewData.CurrentPage = page;
            // The stylesheet path is built from the template folder, a CSS subfolder and the
            // template's CSS file name, in that order, and is then given a leading tilde.
            viewData.CSS = Helper.UrlHelper.EnsureTilde(Helper.UrlHelper.Combine(new string[] { page.Template.Path, "CSS", page.Template.CSS }));

            ModuleBase module; 

            // One module is loaded and added per section, in the order that page.Sections
            // enumerates them.
            foreach (Section section in page.Sections)
            {
                module = ModuleBase.GetModuleFromSection(section);
                module.Load();
                viewData.Modules.Add(module);
            }

            return View("PortalView", viewData);
        }

        /// <summary>
        /// Shows one section on its own. It uses the section's page for the language, template and
        /// CSS, but takes the title from the section's own name.
        /// </summary>
        public ActionResult ShowSection(int sectionid)
        {
            // Create services
            ISectionService sectionService = FacadeFactory.CreateFacade<ISectionService>();

            // Get data from services 
            Section section = sectionService.GetById(sectionid, false);

            //Adding data to viewData
            TemplatedViewData viewData = new TemplatedViewData();

            viewData.Language = section.Page.Language;
            viewData.Template = section.Page.Template;
            viewData.Title = section.Name;
            viewData.CurrentPage = section.Page;
            viewData.CSS = Helper.UrlHelper.EnsureTilde(Helper.UrlHelper.Combine(new string[] { section.Page.Template.Path, "CSS", section.Page.Template.CSS }));

            // Adding languaje cookie
            HttpCookie languageCookie = new HttpCookie("PELVELIA.Culture", viewData.Language);
            Response.Cookies.Add(languageCookie);

            ModuleBase module = ModuleBase.GetModuleFromSection(section);
            module.Load();
            viewData.Modules.Add(module);
       
            return View("PortalView", viewData);
        }
    }
}
