/*
 * Reads articles for a section or category with HQL queries that bind named parameters and may end
 * with an ORDER BY clause built by GetOrderByClause. The RSS variants return only syndicated
 * articles whose validity window contains the current time. The category lookup loads every
 * article of a section and reduces them to distinct categories in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELVELIA.Core.Data;
using PELVELIA.Portal.Entities;
using PELVELIA.Portal.Web.App.Modules.Articles.Data;
using PELVELIA.Portal.Web.App.Modules.Articles.Entities;
using PELVELIA.Portal.Web.App.Modules.Articles.Services;
using System.Web.UI.WebControls;

namespace PELVELIA.Portal.Web.App.Modules.Articles.Data
{
    public class ArticleService  : CommonDao<Article>, IArticleService
    {
        public IList<Article> GetArticles(int sectionId, SortBy sortBy, SortDirection sortDirection)
        {
            // GetOrderByClause returns an empty string for SortBy.None, so the query then has no
            // ordering.
            string query = "from Article a where a.Section.Id = :sectionId " + GetOrderByClause(sortBy,sortDirection,"a");
            NHibernate.IQuery q = GetQuery(query);
            q.SetInt32("sectionId", sectionId);
            
            return q.List<Article>();
        }

        public IList<Article> GetRssArticles(Section section, int maxNumberOfArticles, SortBy sortBy, SortDirection sortDirection)
        {
            // ValidFrom must be strictly earlier than now, and a null ValidTill counts as
            // open-ended, so an article with no end date stays listed once it has started.
            string query = "from Article a where a.Section.Id = :sectionId and a.Syndicate = :syndicate" +
                " and a.ValidFrom < :now and (a.ValidTill > :now or a.ValidTill is null) " + 
                GetOrderByClause(sortBy,sortDirection, "a");
            NHibernate.IQuery q = GetQuery(query);
            
            q.SetInt32("sectionId", section.Id);
            q.SetBoolean("syndicate", true);
            // A single DateTime.Now value binds both :now placeholders, so the start and end
            // checks compare against the same instant.
            q.SetDateTime("now", DateTime.Now);
            // The row limit applies after any ordering, so with a ValidFrom descending sort and a
            // limit of 10 the feed holds the 10 latest-starting articles.
            q.SetMaxResults(maxNumberOfArticles);
            
            return q.List<Article>();
        }

        /// <summary>
        /// Uses the same syndication and validity filter as GetRssArticles but sets no row limit.
        /// </summary>
        public IList<Article> GetRssArticlesByCategory(ArticleCategory category, SortBy sortBy, SortDirection sortDirection)
        {
            string query = "from Article a where a.ArticleCategory.Id = :categoryId and a.Syndicate = :syndicate" +
                " and a.ValidFrom < :now and (a.ValidTill > :now or a.ValidTill is null) " + GetOrderByClause(sortBy, sortDirection, "a");
            NHibernate.IQuery q = GetQuery(query);

            q.SetInt32("categoryId", category.Id);
            q.SetBoolean("syndicate", true);
            q.SetDateTime("now", DateTime.Now);

            return q.List<Article>();
        }

        public IList<ArticleCategory> GetArticleCategoriesBySection(Section section)
        {
            string query = "from Article a where a.Section.Id = :sectionId";
            NHibernate.IQuery q = GetQuery(query);
            q.SetInt32("sectionId", section.Id);

            // Articles without a category are dropped, and Distinct removes repeats using
            // ArticleCategory's equality, so one category shared by five articles appears once.
            return q.List<Article>().Where(a => a.ArticleCategory != null).Select(a => a.ArticleCategory).Distinct().ToList();
        }

        /// <summary>
        /// Returns an order by clause for a hql query that can be appended to the original query
        /// </summary>
        /// <param name="articleAlias">The article entity alias which will be sorted</param>
        private string GetOrderByClause(SortBy sortBy, System.Web.UI.WebControls.SortDirection sortDirection, 
            string articleAlias)
        {            
            // Every value other than Ascending yields DESC.
            string sortDir = sortDirection == System.Web.UI.WebControls.SortDirection.Ascending ? "ASC" : "DESC";

            if (sortBy == SortBy.None)
                return string.Empty;

            
            switch (sortBy)
            {
                case SortBy.ValidFrom:
                case SortBy.CreatedOn:
                case SortBy.ModifiedOn:
                case SortBy.Title:
                    // The enum member name is used as the property name, so SortBy.Title with
                    // Descending and alias "a" gives "order by a.Title DESC".
                    return string.Format("order by {0}.{1} {2}", articleAlias, sortBy.ToString(), sortDir);
                case SortBy.ArticleCategory:
                    // Sorts on a property of a related entity instead of the article's own field.
                    return string.Format("order by {0}.ArticleCategory.Name {1}", articleAlias, sortDir);
                case SortBy.CreatedByUser:
                    return string.Format("order by {0}.CreatedByUser.UserName {1}", articleAlias, sortDir);
                case SortBy.ModifiedByUser:
                    return string.Format("order by {0}.ModifiedByUser.UserName {1}", articleAlias, sortDir);                
            }

            // Enum values with no case get no ordering, the same as None.
            return string.Empty;

        }

    }
}
