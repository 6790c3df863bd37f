/*
 * Contract for article data access: it extends IDao<Article> with queries for a section's
 * articles, RSS articles capped by a count, RSS articles of one category, and a section's
 * categories. Each article query takes the module's SortBy and a SortDirection, and ConcreteType
 * names the ArticleService type by assembly-qualified name.
 */
using System.Collections.Generic;
using System.Web.UI.WebControls;

using PELVELIA.Core;
using PELVELIA.Core.Attributes;
using PELVELIA.Core.Data;
using PELVELIA.Portal.Entities;
using PELVELIA.Portal.Services;
using PELVELIA.Portal.Web.App.Modules.Articles.Entities;

namespace PELVELIA.Portal.Web.App.Modules.Articles.Services
{
	[ConcreteType("PELVELIA.Portal.Web.App.Modules.Articles.Data.ArticleService, PELVELIA.Portal.Web.App")]
	public interface IArticleService : IDao<Article>
	{
        IList<Article> GetArticles(int sectionId, SortBy sortBy, SortDirection sortDirection);
        IList<Article> GetRssArticles(Section section, int maxNumberOfArticles, SortBy sortBy, SortDirection sortDirection);
        IList<Article> GetRssArticlesByCategory(ArticleCategory category, SortBy sortBy, SortDirection sortDirection);
        IList<ArticleCategory> GetArticleCategoriesBySection(Section section);
	}
}
