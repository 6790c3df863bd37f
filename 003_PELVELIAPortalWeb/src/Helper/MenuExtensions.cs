/*
 * HTML helper extensions that build navigation markup as strings. Each public menu picks its pages
 * from the current page's tree or from the portal site, and keeps only pages that have
 * ShowInNavigation set, that the current user may view and that match the language.
 * GetSubMenuItems turns those pages into li items, and GetAdminMenuItem adds editor links. Both
 * fragments are then placed into one of two wrapper formats. Links point to the Design action when
 * the model is DesignPageViewData and to ShowFriendlyUrl otherwise. Every method casts the view
 * model to TemplatedViewData, so it throws if the view has any other model.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using PELVELIA.Portal.Services;
using PELVELIA.Portal.Web.Models;
using PELVELIA.Portal.Entities;
using PELVELIA.Core;
using System;
using System.Security.Principal;

namespace PELVELIA.Portal.Web.Helper
{
    public static class MenuExtensions
    {
        /// <summary>
        /// {0} receives the page items and {1} the admin items. Both are li fragments, so they end
        /// up in the same ul.
        /// </summary>
        const string JQUERY_SLIDE_MENU = "<div id='myslidemenu' class='jqueryslidemenu'><ul>{0}{1}</ul><br style='clear: left' /></div>";
        const string SIMPLE_VERTICAL_MENU = "<div id='vertical-navigation'><ul class='vertical-menu'>{0}{1}</ul></div>";

        /// <summary>
        /// Menu with all pages on the site with three children.
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <returns></returns>
        public static string FullHorizontalMenu(this HtmlHelper htmlHelper)
        {
            string hostUrl = UrlHelper.GetHostUrl();
            TemplatedViewData viewData = (TemplatedViewData)htmlHelper.ViewData.Model;
            string language = viewData.CurrentPage.Language;
            IPortalSiteService portalSiteService = FacadeFactory.CreateFacade<IPortalSiteService>();
            // The site is found by the request's host URL, so each host gets its own page tree.
            var portalSite = portalSiteService.GetPortalSiteByUrl(hostUrl);
            var user = htmlHelper.ViewContext.CurrentUser();
            // Only root pages are taken here; deeper levels come from GetSubMenuItems recursing
            // with renderChildren true.
            var pages = portalSite.PortalPages
                .Where(x => x.ShowInNavigation && x.Parent == null && x.ViewAllowed(user) && x.Language == language);
            return string.Format(
                JQUERY_SLIDE_MENU,
                GetSubMenuItems(pages, htmlHelper, true), //submenu items.
                GetAdminMenuItem(htmlHelper)
                );
        }


        /// <summary>
        /// Menu for geting all children and parent.
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <returns></returns>
        public static string ParentAndChildrenHorizontalMenu(this HtmlHelper htmlHelper)
        {
            TemplatedViewData viewData = (TemplatedViewData)htmlHelper.ViewData.Model;
            var user = htmlHelper.ViewContext.CurrentUser();
            PortalPage page = viewData.CurrentPage;
            var pages = new List<PortalPage>(page.ChildPages
                .Where(x => x.ShowInNavigation && x.ViewAllowed(user) && x.Language == page.Language));
            // Inserting at index 0 puts the parent link before the children.
            if (page.Parent != null && page.Parent.ViewAllowed(user))
                pages.Insert(0, page.Parent); // If the current page has children, also show his/her parent.
            return String.Format(
                JQUERY_SLIDE_MENU,
                GetSubMenuItems(pages, htmlHelper, false), //submenu items.
                GetAdminMenuItem(htmlHelper)
                );
        }

        /// <summary>
        /// Menu for page neighbours (siblings & parent).
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <returns></returns>
        public static string TwoLevelFlattenedHorizontalMenu(this HtmlHelper htmlHelper)
        {
            TemplatedViewData viewData = (TemplatedViewData)htmlHelper.ViewData.Model;
            PortalPage page = viewData.CurrentPage;
            var user = htmlHelper.ViewContext.CurrentUser();
            var pages = new List<PortalPage>();
            // A visible parent gives parent plus its filtered children, which are the current
            // page's siblings. Otherwise the list is the current page plus its own children. In
            // both cases the two levels are flattened into one list rendered without nesting.
            if (page.Parent != null && page.Parent.ViewAllowed(user))
            {
                pages.Add(page.Parent);
                foreach (PortalPage p in page.Parent.ChildPages
                   .Where(x => x.ShowInNavigation && x.ViewAllowed(user) && x.Language == page.Language))
                    pages.Add(p);
            }
            else
            {
                pages.Add(page);
                foreach (PortalPage p in page.ChildPages
                    .Where(x => x.ShowInNavigation && x.ViewAllowed(user) && x.Language == page.Language))
                    pages.Add(p);
            }
            return String.Format(
                JQUERY_SLIDE_MENU,
                GetSubMenuItems(pages, htmlHelper, false),//submenu items.
                GetAdminMenuItem(htmlHelper)
                );
            
        }

        /// <summary>
        /// Menu for page neighbours (siblings & parent).
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <returns></returns>
        public static string SimpleVerticalOneLevelMenu(this HtmlHelper htmlHelper)
        {
            TemplatedViewData viewData = (TemplatedViewData)htmlHelper.ViewData.Model;
            PortalPage page = viewData.CurrentPage;
            var user = htmlHelper.ViewContext.CurrentUser();
            var pages = new List<PortalPage>();
            if (page.Parent != null)
                pages.Add(page.Parent);
            // Union yields the parent first, then the filtered children, and drops any duplicates.
            var allpages = pages.Union(page.ChildPages
                .Where(x => x.ShowInNavigation && x.ViewAllowed(user) && x.Language == page.Language));

            string result = string.Format(
                        SIMPLE_VERTICAL_MENU,
                        GetSubMenuItems(allpages, htmlHelper, false),//submenu items.
                        GetAdminMenuItem(htmlHelper)
                        );

            return result;
        }


        public static string Breadcrump(this HtmlHelper htmlHelper)
        {
            TemplatedViewData viewData = (TemplatedViewData)htmlHelper.ViewData.Model;
            // The anonymous object becomes a class attribute on every breadcrumb link.
            object htmlAttributes = new { @class = "breadcrump" };
            // The current page's link starts the trail. The non-designer link uses the view's
            // language, while ancestor links use each page's own language.
            string breadcrumpText = viewData is DesignPageViewData ? htmlHelper.ActionLink(viewData.CurrentPage.Name, "Design", new { id = viewData.CurrentPage.Id }, htmlAttributes).ToString()
                                    : htmlHelper.ActionLink(viewData.CurrentPage.Name, "ShowFriendlyUrl", new { language = viewData.Language, friendlyurl = viewData.CurrentPage.FriendlyURL }, htmlAttributes).ToString();

            // Walks up to the root and prepends each ancestor, so the text reads root first.
            // Example: Home > Products > Phones gives "Home » Products » Phones". Ancestors with
            // ShowInNavigation off are skipped, but the walk continues past them.
            for (PortalPage parentPage = viewData.CurrentPage.Parent; parentPage != null; parentPage = parentPage.Parent)
            {
                if (parentPage.ShowInNavigation)
                {
                    string link = viewData is DesignPageViewData ? htmlHelper.ActionLink(parentPage.Name, "Design", new { id = parentPage.Id }, htmlAttributes).ToString()
                        : htmlHelper.ActionLink(parentPage.Name, "ShowFriendlyUrl", new { language = parentPage.Language, friendlyurl = parentPage.FriendlyURL }, htmlAttributes).ToString();
                    breadcrumpText = link + " » " + breadcrumpText;
                }
            }
            return breadcrumpText;
        }

        /// <summary>
        /// Ading admin links in the menu.
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <returns></returns>
        static string GetAdminMenuItem(HtmlHelper htmlHelper)
        {
            PortalUser user = htmlHelper.ViewContext.CurrentUser();
            TemplatedViewData viewData = (TemplatedViewData)htmlHelper.ViewData.Model;
            //Add links for adminstrators and editors.
            string result = string.Empty;
            // A null user or one failing the role check gets an empty string, so {1} renders
            // nothing.
            if (user != null && user.IsInRole(Roles.Administrator, Roles.Editors))
            {
                result = string.Format("<li>{0}</li>", htmlHelper.ActionLink("Admin", "Index", "PortalPages"));
                // The Design link is left out when already in the designer. Otherwise it opens the
                // designer for the current page's id.
                if (!(viewData is DesignPageViewData))
                    result += string.Format("<li>{0}</li>", htmlHelper.ActionLink("Design", "Design", "PortalPageDesigner", new { id = viewData.CurrentPage.Id }, null));
            }
            return result;
        }

        /// <summary>
        /// Returns concatenated li elements without an outer ul; callers supply the wrapper.
        /// </summary>
        static string GetSubMenuItems(IEnumerable<PortalPage> pages, HtmlHelper htmlHelper, bool renderChildren)
        {
            TemplatedViewData viewData = (TemplatedViewData)htmlHelper.ViewData.Model;
            string result = string.Empty;
            PortalUser user = htmlHelper.ViewContext.CurrentUser();

            foreach (PortalPage page in pages)
            {

                result += "<li>";
                result += viewData is DesignPageViewData ? htmlHelper.ActionLink(page.Name, "Design", new { id = page.Id }) :
                    htmlHelper.ActionLink(page.Name, "ShowFriendlyUrl", new { language = viewData.Language, friendlyurl = page.FriendlyURL });

                if (renderChildren)
                {
                    // Children are filtered by the same rules in their parent's language. A nested
                    // ul is added only when some child survives, so leaves get no empty list.
                    // Recursion keeps renderChildren true and follows the whole depth of the tree.
                    IEnumerable<PortalPage> children = page.ChildPages.Where(x => x.ShowInNavigation && x.ViewAllowed(user) && x.Language == page.Language);
                    if (children != null && children.Count() > 0)
                    {
                        result += string.Format("<ul>{0}</ul>", GetSubMenuItems(children, htmlHelper, true));
                    }
                }
                result += "</li>";
            }
            return result;
        }
    }
}
