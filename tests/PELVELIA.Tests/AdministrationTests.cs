/*
 * Drives the administration pages over HTTP through the WebTest base's Get, Post, LogIn and
 * Client, covering login and logout, refused logins, and creating, editing and deleting users,
 * sites and templates. Each test gives its records unique names, so rows left by other runs don't
 * clash. Save turns the redirect after a posted form into the new record's id, which later steps
 * put into Edit, Delete and SaveOrUpdate paths. Posting to a SaveOrUpdate path ending in -1
 * creates a record. Delete sends only a GET and then inspects the list page that comes back.
 */
using System;
using PELVELIA.Portal.Entities;
using Xunit;

namespace PELVELIA.Tests
{
    public class AdministrationTests : WebTest
    {
        /// <summary>
        /// Appends the first eight hex digits of a new GUID, so "user" becomes "user" followed by
        /// eight characters such as 3f2a9c01. This makes clashes between runs unlikely, not
        /// impossible.
        /// </summary>
        private static string Unique(string name)
        {
            return name + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// Posts a form and gives the id of the Edit page it redirects to.
        /// </summary>
        private string Save(string path, params string[] fields)
        {
            // The final request URI is the page the post ended on after its redirect, so for
            // /PortalUsers/Edit/42 the last segment gives "42". The Contains check fails the test
            // when the form did not lead to an Edit page.
            var uri = Post(path, fields).RequestMessage.RequestUri.AbsolutePath;
            Assert.Contains("/Edit/", uri);
            return uri.Substring(uri.LastIndexOf('/') + 1);
        }

        /// <summary>
        /// Deletes through the path and checks that the list came back without the name.
        /// </summary>
        private void Delete(string path, string list, string name)
        {
            // The delete action must answer with the list page: its heading is the list name, and
            // no table cell may still hold the deleted name.
            string html = Get(path);
            Assert.Contains("<h2>" + list + "</h2>", html);
            Assert.DoesNotContain("<td>" + name + "</td>", html);
        }

        /// <summary>
        /// Site and role ids go through as raw form values. In the seeded data, role 3 is Editors
        /// and role 5 is Administrator. The site-administrator test uses role 4, and site 1 is the
        /// seeded site.
        /// </summary>
        private string CreateUser(string name, bool active, string siteId, string roleId)
        {
            return Save("PortalUsers/SaveOrUpdate/-1", "UserName", name, "Password", "pw", "EMail", name + "@test",
                "IsActive", active ? "true" : "false", "portalsiteId", siteId, "selectedRoles", roleId);
        }

        private string CreateTemplate(string name)
        {
            return Save("Templates/SaveOrUpdate/-1", "Name", name, "Path", "~/Templates/Default/",
                "controlname", "Default.ascx", "css", "Default.css");
        }

        [Fact]
        public void LoginLeadsToThePagesAndLogoutBackHome()
        {
            // An anonymous request for a protected list ends on the login page, with the original
            // path URL-encoded in ReturnUrl.
            Assert.Contains("/PortalUsers/Login?ReturnUrl=%2fPortalUsers%2fList",
                Client.GetAsync("PortalUsers/List").Result.RequestMessage.RequestUri.PathAndQuery);

            // LogIn answers with JSON, and a successful admin login names /PortalPages as the next
            // address.
            Assert.Contains("\"redirectUrl\":\"/PortalPages\"", LogIn("admin", "admin"));
            Assert.Contains("<a href=\"/PortalPageDesigner/Design/2\">About</a>", Get("PortalPages"));
            string home = Get("");
            Assert.Contains("<li><a href=\"/PortalPages\">Admin</a></li><li><a href=\"/PortalPageDesigner/Design/1\">Design</a></li>", home);
            // Editorial notes is a home-page section that anonymous visitors may not view. Its
            // presence shows that the login took effect, and its absence after logout shows that
            // the login no longer applies.
            Assert.Contains("Editorial notes", home);

            home = Get("PortalUsers/Logout");
            Assert.Contains("<a href=\"/PortalUsers/Login\">Login</a>", home);
            Assert.DoesNotContain("Editorial notes", home);
        }

        [Fact]
        public void WrongPasswordAndDisabledAccountAreRefused()
        {
            Assert.Contains("\"errorMessage\":\"Unknown user or password incorrect.\"", LogIn("admin", "wrong"));
            LogIn("admin", "admin");
            string name = Unique("disabled");
            // The password is correct here, so the refusal must come from the inactive flag and
            // give the disabled message instead of the unknown-user one.
            CreateUser(name, false, "1", "3");
            Assert.Contains("The Account is Disabled.", LogIn(name, "pw"));
        }

        [Fact]
        public void UsersAreCreatedEditedAndDeleted()
        {
            LogIn("admin", "admin");
            string name = Unique("user");
            string id = CreateUser(name, true, "1", "3");
            Assert.Contains("<td>" + name + "</td>", Get("PortalUsers/List"));

            // Posting to the existing id updates that user instead of creating one, and the Edit
            // page then shows the new first name in its input.
            Save("PortalUsers/SaveOrUpdate/" + id, "UserName", name, "Password", "pw", "Firstname", "Renamed", "IsActive", "true", "portalsiteId", "1");
            Assert.Contains("value=\"Renamed\"", Get("PortalUsers/Edit/" + id));

            Delete("PortalUsers/Delete/" + id, "Users", name);
        }

        [Fact]
        public void SiteAdministratorSeesOnlyItsSitesUsers()
        {
            LogIn("admin", "admin");
            // A second site is created so that one user can belong to a site other than the site
            // administrator's site 1.
            string siteId = Save("PortalSites/SaveOrUpdate/-1", "Name", Unique("site"), "Url", Unique("host"), "defaultLanguage", "en-US", "defaultTemplate", "1");
            string stranger = Unique("stranger"), siteAdmin = Unique("siteadmin");
            string strangerId = CreateUser(stranger, true, siteId, "3");
            string bossId = CreateUser(Unique("boss"), true, "1", "5");
            CreateUser(siteAdmin, true, "1", "4");

            Get("PortalUsers/Logout");
            LogIn(siteAdmin, "pw");
            string users = Get("PortalUsers/List");
            Assert.Contains("<td>admin</td>", users);
            // The list is limited to site 1's users, so admin appears and the new site's user does
            // not.
            Assert.DoesNotContain(stranger, users);

            // neither another site nor the Administrator role can be given, nor another site's user or an administrator deleted
            string madeId = CreateUser(Unique("made"), true, siteId, "5");
            Get("PortalUsers/Delete/" + strangerId);
            Get("PortalUsers/Delete/" + bossId);
            // Clearing drops cached objects, so the Get calls below load what the requests
            // actually stored.
            Session.Clear();
            var made = Session.Get<PortalUser>(int.Parse(madeId));
            // Neither the requested site nor the Administrator role was applied: the user made by
            // the site administrator is in site 1 and has no roles at all.
            Assert.Equal(new object[] { 1, 0 }, new object[] { made.PortalSite.Id, made.Roles.Count });
            Assert.NotNull(Session.Get<PortalUser>(int.Parse(strangerId)));
            Assert.NotNull(Session.Get<PortalUser>(int.Parse(bossId)));
        }

        [Fact]
        public void SitesAreCreatedEditedAndDeleted()
        {
            LogIn("admin", "admin");
            string templateId = CreateTemplate(Unique("template"));
            string name = Unique("site");
            string id = Save("PortalSites/SaveOrUpdate/-1", "Name", name, "Url", Unique("host"), "defaultLanguage", "de-DE",
                "defaultTemplate", templateId, "selectedModules", "2");
            string edit = Get("PortalSites/Edit/" + id);
            Assert.Contains("<option selected=\"selected\" value=\"de-DE\">", edit);
            Assert.Contains("<option selected=\"selected\" value=\"" + templateId + "\">", edit);
            // Module 1 (Articles) is offered unchecked and module 2 (ContactUs) is checked,
            // because only 2 was posted in selectedModules.
            Assert.Contains("value=\"1\"  /> Articles", edit);
            Assert.Contains("value=\"2\" checked=\"checked\" /> ContactUs", edit);
            Assert.Contains("<td>" + name + "</td>", Get("PortalSites/List"));

            Delete("PortalSites/Delete/" + id, "Sites", name);
        }

        [Fact]
        public void TemplatesAreCreatedEditedAndDeleted()
        {
            LogIn("admin", "admin");
            // GetTemplateSelect lists the files of the given folder and marks one as selected. For
            // seeded template 1 that file is Default.css, and for the new template it is
            // Default.ascx.
            Assert.Contains("<option selected=\"selected\">Default.css</option>", Get("Templates/GetTemplateSelect/1?path=~/Templates/Default/"));

            string name = Unique("template");
            string id = CreateTemplate(name);
            Assert.Contains("<td>" + name + "</td>", Get("Templates/List"));
            Assert.Contains("<option selected=\"selected\">Default.ascx</option>", Get("Templates/GetTemplateSelect/" + id + "?path=~/Templates/Default/"));

            Delete("Templates/Delete/" + id, "Templates", name);
        }
    }
}
