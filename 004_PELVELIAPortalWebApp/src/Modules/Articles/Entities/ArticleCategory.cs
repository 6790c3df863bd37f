/*
 * Article category entity built on DescriptiveEntity, adding a syndicate flag and the list of its
 * articles, both plain field-backed get/set properties.
 */
using System.Collections.Generic;
using PELVELIA.Portal.Entities;

namespace PELVELIA.Portal.Web.App.Modules.Articles.Entities
{
    public class ArticleCategory : DescriptiveEntity
    {
        bool _syndicate;

        public bool Syndicate
        {
            get { return _syndicate; }
            set { _syndicate = value; }
        }

        private IList<Article> _articles;

        public IList<Article> Articles
        {
            get { return _articles; }
            set { _articles = value; }
        }
    }
}
