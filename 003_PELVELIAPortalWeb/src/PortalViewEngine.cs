/*
 * Sets the view search order: shared views, then portal views under Views/Portal, then each
 * module's own Views folder, then shared module views. For controller News and view Index,
 * ~/Views/Shared/Index.aspx is tried first, and the first file that exists is used.
 */
using System.Web;
using System.Web.Mvc;
using PELVELIA.Core;

namespace PELVELIA.Portal.Web
{
    public class PortalViewEngine : WebFormViewEngine
    {
        public PortalViewEngine() 
        {

            MasterLocationFormats = new string [] {
                "~/Views/{1}/{0}.master",
                "~/Views/Shared/{0}.master"
            };

            // 1. Shared views
            // 2. Plugin views
            // 3. Common Plugin views
            ViewLocationFormats = new string[] {
                "~/Views/Shared/{0}.aspx",
                "~/Views/Shared/{0}.ascx",
                "~/Views/Portal/{1}/{0}.aspx",
                "~/Views/Portal/{1}/{0}.ascx",
                "~/Modules/{1}/Views/{0}.aspx",
                "~/Modules/{1}/Views/{0}.ascx",
                "~/Modules/Views/Shared/{0}.aspx",
                "~/Modules/Views/Shared/{0}.ascx"
            }; 

            // Partial views use the same search order.
            PartialViewLocationFormats = ViewLocationFormats;
        }
    }
}
