using System.Linq;
using System.Web.Mvc;
using PELVELIA.Core;
using PELVELIA.Portal.Services;

namespace PELVELIA.Portal.Web.Controllers
{
    [Authorize]
    [HandleError]
    public class PortalPagesController : BaseController
    {
        /// <summary>
        /// The current site's pages as a tree, from its top-level pages down.
        /// </summary>
        public ActionResult Index()
        {
            IPortalSiteService portalSiteService = FacadeFactory.CreateFacade<IPortalSiteService>();
            var site = portalSiteService.GetPortalSiteByUrl(Helper.UrlHelper.GetHostUrl());

            return View(site.PortalPages.Where(p => p.Parent == null).ToList());
        }
    }
}
