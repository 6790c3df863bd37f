/*
 * Fetches portal pages from the running site and checks the rendered markup: page title, template
 * stylesheet, nested menu, breadcrumb trail, placeholder sections, online counters and the culture
 * cookie. xUnit builds a new class instance for each test, so each test gets its own client and
 * cookie container.
 */
using Xunit;

namespace PELVELIA.Tests
{
    public class PortalPageTests : WebTest
    {
        [Fact]
        public void HomeShowsTheTemplateWithMenuBreadcrumbAndTheVisibleSections()
        {
            // An empty path resolves to the BaseAddress itself, so this requests the site root,
            // which the assertions expect to render the Home page.
            string html = Get("");
            Assert.Contains("<title>Home</title>", html);
            Assert.Contains("href=\"/Templates/Default/CSS/Default.css\"", html);
            Assert.Contains("<li><a href=\"/en-US/home\">Home</a><ul><li><a href=\"/en-US/about\">About</a></li></ul></li>", html);
            Assert.Contains("<div id=\"breadcrump\"><a class=\"breadcrump\" href=\"/en-US/home\">Home</a></div>", html);
            // Assert.Matches takes a regular expression, so \s* allows any whitespace between the
            // section heading and its content.
            Assert.Matches("<div id=\"main\" class=\"placeholder\"><h3 class=\"section-name\">News</h3>\\s*<div class=\"articles\">", html);
            // The question mark is escaped because this is a pattern, while the ShowSection test
            // checks the same action as a plain substring.
            Assert.Matches("<div id=\"side\" class=\"placeholder\"><h3 class=\"section-name\">Contact us</h3>\\s*<form action=\"/ContactUs/Send\\?sectionid=2\"", html);
            // The counters are checked only to be digits, since their values depend on who else is
            // connected.
            Assert.Matches("Guests online: <span id=\"guests\">\\d+</span>,\\s*authorized users online: <span id=\"authorized\">\\d+", html);
        }

        [Fact]
        public void PagesTheVisitorMayNotViewAreLeftOut()
        {
            string html = Get("");
            Assert.DoesNotContain("Editorial notes", html);
            Assert.DoesNotContain("/en-US/members", html);
        }

        [Fact]
        public void ChildPageShowsItsParentInBreadcrumbAndMenu()
        {
            string html = Get("en-US/about");
            Assert.Contains("<title>About</title>", html);
            Assert.Contains("<a class=\"breadcrump\" href=\"/en-US/home\">Home</a> » <a class=\"breadcrump\" href=\"/en-US/about\">About</a>", html);
            Assert.Contains("<li><a href=\"/en-US/home\">Home</a>", html);
        }

        [Fact]
        public void ShowSectionShowsThatSectionAlone()
        {
            string html = Get("PortalEngine/ShowSection?sectionid=2");
            Assert.Contains("<title>Contact us</title>", html);
            Assert.Contains("<form action=\"/ContactUs/Send?sectionid=2\"", html);
            // The News section's article list must be absent, showing that only the requested
            // section was rendered.
            Assert.DoesNotContain("<div class=\"articles\">", html);
        }

        [Fact]
        public void TheCultureCookieSetsTheNextRequestsUICulture()
        {
            // Any cookies returned by this first request are stored in Cookies and sent with the
            // following login request.
            Get("en-US/about");
            Assert.Contains("<option selected=\"selected\" value=\"en-US\">", Get("PortalUsers/Login"));
            // Setting the cookie by hand shows that the next request takes its UI culture from
            // this cookie.
            Cookies.Add(Client.BaseAddress, new System.Net.Cookie("PELVELIA.Culture", "de-DE"));
            Assert.Contains("<option selected=\"selected\" value=\"de-DE\">", Get("PortalUsers/Login"));
        }
    }
}
