/*
 * Reads the current PortalUser from a controller's request principal and checks that user's roles.
 */
using System.Web.Mvc;
using PELVELIA.Portal.Entities;

namespace PELVELIA.Portal.Web.Helper
{
    public static class ControllerContextExtensions
    {
        /// <summary>
        /// The logged-in user of the request, or null.
        /// </summary>
        public static PortalUser CurrentUser(this ControllerContext context)
        {
            var principal = context.HttpContext.User;
            // Also yields null when the identity is not a PortalUser, so anonymous requests count
            // as having no user.
            return principal == null ? null : principal.Identity as PortalUser;
        }

        public static bool CurrentUserIsInRole(this ControllerContext context, Roles[] roles)
        {
            PortalUser user = context.CurrentUser();
            // No user means no role, even when roles includes Anonymous.
            return user != null && user.IsInRole(roles);
        }
    }
}
