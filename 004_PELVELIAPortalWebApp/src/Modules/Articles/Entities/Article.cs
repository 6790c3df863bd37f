/*
 * An article entity holding title, summary and content text with a validity window, plus a
 * syndication flag and a category. It tracks creation and modification by user and by time. Every
 * member is a plain field-backed property with no checks, so ValidTill may be set earlier than
 * ValidFrom.
 */
using System;
using PELVELIA.Portal.Entities;

namespace PELVELIA.Portal.Web.App.Modules.Articles.Entities
{
    /// <summary>
    /// An article of a section, shown between ValidFrom and ValidTill (open-ended when null);
    /// Syndicate puts it into the section's feed.
    /// </summary>
    public class Article : ModuleEntity
    {
        private string _title;
        private string _summary;
        private string _content;
        /// <summary>
        /// Defaults to the moment the object is constructed, not the moment it is saved.
        /// </summary>
        private DateTime _validFrom = DateTime.Now;
        private DateTime? _validTill;
        private bool _syndicate;
        private ArticleCategory _articleCategory;
        /// <summary>
        /// Unlike ValidFrom, these two start at DateTime.MinValue until something sets them.
        /// </summary>
        private DateTime _createdOn;
        private DateTime _modifiedOn;
        /// <summary>
        /// The users who created and last changed the article; both stay null until they are set.
        /// </summary>
        private PortalUser _createdByUser;
        private PortalUser _modifiedByUser;

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public string Summary
        {
            get { return _summary; }
            set { _summary = value; }
        }

        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }

        public DateTime ValidFrom
        {
            get { return _validFrom; }
            set { _validFrom = value; }
        }

        public DateTime? ValidTill
        {
            get { return _validTill; }
            set { _validTill = value; }
        }

        public bool Syndicate
        {
            get { return _syndicate; }
            set { _syndicate = value; }
        }

        public ArticleCategory ArticleCategory
        {
            get { return _articleCategory; }
            set { _articleCategory = value; }
        }

        public DateTime CreatedOn
        {
            get { return _createdOn; }
            set { _createdOn = value; }
        }

        public DateTime ModifiedOn
        {
            get { return _modifiedOn; }
            set { _modifiedOn = value; }
        }

        public PortalUser CreatedByUser
        {
            get { return _createdByUser; }
            set { _createdByUser = value; }
        }

        public PortalUser ModifiedByUser
        {
            get { return _modifiedByUser; }
            set { _modifiedByUser = value; }
        }
    }
}
