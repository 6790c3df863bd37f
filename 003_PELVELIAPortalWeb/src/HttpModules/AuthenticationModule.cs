/*
 * Handles portal authentication. On every request, AuthenticateRequest replaces an authenticated
 * forms identity with a PortalPrincipal built from the stored user. AuthenticateUser checks
 * credentials through PortalUserService.Login, rejects inactive accounts, then sets the principal
 * and the forms auth cookie. Logout signs out only when a user is authenticated.
 */
using System;
using System.Web;
using System.Web.Security;
using PELVELIA.Core;
using PELVELIA.Portal.Data;
using PELVELIA.Portal.Entities;
using PELVELIA.Portal.Security;
using PELVELIA.Portal.Services;
using PELVELIA.Portal.Web.Resources;

namespace PELVELIA.Portal.Web.HttpModules
{
    public class AuthenticationModule : IHttpModule
    {
        const int AUTHENTICATION_TIMEOUT = 20;
        #region IHttpModule Members

        public void Init(HttpApplication context)
        {
            context.AuthenticateRequest += new EventHandler(Context_AuthenticateRequest);
        }

        public void Dispose()
        {

        }

        #endregion

        public static bool AuthenticateUser(string username, string password, bool persistLogin)
        {
            try
            {
                IPortalUserService portalUserService = new PortalUserService();
                string ipAddress = HttpContext.Current.Request.UserHostAddress;
                // The login call receives the current time and the client's IP address.
                PortalUser user = portalUserService.Login(username, password, DateTime.Now, ipAddress);

                if (user != null)
                {
                    // The exception raised for a disabled account is caught below and wrapped like
                    // any other failure.
                    if (!user.IsActive)
                    {
                        throw new ApplicationException(Msg.TheAccountIsDisabled);
                    }

                    HttpContext.Current.User = new PortalPrincipal(user);

                    FormsAuthentication.SetAuthCookie(user.Name, persistLogin);
                    return true;
                }
                else
                {
                    // A null user means the credentials were not accepted; this returns false
                    // instead of throwing.
                    return false;
                }
            }
            catch (Exception exc)
            {
                // Every failure becomes an Exception whose message is the localized prefix plus
                // the inner message, with the username filled into the format placeholder. The
                // original exception is kept as InnerException.
                throw new Exception(string.Format(Msg.UnableToLoginUserX + exc.Message, username), exc);
            }
        }

        public static void Logout()
        {
            if (HttpContext.Current.User != null && HttpContext.Current.User.Identity.IsAuthenticated)
            {
                FormsAuthentication.SignOut();
            }
        }

        void Context_AuthenticateRequest(object sender, EventArgs e)
        {
            // The sender is cast to PortalApplication, so the module works only in that
            // application class.
            PortalApplication portalApp = (PortalApplication)sender;
            if (portalApp.Context.User != null && portalApp.Context.User.Identity.IsAuthenticated)
            {
                if (string.IsNullOrEmpty(portalApp.Context.User.Identity.Name))
                    return;

                // The identity name is read as a numeric user id, and int.Parse throws on anything
                // else. The loaded user is marked authenticated and wrapped in a new principal.
                int userId = int.Parse(portalApp.Context.User.Identity.Name);
                IPortalUserService portalUserService = new PortalUserService();
                PortalUser user = portalUserService.GetById(userId, false);
                user.IsAuthenticated = true;
                portalApp.Context.User = new PortalPrincipal(user);
            }
        }
    }
}
