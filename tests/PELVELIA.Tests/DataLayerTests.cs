/*
 * Exercises the data layer and services directly in the test's rolled-back session. It covers
 * CommonDao lookups, queries and writes, FacadeFactory, login recording, finding sites and pages
 * by host and language, template placeholder parsing, permissions of a new section, section moves,
 * view rights and the principal. The asserts rely on seeded data: role 3 is Editors and role 5 is
 * Administrator, pages 1, 2 and 3 are Home, About and Members on site 1 in en-US, and page 1 has
 * the sections News and Editorial notes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NHibernate;
using PELVELIA.Core;
using PELVELIA.Core.Data;
using PELVELIA.Portal.Data;
using PELVELIA.Portal.Entities;
using PELVELIA.Portal.Security;
using PELVELIA.Portal.Services;
using Xunit;

namespace PELVELIA.Tests
{
    public class DataLayerTests : DatabaseTest
    {
        [Fact]
        public void GetByIdCreatesAnEmptyEntityOnlyForANegativeId()
        {
            var dao = new CommonDao<Role>();
            // With the last argument true, a negative id gives a new empty entity that keeps that
            // id, while an existing id still loads the stored row.
            Assert.Equal(-1, dao.GetById(-1, false, true).Id);
            Assert.Equal("Administrator", dao.GetById(5, false, true).Name);
        }

        [Fact]
        public void GetUniqueByExampleFindsOneAndThrowsOnMany()
        {
            var dao = new CommonDao<Role>();
            // Only properties that are set are matched, so an empty Role matches every role, and
            // more than one result throws.
            Assert.Equal(3, dao.GetUniqueByExample(new Role { Name = "Editors" }).Id);
            Assert.Null(dao.GetUniqueByExample(new Role { Name = "Nobody" }));
            Assert.Throws<NonUniqueResultException>(() => dao.GetUniqueByExample(new Role()));
        }

        [Fact]
        public void QueriesBindTheirParameters()
        {
            var dao = new CommonDao<PortalPage>();
            // Parameters are bound by name from the dictionary. The children of page 1 come back
            // in id order.
            var byHql = dao.GetByQuery("from PortalPage p where p.Parent.Id = :parent order by p.Id",
                new Dictionary<string, object> { { "parent", 1 } });
            var bySql = dao.GetBySQLQuery("select * from PortalPage where FriendlyURL = :url",
                new Dictionary<string, object> { { "url", "about" } });
            Assert.Equal(new[] { "About", "Members" }, byHql.Select(p => p.Name));
            Assert.Equal(2, bySql.Single().Id);
        }

        [Fact]
        public void SaveOrUpdateInsertsAndDeleteRemoves()
        {
            var dao = new CommonDao<Template>();
            var template = dao.SaveOrUpdate(new Template { Name = "Plain", Path = "~/Templates/Plain/", ControlName = "Plain.ascx" });
            // Flush writes the insert and Clear drops the cached object, so GetById must read from
            // the database.
            Session.Flush();
            Session.Clear();
            Assert.Equal("Plain", dao.GetById(template.Id, false).Name);

            dao.Delete(dao.GetById(template.Id, false));
            Session.Flush();
            Assert.DoesNotContain(dao.GetAll(), t => t.Name == "Plain");
        }

        [Fact]
        public void FacadeFactoryCreatesTheConcreteType()
        {
            Assert.IsType<PortalUserService>(FacadeFactory.CreateFacade<IPortalUserService>());
            Assert.IsType<SectionService>(FacadeFactory.CreateFacade<ISectionService>());
        }

        [Fact]
        public void LoginRecordsMomentAndAddressOrGivesNull()
        {
            var service = FacadeFactory.CreateFacade<IPortalUserService>();
            var moment = new DateTime(2026, 5, 4, 3, 2, 1);
            // A wrong password gives null. The later successful login stores its moment and
            // address, which are read back after clearing the session.
            Assert.Null(service.Login("admin", "wrong", moment, "10.0.0.1"));
            Assert.NotNull(service.Login("admin", "admin", moment, "10.0.0.2"));

            Session.Clear();
            var user = service.GetById(1, false);
            Assert.Equal(moment, user.LastLoginOn);
            Assert.Equal("10.0.0.2", user.LastLoginIp);
        }

        [Fact]
        public void SitesAndPagesAreFoundByUrlAndLanguage()
        {
            var pages = FacadeFactory.CreateFacade<IPortalPageService>();
            Assert.Equal("PELVELIA", FacadeFactory.CreateFacade<IPortalSiteService>().GetPortalSiteByUrl("127.0.0.1").Name);
            Assert.Equal("Home", pages.GetRootPortalPage("127.0.0.1", "en-US").Name);
            // The site has no de-DE pages, so both lookups in that language give null.
            Assert.Null(pages.GetRootPortalPage("127.0.0.1", "de-DE"));
            Assert.Equal("About", pages.GetPortalPageByFriendlyURL("127.0.0.1", "en-US", "about").Name);
            Assert.Null(pages.GetPortalPageByFriendlyURL("127.0.0.1", "de-DE", "about"));
            var users = FacadeFactory.CreateFacade<IPortalUserService>().GetSiteUsers("127.0.0.1");
            Assert.Contains(users, u => u.UserName == "admin");
            Assert.All(users, u => Assert.Equal(1, u.PortalSite.Id));
        }

        [Fact]
        public void TemplatePlaceholdersAreTheRenderModuleControlsNames()
        {
            var pages = new PortalPageService();
            string path = Path.GetTempFileName();
            // Placeholder names are taken from RenderModuleControls calls, with spaces allowed
            // inside the parentheses. A template with no such call throws ApplicationException.
            File.WriteAllText(path, "<div id=\"main\"><% Html.RenderModuleControls(\"main\"); %></div>\n<% Html.RenderModuleControls( \"side\" ); %>");
            Assert.Equal(new[] { "main", "side" }, pages.GetTemplatePlaceholders(path));

            File.WriteAllText(path, "<div>no placeholder</div>");
            Assert.Throws<ApplicationException>(() => pages.GetTemplatePlaceholders(path));
            File.Delete(path);
        }

        [Fact]
        public void NewSectionCopiesThePagePermissions()
        {
            // A new section for page 3 copies that page's permissions (Administrator may edit,
            // Registered may not), and each copy points back to the new section.
            var section = new SectionService().GetNewSection(3);
            Assert.Equal(3, section.Page.Id);
            Assert.Equal(new[] { "Administrator:True", "Registered:False" },
                section.SectionPermissions.Select(p => p.Role.Name + ":" + p.EditAllowed).OrderBy(p => p));
            Assert.All(section.SectionPermissions, p => Assert.Same(section, p.Section));
        }

        [Fact]
        public void MoveSectionSwapsWithItsNeighbourInThePlaceholder()
        {
            var service = new SectionService();
            var page = FacadeFactory.CreateFacade<IPortalPageService>().GetById(1, false);
            var news = page.Sections.Single(s => s.Name == "News");
            var notes = page.Sections.Single(s => s.Name == "Editorial notes");

            // News sits at position 0 and Editorial notes at 1, so moving notes up swaps the two
            // and moving it down swaps them back. MoveRight is not supported.
            service.MoveSection(notes, MoveAction.MoveUp);
            Assert.Equal(new[] { 1, 0 }, new[] { news.Position, notes.Position });

            service.MoveSection(notes, MoveAction.MoveDown);
            Assert.Equal(new[] { 0, 1 }, new[] { news.Position, notes.Position });
            Assert.Throws<NotSupportedException>(() => service.MoveSection(notes, MoveAction.MoveRight));
        }

        [Fact]
        public void ViewAllowedFollowsThePermissionRoles()
        {
            var pages = FacadeFactory.CreateFacade<IPortalPageService>();
            var admin = FacadeFactory.CreateFacade<IPortalUserService>().GetById(1, false);
            var editor = new PortalUser { Roles = { new CommonDao<Role>().GetById(3, false) } };
            var members = pages.GetById(3, false);
            var notes = pages.GetById(1, false).Sections.Single(s => s.Name == "Editorial notes");

            // About is open to anyone, with null meaning anonymous. Members needs one of its
            // permission roles, which the Editors role and admin both satisfy. Editorial notes
            // refuses a bare identity and Editors but admits admin.
            Assert.True(pages.GetById(2, false).ViewAllowed(null));
            Assert.False(members.ViewAllowed(null));
            Assert.True(members.ViewAllowed(editor));
            Assert.True(members.ViewAllowed(admin));
            Assert.False(notes.ViewAllowed(new System.Security.Principal.GenericIdentity("guest")));
            Assert.True(notes.ViewAllowed(admin));
            Assert.False(notes.ViewAllowed(editor));
        }

        [Fact]
        public void PortalPrincipalHasTheUsersRoleNames()
        {
            // The identity name is the user's id as text, not the user name, and IsInRole checks
            // the user's role names.
            var principal = new PortalPrincipal(FacadeFactory.CreateFacade<IPortalUserService>().GetById(1, false));
            Assert.True(principal.IsInRole("Administrator"));
            Assert.False(principal.IsInRole("Editors"));
            Assert.Equal("1", principal.Identity.Name);
        }
    }
}
