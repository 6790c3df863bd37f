/*
 * A page of a portal site in one language, placed in a page tree through Parent and ChildPages. It
 * is drawn with a template and holds ordered sections, and its own permissions decide who may view
 * it.
 */
using System.Collections.Generic;
using System.Security.Principal;
using PELVELIA.Portal.Entities.Interfaces;

namespace PELVELIA.Portal.Entities
{
    public class PortalPage : BaseEntity, IComposite<PortalPage>
    {
        public string Name { get; set; }

        public string Language { get; set; }

        public string FriendlyURL { get; set; }

        public bool ShowInNavigation { get; set; }

        public Template Template { get; set; }

        public PortalSite PortalSite { get; set; }

        public PortalPage Parent { get; set; }

        public IList<PortalPage> ChildPages { get; set; } = new List<PortalPage>();

        /// <summary>
        /// The page's sections, ordered by Position.
        /// </summary>
        public IList<Section> Sections { get; set; } = new List<Section>();

        public IList<PortalPagePermission> PagePermissions { get; set; } = new List<PortalPagePermission>();

        /// <summary>
        /// Implemented explicitly, so TreeViewRenderer reaches ChildPages through IComposite while
        /// callers of PortalPage use ChildPages directly.
        /// </summary>
        IList<PortalPage> IComposite<PortalPage>.Children
        {
            get { return ChildPages; }
        }

        /// <summary>
        /// A page with no permissions is visible to no one, because AllowsView needs at least one
        /// permission that allows viewing.
        /// </summary>
        public bool ViewAllowed(IIdentity identity)
        {
            return Permission.AllowsView(PagePermissions, identity);
        }
    }
}
