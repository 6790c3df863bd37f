/*
 * Holds controller names as string constants so that code such as the Sections link in
 * ModuleController can build routes without repeating string literals.
 */
using System.Web;


namespace PELVELIA.Portal.Web.Controllers
{
    public class ControllerNames
    {
        public const string PORTALENGINE_CONTROLLER = "PortalEngine";
        public const string PORTALPAGES_CONTROLLER = "PortalPages";
        public const string PORTALSITES_CONTROLLER = "PortalSites";
        public const string SECTIONS_CONTROLLER = "Sections";
        public const string MODULETYPES_CONTROLLER = "ModuleTypes";
        public const string TEMPLATES_CONTROLLER = "Templates";
        public const string PORTALUSERS_CONTROLLER = "PortalUsers";
        public const string PORTALPAGEDESIGNER_CONTROLLER = "PortalPageDesigner";
    }
}
