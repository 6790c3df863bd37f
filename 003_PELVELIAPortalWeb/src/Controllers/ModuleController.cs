/*
 * Gives module controllers a shared way to render one section. The section is loaded by id, and
 * its module is created and cast to the controller's module type. The module is then loaded and
 * its Data is handed to a partial view. Administrators and site administrators also get a list of
 * module actions in ViewData, keyed by label with the target URL as the value.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

using NHibernate;
using PELVELIA.Data.NHibernate;
using PELVELIA.Core;
using PELVELIA.Core.Data;
using PELVELIA.Portal.Entities;
using PELVELIA.Portal.Module;
using PELVELIA.Portal.Resources;
using PELVELIA.Portal.Web.Helper;

namespace PELVELIA.Portal.Web.Controllers
{
    /// <summary>
    /// Base class for common portal controllers
    /// </summary>
    public abstract class ModuleController<TModule> : BaseController
        where TModule : ModuleBase
    {
        /// <summary>
        /// Also returns the section through the out parameter. If the section's module is not a
        /// TModule, the cast throws InvalidCastException.
        /// </summary>
        public TModule GetModule(int sectionId, out Section section)
        {
            IDao<Section> sectionDao = new CommonDao<Section>();

            section = sectionDao.GetById(sectionId, false);

            TModule module = (TModule)ModuleBase.GetModuleFromSection(section, true);

            return module;
        }

        /// <summary>
        /// Builds a new UrlHelper from the current request context each time it is read.
        /// </summary>
        public System.Web.Mvc.UrlHelper Url
        {
            get
            {
                return new System.Web.Mvc.UrlHelper(this.ControllerContext.RequestContext);
            }
        }

        protected virtual Dictionary<string, string> GetAuthenticatedModuleActions(int sectionId)
        {
            Dictionary<string, string> moduleActions = new Dictionary<string,string>();
            
            if (this.ControllerContext.CurrentUserIsInRole(new Roles[] { Roles.SiteAdministrator, Roles.Administrator}))
                moduleActions.Add(Msg.SectionProperties, 
                                    Url.Action("EditControl", ControllerNames.SECTIONS_CONTROLLER, new {id = sectionId }));

            return moduleActions;
        }

        public PartialViewResult Index(string viewName, int sectionId)
        {
            // The SelectList uses each dictionary entry's Value (the URL) as the option value and
            // its Key (the label) as the option text.
            ViewData["_ModuleActions"] = new SelectList(GetAuthenticatedModuleActions(sectionId), "Value", "Key");

            // Get the section and its module
            Section section = null;
            TModule module = GetModule(sectionId, out section);
            module.Load();
            
            return PartialView(viewName, module.Data);
        }
    }
}
