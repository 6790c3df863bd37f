using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

using PELVELIA.Core;
using PELVELIA.Data;
using PELVELIA.Portal.Entities;
using PELVELIA.Portal.EventLog;
using PELVELIA.Portal.Web.Controllers.Filters;
using PELVELIA.Portal.Web.App.Modules.Articles.Entities;
using PELVELIA.Portal.Web.App.Modules.Articles.Services;
using PELVELIA.Portal.Web.Modules;
using PELVELIA.Portal.Web.Services;
using PELVELIA.Portal.Web.UI;
using PELVELIA.Portal.Web.Controllers;
using PELVELIA.Portal.Web.Models;


namespace PELVELIA.Portal.Web.App.Modules.Articles
{
	/// <summary>
	/// ArticlesController is a typical Module Controller, which when requested
	/// is loaded into a page to create a fully fledged module.
	/// </summary>
	public class ArticlesController : ModuleServicedController<ArticleModule, IArticleService>
	{
        /// <summary>
        /// Lists the section's articles in the sort field and direction configured on that
        /// section's module, rendered as the ArticleList partial.
        /// </summary>
        public ActionResult List(int sectionId)
        {
            Section section = null;
            // GetModule also hands back the section, which the view model needs alongside the
            // articles.
            ArticleModule module = GetModule(sectionId, out section);
            var articles = Service.GetArticles(sectionId, module.SortBy, module.SortDirection);
            EditViewDTO<IList<Article>> editViewDTO = new EditViewDTO<IList<Article>>(section, articles);
            return base.PartialView("ArticleList", editViewDTO);
        }

        /// <summary>
        /// Opens the edit form for a new, unsaved article already attached to the requested
        /// section.
        /// </summary>
        public ActionResult Create(int sectionId)
        {
            Section section = null;
            // The module returned here is not used; the call is made to obtain the section.
            ArticleModule article = GetModule(sectionId, out section);
            Article article1 = new Article();
            article1.Section = section;
            return base.PartialView("ArticleEditView", article1);
        }

        public ActionResult SaveOrUpdate(int sectionId)
        {
            Section section = null;
            ArticleModule article = GetModule(sectionId, out section);

            return null;
        }

        private void LoadSelectionLists(Article article)
        {
            
        }
	}

    /// <summary>
    /// Views the articles module can show: the list, one article, a category or the archive.
    /// </summary>
    public enum ArticleModuleAction
    {
        List,
        Details,
        Category,
        Archive
    }

    public enum DisplayType
    {
        HeadersOnly,
        HeadersAndSummary,
        FullContent
    }

    /// <summary>
    /// None is last, so adding a new sort field before it shifts its numeric value.
    /// </summary>
    public enum SortBy
    {
        ValidFrom,
        CreatedOn,
        ModifiedOn,
        Title,
        ArticleCategory,
        CreatedByUser,
        ModifiedByUser,
        None
    }
}
