/*
 * Checks the articles module both through the web pages and by calling ArticleService directly. It
 * covers creating an article from a form, sorting by the section's settings and by each SortBy
 * value, picking syndicated articles for feeds, and writing the RSS feed. Add saves through the
 * service in the test's session. Tests that then read through the site call Commit first, so the
 * requests see the rows. The dates given to Add also set CreatedOn and ModifiedOn, so different
 * sort keys can give different orders.
 */
using System;
using System.Linq;
using System.Web.UI.WebControls;
using PELVELIA.Core.Data;
using PELVELIA.Portal.Entities;
using PELVELIA.Portal.Web.App.Modules.Articles;
using PELVELIA.Portal.Web.App.Modules.Articles.Data;
using PELVELIA.Portal.Web.App.Modules.Articles.Entities;
using Xunit;

namespace PELVELIA.Tests
{
    public class ArticleTests : WebTest
    {
        private readonly ArticleService _service = new ArticleService();

        private Article Add(int sectionId, string title, DateTime validFrom, DateTime? validTill = null, bool syndicate = true,
            ArticleCategory category = null, PortalUser createdBy = null, PortalUser modifiedBy = null)
        {
            // CreatedOn is one year after ValidFrom. ModifiedOn is two years after it, except for
            // the title Apple, where it is one year before. Apple's ValidFrom is a year later than
            // Banana's, so CreatedOn keeps Banana first. ModifiedOn puts Apple in Banana's
            // ValidFrom year and Banana two years later, so Apple sorts first.
            return _service.SaveOrUpdate(new Article
            {
                Section = new CommonDao<Section>().GetById(sectionId, false), Title = title, ValidFrom = validFrom, ValidTill = validTill,
                Syndicate = syndicate, ArticleCategory = category, CreatedByUser = createdBy, ModifiedByUser = modifiedBy,
                CreatedOn = validFrom.AddYears(1), ModifiedOn = validFrom.AddYears(title == "Apple" ? -1 : 2)
            });
        }

        private ArticleCategory Category(string name)
        {
            return new CommonDao<ArticleCategory>().SaveOrUpdate(new ArticleCategory { Name = name, Syndicate = true });
        }

        [Fact]
        public void CreateAndSaveOrUpdateStoreTheArticleWithWhoAndWhen()
        {
            LogIn("admin", "admin");
            // The create form offers the seeded category 1, General.
            Assert.Contains("<option value=\"1\">General</option>", Get("Articles/Create?sectionId=1"));

            // Posting to SaveOrUpdate/-1 with a sectionId creates an article. An empty ValidTill
            // and Syndicate false are accepted, and the reply ends on the site's home page.
            var reply = Post("Articles/SaveOrUpdate/-1?sectionId=1", "Title", "Posted", "Content", "<b>body</b>", "articleCategoryId", "1",
                "ValidFrom", "2026-02-03 04:05", "ValidTill", "", "Syndicate", "false");
            Assert.EndsWith("/en-US/home", reply.RequestMessage.RequestUri.AbsolutePath);

            var article = new CommonDao<Article>().GetByQuery("from Article a where a.Title = 'Posted'", null).Single();
            // The controller filled in section, category, creator and modifier from the posted ids
            // and the logged-in admin, and parsed ValidFrom to the minute.
            Assert.Equal(new object[] { 1, "General", "admin", "admin", "<b>body</b>", new DateTime(2026, 2, 3, 4, 5, 0) },
                new object[] { article.Section.Id, article.ArticleCategory.Name, article.CreatedByUser.UserName, article.ModifiedByUser.UserName, article.Content, article.ValidFrom });
            // CreatedOn is stamped with the current time, so it must be less than a minute old.
            Assert.True(DateTime.Now - article.CreatedOn < TimeSpan.FromMinutes(1));
        }

        [Fact]
        public void PageAndListFollowTheSectionsSortSettings()
        {
            Add(1, "Older", new DateTime(2021, 1, 1));
            Add(1, "Newer", new DateTime(2022, 1, 1));
            Commit();
            // Section 1 is on the home page and sorts Descending, so Newer comes first. The
            // character class lets the pattern span line breaks.
            Assert.Matches("Newer</h4>[\\s\\S]*Older</h4>", Get(""));

            // The raw SQL turns section 1's Descending setting into Ascending, and the list then
            // shows Older first.
            Session.CreateSQLQuery("update SectionModulePropertyValue set Value = 'Ascending' where SectionId = 1 and Value = 'Descending'").ExecuteUpdate();
            Assert.Matches("Older</h4>[\\s\\S]*Newer</h4>", Get("Articles/List?sectionId=1"));
        }

        [Fact]
        public void EverySortByOrdersAsItsClauseSays()
        {
            var zed = new CommonDao<PortalUser>().SaveOrUpdate(new PortalUser { UserName = "zed" + Guid.NewGuid(), Password = "pw" });
            var admin = new CommonDao<PortalUser>().GetById(1, false);
            // Apple gets the new category Zeta, was created by zed and modified by admin. Banana
            // is in General, created by admin and modified by zed. So category and creator sorts
            // put Banana first (General before Zeta, admin before zed), and the modifier sort puts
            // Apple first.
            Add(3, "Apple", new DateTime(2020, 1, 1), category: Category("Zeta"), createdBy: zed, modifiedBy: admin);
            Add(3, "Banana", new DateTime(2019, 1, 1), category: new CommonDao<ArticleCategory>().GetById(1, false), createdBy: admin, modifiedBy: zed);

            Func<SortBy, SortDirection, string> order = (by, direction) =>
                string.Join(",", _service.GetArticles(3, by, direction).Select(a => a.Title));
            Assert.Equal("Banana,Apple", order(SortBy.ValidFrom, SortDirection.Ascending));
            Assert.Equal("Banana,Apple", order(SortBy.CreatedOn, SortDirection.Ascending));
            Assert.Equal("Apple,Banana", order(SortBy.ModifiedOn, SortDirection.Ascending));
            Assert.Equal("Apple,Banana", order(SortBy.Title, SortDirection.Ascending));
            Assert.Equal("Banana,Apple", order(SortBy.Title, SortDirection.Descending));
            Assert.Equal("Banana,Apple", order(SortBy.ArticleCategory, SortDirection.Ascending));
            Assert.Equal("Banana,Apple", order(SortBy.CreatedByUser, SortDirection.Ascending));
            Assert.Equal("Apple,Banana", order(SortBy.ModifiedByUser, SortDirection.Ascending));
            // SortBy.None still returns both articles of section 3; no order is asserted.
            Assert.Equal(2, _service.GetArticles(3, SortBy.None, SortDirection.Ascending).Count);
        }

        [Fact]
        public void FeedsHoldOnlySyndicatedArticlesWithinTheirValidity()
        {
            var now = DateTime.Now;
            var news = Category("News");
            // Open has no end date, Running ends tomorrow, Expired ended yesterday, Future starts
            // tomorrow and Private isn't syndicated, so only Open and Running may appear in a
            // feed. Running has no category.
            Add(3, "Open", now.AddDays(-3), category: news);
            Add(3, "Running", now.AddDays(-2), now.AddDays(1));
            Add(3, "Expired", now.AddDays(-2), now.AddDays(-1), category: news);
            Add(3, "Future", now.AddDays(1), category: news);
            Add(3, "Private", now.AddDays(-2), syndicate: false, category: news);
            var section = new CommonDao<Section>().GetById(3, false);

            Func<int, string> feed = max => string.Join(",", _service.GetRssArticles(section, max, SortBy.ValidFrom, SortDirection.Ascending).Select(a => a.Title));
            // Ascending ValidFrom puts Open (three days old) before Running, and a maximum of 1
            // keeps only Open.
            Assert.Equal("Open,Running", feed(10));
            Assert.Equal("Open", feed(1));
            // Expired, Future and Private are also News, but only Open passes the feed rules.
            Assert.Equal(new[] { "Open" }, _service.GetRssArticlesByCategory(news, SortBy.Title, SortDirection.Ascending).Select(a => a.Title));
            Assert.Equal(new[] { "News" }, _service.GetArticleCategoriesBySection(section).Select(c => c.Name));
        }

        [Fact]
        public void RssActionWritesTheSectionsFeed()
        {
            // An article starting in five days must stay out of the feed. The seeded Welcome item
            // shows with its description, creator and a link to the home page.
            Add(1, "Coming", DateTime.Now.AddDays(5));
            Commit();
            string rss = Get("Articles/Rss?sectionId=1");
            Assert.Contains("<title>PELVELIA - News</title>", rss);
            Assert.Matches("<item>\\s*<title>Welcome</title>\\s*<link>http://[^<]*/en-US/home</link>\\s*<description>The portal is up.</description>\\s*<dc:creator>admin</dc:creator>", rss);
            Assert.DoesNotContain("Coming", rss);
        }
    }
}
