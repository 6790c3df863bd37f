/*
 * Finds the pages of a site by its host url and a page language, using HQL queries run through
 * CommonDao. It also reads a template control file from disk and lists the placeholder names that
 * its module calls use. The page queries filter on PortalSite.Url and Language, while
 * GetTemplatePlaceholders works on the file text alone.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using PELVELIA.Core.Data;
using PELVELIA.Portal.Entities;
using PELVELIA.Portal.Resources;
using PELVELIA.Portal.Services;

#endregion

namespace PELVELIA.Portal.Data
{
    public class PortalPageService : CommonDao<PortalPage>, IPortalPageService
    {
        /// <summary>
        /// Captures the quoted name in a call such as RenderModuleControls( "Left" ); the name must
        /// be non-empty and contain no quote character.
        /// </summary>
        private static readonly Regex PlaceholderCall = new Regex(@"RenderModuleControls\(\s*""([^""]+)""\s*\)");

        public PortalPage GetRootPortalPage(string url, string language)
        {
            // A site may have several top-level pages: the first one made is its root.
            return GetQuery("from PortalPage p where p.PortalSite.Url = :url and p.Language = :language and p.Parent is null order by p.Id")
                .SetString("url", url)
                .SetString("language", language)
                .SetMaxResults(1)
                .UniqueResult<PortalPage>();
        }

        public PortalPage GetPortalPageByFriendlyURL(string url, string language, string friendlyUrl)
        {
            // The friendly URL is compared with the stored value as given, with no trimming in
            // this query.
            return GetUniqueByQuery("from PortalPage p where p.PortalSite.Url = :url and p.Language = :language and p.FriendlyURL = :friendlyUrl",
                new Dictionary<string, object> { { "url", url }, { "language", language }, { "friendlyUrl", friendlyUrl } });
        }

        public IList<string> GetTemplatePlaceholders(string path)
        {
            // Distinct keeps the first occurrence of each name, so a template calling "Main" twice
            // and "Side" once yields ["Main", "Side"] in file order.
            IList<string> placeholders = PlaceholderCall.Matches(File.ReadAllText(path)).Cast<Match>()
                .Select(m => m.Groups[1].Value).Distinct().ToList();

            // An empty result is an error here, not an empty list, so callers never receive zero
            // placeholders.
            if (placeholders.Count == 0)
                throw new ApplicationException(Msg.NoPlaceHolderFound);

            return placeholders;
        }
    }
}
