using System.Collections.Generic;
using System.Web.UI.WebControls;
using PELVELIA.Portal.Entities;
using PELVELIA.Portal.Module;
using PELVELIA.Portal.Web.App.Modules.Articles.Entities;
using PELVELIA.Portal.Web.App.Modules.Articles.Services;
using PELVELIA.Portal.Web.Models;

namespace PELVELIA.Portal.Web.App.Modules.Articles
{
    /// <summary>
    /// The articles of a section; its properties are the section's settings.
    /// </summary>
    public class ArticleModule : ServicedModule<IArticleService>
    {
        public ArticleModule(Section section) : base(section)
        {
            MaxNumberOfArticles = 10;
        }

        public SortBy SortBy { get; set; }

        public SortDirection SortDirection { get; set; }

        /// <summary>
        /// The most articles the section's feed holds.
        /// </summary>
        public int MaxNumberOfArticles { get; set; }

        /// <summary>
        /// Fills Data with the section and its articles in the set order.
        /// </summary>
        public override void Load()
        {
            IList<Article> articles = Service.GetArticles(Section.Id, SortBy, SortDirection);
            Data = new EditViewDTO<IList<Article>>(Section, articles);
        }
    }
}
