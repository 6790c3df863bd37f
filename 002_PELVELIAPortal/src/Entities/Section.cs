/*
 * A section of a page: one module placed in a named placeholder of the page's template, with its
 * settings and its own view permissions.
 */
using System.Collections.Generic;
using System.Security.Principal;

namespace PELVELIA.Portal.Entities
{
    public class Section : BaseEntity
    {
        public string Name { get; set; }

        public PortalPage Page { get; set; }

        public string Placeholder { get; set; }

        public int Position { get; set; }

        public ModuleType ModuleType { get; set; }

        public bool ShowName { get; set; }

        public IList<SectionModulePropertyValue> Settings { get; set; } = new List<SectionModulePropertyValue>();

        public IList<SectionPermission> SectionPermissions { get; set; } = new List<SectionPermission>();

        /// <summary>
        /// Checks only the section's own permissions and does not consult the page's, so an empty
        /// list hides the section from everyone.
        /// </summary>
        public bool ViewAllowed(IIdentity identity)
        {
            return Permission.AllowsView(SectionPermissions, identity);
        }
    }
}
