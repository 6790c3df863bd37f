/*
 * A portal user who also serves as the request's identity. The forms cookie carries its id through
 * Name, and its roles are checked either by enum value or by stored Role.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;

namespace PELVELIA.Portal.Entities
{
    public class PortalUser : BaseEntity, IIdentity
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public string Firstname { get; set; }

        public string Lastname { get; set; }

        public string EMail { get; set; }

        public bool IsActive { get; set; }

        public PortalSite PortalSite { get; set; }

        public IList<Role> Roles { get; set; } = new List<Role>();

        public DateTime? LastLoginOn { get; set; }

        public string LastLoginIp { get; set; }

        public bool IsAuthenticated { get; set; }

        /// <summary>
        /// The id as text: the forms cookie carries it and AuthenticationModule parses it back.
        /// </summary>
        public string Name
        {
            get { return Id.ToString(); }
        }

        public string AuthenticationType
        {
            get { return "Forms"; }
        }

        /// <summary>
        /// True when any role of the user matches any of the given values; with no values passed,
        /// it returns false.
        /// </summary>
        public bool IsInRole(params Roles[] roles)
        {
            return Roles.Any(r => roles.Contains(r.RoleEnum));
        }

        /// <summary>
        /// Compares by database id, so a Role instance loaded separately still matches; an unsaved
        /// Role has id -1 and matches only another unsaved one.
        /// </summary>
        public bool IsInRole(Role role)
        {
            return Roles.Any(r => r.Id == role.Id);
        }
    }
}
