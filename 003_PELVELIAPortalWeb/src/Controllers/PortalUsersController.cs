/*
 * Manages portal user accounts and handles login and logout. Administrators see and edit every
 * user. MayManage limits site administrators to non-administrator users of their own site, and
 * they are never shown or able to grant the Administrator role. Edits, saves and deletes run
 * inside an NHibernate transaction that commits only after the change succeeds. Login
 * authenticates through the authentication module and answers with JSON holding a redirect URL and
 * an error message.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Threading;
using NHibernate;
using PELVELIA.Data.NHibernate;
using PELVELIA.Core;
using PELVELIA.Core.Data;
using PELVELIA.Portal.Entities;
using PELVELIA.Portal.Services;
using PELVELIA.Portal.Web.Resources;
using PELVELIA.Portal.Web.Helper;
using System.Linq;

namespace PELVELIA.Portal.Web.Controllers
{
    [HandleError]
    public class PortalUsersController : ServicedController<IPortalUserService>
    {
        /// <summary>
        /// Role repository used both to resolve posted role ids and to build the role checklist.
        /// </summary>
        private IDao<Role> _roleDao;

        public PortalUsersController()
        {
            _roleDao = new CommonDao<Role>();
        }

        [Authorize(Roles = "Administrator,SiteAdministrator")]
        public ActionResult List()
        {
            PortalUser currentUser = ControllerContext.CurrentUser();
            IList<PortalUser> users;
            
            // Administrators get all users. Any other caller gets only the users of their own
            // site, looked up by that site's URL.
            if (this.User.IsInRole(Roles.Administrator.ToString()))
                users = Service.GetAll();
            else
                users = Service.GetSiteUsers(currentUser.PortalSite.Url);

            return View(users);
        }

        [Authorize(Roles = "Administrator,SiteAdministrator")]
        public ActionResult Edit(int id)
        {
            IPortalSiteService portalSiteService = FacadeFactory.CreateFacade<IPortalSiteService>();

            PortalUser portalUser = Service.GetById(id, false);
            // Returns 401 before any data reaches the view when the current user may not manage
            // this account.
            if (!MayManage(portalUser))
                return new HttpUnauthorizedResult();

            // Only administrators receive the site list, preselected to the user's current site,
            // because only they may move users between sites.
            if (this.User.IsInRole(Roles.Administrator.ToString()))
                ViewData["PortalSites"] = new SelectList(portalSiteService.GetAll(), "Id", "Name", portalUser.PortalSite.Id);

            LoadSelectionLists(portalUser);
            return View(portalUser);
        }

        [Authorize(Roles = "Administrator,SiteAdministrator")]
        public ActionResult SaveOrUpdate(int id, string username, string password, string firstname, string lastname,
            string email, bool isactive, int? portalsiteId, int[] selectedRoles)
        {
            using (ITransaction transaction = NHibernateSession.Current.BeginTransaction())
            {
                PortalUser currentUser = ControllerContext.CurrentUser();
                IPortalSiteService portalsiteService = FacadeFactory.CreateFacade<IPortalSiteService>();

                PortalUser user = Service.GetById(id, false, true);
                // The permission check runs only when the loaded user's Id is zero or greater;
                // other Ids skip it.
                if (user.Id >= 0 && !MayManage(user))
                    return new HttpUnauthorizedResult();

                user.UserName = username;
                user.Password = password;
                user.Firstname = firstname;
                user.Lastname = lastname;
                user.EMail = email;
                user.IsActive = isactive;
                // only admin can put a user into another site
                user.PortalSite = portalsiteId.HasValue && this.User.IsInRole(Roles.Administrator.ToString()) ? portalsiteService.GetById(portalsiteId.Value, false) : currentUser.PortalSite;
                
                // Roles are replaced, not merged: the list is cleared and rebuilt from
                // selectedRoles, so a null array leaves the user with no roles.
                user.Roles.Clear();

                if (selectedRoles != null)
                {
                    foreach (int roleId in selectedRoles)
                    {
                        Role role = _roleDao.GetById(roleId, false);
                        // only admin can manage admin
                        if (role.RoleEnum == Roles.Administrator &&
                            !this.User.IsInRole(Roles.Administrator.ToString()))
                            continue;

                        user.Roles.Add(role);
                    }
                }

                user = Service.SaveOrUpdate(user);

                transaction.Commit();

                // Redirects to Edit using the Id from SaveOrUpdate's returned user, not the posted
                // id.
                return RedirectToAction("Edit", new { id = user.Id });
            }
        }

        [Authorize(Roles = "Administrator,SiteAdministrator")]
        public ActionResult Create(int id)
        {
            // A blank user is rendered with the Edit view and the same role checklist.
            PortalUser portalUser = new PortalUser();

            LoadSelectionLists(portalUser);
            return View("Edit", portalUser);
        }

        [Authorize(Roles = "Administrator,SiteAdministrator")]
        public ActionResult Delete(int id)
        {
            using (ITransaction transaction = NHibernateSession.Current.BeginTransaction())
            {
                PortalUser user = Service.GetById(id, false);
                if (!MayManage(user))
                    return new HttpUnauthorizedResult();

                Service.Delete(user);
                transaction.Commit();
                return RedirectToAction("List");
            }
        }

        public ActionResult Login()
        {
            // load languages from resouces
            ViewData["Languages"] = new SelectList(Language.GetLanguages(), "Culture", "Description", Thread.CurrentThread.CurrentUICulture);

            return PartialView("LoginControl");
        }

        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult Login(string username, string password, bool rememberme, string language, string returnUrl)
        {
            string errorMessage = string.Empty;
            string redirectUrl = string.Empty;

            try
            {
                // Any exception thrown here is caught, and its message is returned as errorMessage
                // with redirectUrl left empty.
                bool isAuthenticated = HttpModules.AuthenticationModule.AuthenticateUser(username, password, rememberme);

                if (isAuthenticated)
                {
                    HttpCookie languageCookie = new HttpCookie("PELVELIA.Culture", language);
                    Response.Cookies.Add(languageCookie);

                    // A non-empty returnUrl takes priority; otherwise the user is sent to
                    // PortalPages/Index.
                    if (!string.IsNullOrEmpty(returnUrl))
                    {
                        redirectUrl = returnUrl;
                    }
                    else
                    {
                        redirectUrl = Url.Action("Index", "PortalPages");
                    }
                }
                else
                {
                    errorMessage = Msg.UnknownUserOrPasswordIncorrect;
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }

            // Both fields are always present in the JSON, one of them usually empty.
            return Json(new { redirectUrl = redirectUrl, errorMessage = errorMessage });
        }

        public ActionResult Logout()
        {
            HttpModules.AuthenticationModule.Logout();
            return RedirectToAction("ShowFriendlyUrl", "PortalEngine");
        }

        /// <summary>
        /// Admin manages every user, a site administrator only the users of its own site who are not admins.
        /// </summary>
        private bool MayManage(PortalUser user)
        {
            // For example, a site administrator of site 3 may manage a non-administrator whose
            // site Id is 3. They may not manage a user in site 4, or one holding the Administrator
            // role. A user with no site can be managed only by administrators.
            return this.User.IsInRole(Roles.Administrator.ToString()) ||
                (user.PortalSite != null && user.PortalSite.Id == ControllerContext.CurrentUser().PortalSite.Id &&
                 !user.IsInRole(Roles.Administrator));
        }

        private void LoadSelectionLists(PortalUser portalUser)
        {
            IDictionary<Role, bool> roles = new Dictionary<Role, bool>();

            // Roles are listed by descending Id. Registered and Anonymous are never offered, and
            // Administrator is offered only to administrators. Each role maps to whether the user
            // already holds it.
            foreach (Role role in _roleDao.GetAll().OrderByDescending(  r => r.Id))
            {
                // only admin can manage admin
                if (role.RoleEnum == Roles.Administrator && 
                    !this.User.IsInRole(Roles.Administrator.ToString()))
                    continue;

                // never show registered or anon
                if (role.RoleEnum == Roles.Registered || role.RoleEnum == Roles.Anonymous)
                    continue;
        
                roles.Add(role, portalUser.IsInRole(role));
            }

            ViewData["Roles"] = roles;
        }
    }
}
