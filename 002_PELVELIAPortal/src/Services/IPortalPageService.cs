#region

using System.Collections.Generic;
using PELVELIA.Core.Attributes;
using PELVELIA.Core.Data;
using PELVELIA.Portal.Entities;

#endregion

namespace PELVELIA.Portal.Services
{
    [ConcreteType("PELVELIA.Portal.Data.PortalPageService, PELVELIA.Portal")]
    public interface IPortalPageService : IDao<PortalPage>
    {
        /// <summary>
        /// The page without parent of the site at that url, in that language.
        /// </summary>
        PortalPage GetRootPortalPage(string url, string language);

        PortalPage GetPortalPageByFriendlyURL(string url, string language, string friendlyUrl);

        /// <summary>
        /// The placeholder names of a template control file: the names of its
        /// Html.RenderModuleControls("name") calls.
        /// </summary>
        IList<string> GetTemplatePlaceholders(string path);
    }
}
