using System.Linq;
using System.Security.Principal;
using PELVELIA.Portal.Entities;

namespace PELVELIA.Portal.Security
{
    /// <summary>
    /// The logged-in user as the request's principal; its roles are the user's role names.
    /// </summary>
    public class PortalPrincipal : IPrincipal
    {
        private readonly PortalUser _user;

        public PortalPrincipal(PortalUser user)
        {
            _user = user;
        }

        public IIdentity Identity
        {
            get { return _user; }
        }

        public bool IsInRole(string role)
        {
            return _user.Roles.Any(r => r.Name == role);
        }
    }
}
