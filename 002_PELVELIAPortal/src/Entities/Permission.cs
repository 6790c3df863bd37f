using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;

namespace PELVELIA.Portal.Entities
{
    /// <summary>
    /// What one role may do with a page or a section.
    /// </summary>
    public abstract class Permission : BaseEntity
    {
        public Role Role { get; set; }

        public bool ViewAllowed { get; set; }

        public bool EditAllowed { get; set; }

        /// <summary>
        /// True when a permission lets the anonymous role or a role of the identity view; every
        /// PortalUser counts as registered, an identity that is not a PortalUser as anonymous.
        /// </summary>
        internal static bool AllowsView(IEnumerable<Permission> permissions, IIdentity identity)
        {
            PortalUser user = identity as PortalUser;
            return permissions.Any(p => p.ViewAllowed &&
                (p.Role.RoleEnum == Roles.Anonymous ||
                (user != null && (p.Role.RoleEnum == Roles.Registered || user.IsInRole(p.Role)))));
        }
    }
}
