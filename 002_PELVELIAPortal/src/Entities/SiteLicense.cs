/*
 * Records whether a portal site may use one module type.
 */
namespace PELVELIA.Portal.Entities
{
    public class SiteLicense : BaseEntity
    {
        public PortalSite PortalSite { get; set; }

        public ModuleType LicensedModule { get; set; }

        public bool Licensed { get; set; }
    }
}
