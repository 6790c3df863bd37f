/*
 * Runs the article module of one page section. Each action first calls GetModule with the section
 * id, which returns the module settings and hands back the Section through an out parameter. List
 * and Rss ask IArticleService for articles in the module's sort order. Create builds an unsaved
 * Article for the edit form, SaveOrUpdate writes the posted form inside one NHibernate
 * transaction, and Rss builds an RssChannel that it places in ViewData.Model for RssResult.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

using NHibernate;
using PELVELIA.Core;
using PELVELIA.Core.Data;
using PELVELIA.Data;
using PELVELIA.Data.NHibernate;
using PELVELIA.Portal.Entities;
using PELVELIA.Portal.Web.App.Modules.Articles.Entities;
using PELVELIA.Portal.Web.App.Modules.Articles.Services;
using PELVELIA.Portal.Utils;
using PELVELIA.Portal.Web.Controllers;
using PELVELIA.Portal.Web.Helper;
using PELVELIA.Portal.Web.Models;
using PELVELIA.Portal.Web.Results;


namespace PELVELIA.Portal.Web.App.Modules.Articles
{
	/// <summary>
	/// ArticlesController is a typical Module Controller, which when requested
	/// is loaded into a page to create a fully fledged module.
	/// </summary>
	public class ArticlesController : ModuleServicedController<ArticleModule, IArticleService>
	{
        public ActionResult List(int sectionId)
        {
            Section section = null;
            ArticleModule module = GetModule(sectionId, out section);
            // The order comes from the module's stored SortBy and SortDirection, so each section
            // sorts its list its own way.
            var articles = Service.GetArticles(sectionId, module.SortBy, module.SortDirection);
            EditViewDTO<IList<Article>> editViewDTO = new EditViewDTO<IList<Article>>(section, articles);
            return base.PartialView("ArticleList", editViewDTO);
        }

        public ActionResult Create(int sectionId)
        {
            Section section = null;
            ArticleModule module = GetModule(sectionId, out section);
            // The article only gets its section and is never saved here; it fills the edit form
            // with no category preselected.
            Article article = new Article();
            article.Section = section;
            LoadSelectionLists(article);
            return base.PartialView("ArticleEditView", article);
        }

        /// <summary>
        /// Saves the posted article to the section, recording who made and changed it and when,
        /// and returns to the section's page.
        /// </summary>
        [ValidateInput(false)]
        public ActionResult SaveOrUpdate(int sectionId, int id, int? articleCategoryId)
        {
            Section section = null;
            ArticleModule module = GetModule(sectionId, out section);

            using (ITransaction transaction = NHibernateSession.Current.BeginTransaction())
            {
                Article entity = Service.GetById(id, false, true);
                // Only these six properties are bound from the post, so section, category and the
                // audit stamps are assigned explicitly below.
                UpdateModel(entity, new[] { "Title", "Summary", "Content", "ValidFrom", "ValidTill", "Syndicate" });
                entity.Section = section;
                // A missing articleCategoryId clears the category; otherwise it is loaded by id,
                // e.g. 3 loads ArticleCategory 3.
                entity.ArticleCategory = articleCategoryId.HasValue ? new CommonDao<ArticleCategory>().GetById(articleCategoryId.Value, false) : null;

                PortalUser user = ControllerContext.CurrentUser();
                entity.ModifiedOn = DateTime.Now;
                entity.ModifiedByUser = user;
                // A negative id marks a new article, so the creation stamps are set only then.
                if (id < 0)
                {
                    // Copying ModifiedOn rather than reading the clock again makes CreatedOn and
                    // ModifiedOn identical for a new article.
                    entity.CreatedOn = entity.ModifiedOn;
                    entity.CreatedByUser = user;
                }

                // If SaveOrUpdate or Commit throws, the using block disposes the uncommitted
                // transaction and no redirect is sent.
                Service.SaveOrUpdate(entity);
                transaction.Commit();
            }

            return RedirectToAction("ShowFriendlyUrl", "PortalEngine", new { language = section.Page.Language,
                friendlyurl = section.Page.FriendlyURL });
        }

        /// <summary>
        /// The section's feed: its syndicated, valid articles, at most the section's
        /// MaxNumberOfArticles, in its order.
        /// </summary>
        public ActionResult Rss(int sectionId)
        {
            Section section = null;
            ArticleModule module = GetModule(sectionId, out section);
            PortalSite site = section.Page.PortalSite;
            // Passing Request.Url.Scheme makes Url.Action build an absolute URL, e.g. an https
            // request yields an https link.
            string link = Url.Action("ShowFriendlyUrl", "PortalEngine", new { language = section.Page.Language,
                friendlyurl = section.Page.FriendlyURL }, Request.Url.Scheme);

            RssChannel channel = new RssChannel();
            channel.Title = site.Name + " - " + section.Name;
            channel.Link = link;
            channel.Description = site.Description;
            channel.Language = section.Page.Language;
            channel.PubDate = DateTime.Now;
            channel.LastBuildDate = DateTime.Now;
            channel.Generator = "PELVELIA";
            // Under RSS 2.0, Ttl is in minutes, so readers may cache the feed for an hour.
            channel.Ttl = 60;

            foreach (Article article in Service.GetRssArticles(section, module.MaxNumberOfArticles, module.SortBy, module.SortDirection))
            {
                RssItem item = new RssItem();
                item.Title = article.Title;
                // Every item reuses the section page link rather than linking to its own article.
                item.Link = link;
                item.Description = article.Summary;
                // Articles without a creator or category get a null Author or Category instead of
                // a null dereference.
                item.Author = article.CreatedByUser == null ? null : article.CreatedByUser.UserName;
                item.PubDate = article.ValidFrom;
                item.Category = article.ArticleCategory == null ? null : article.ArticleCategory.Name;
                channel.RssItems.Add(item);
            }

            ViewData.Model = channel;
            return new RssResult();
        }

        private void LoadSelectionLists(Article article)
        {
            IList<ArticleCategory> categories = new CommonDao<ArticleCategory>().GetAll();
            // The selected value is the current category's Id or null, cast to object so both
            // branches share a type.
            ViewData["ArticleCategories"] = new SelectList(categories, "Id", "Name",
                article.ArticleCategory == null ? null : (object)article.ArticleCategory.Id);
        }
	}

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
