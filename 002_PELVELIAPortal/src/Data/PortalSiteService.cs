/*
 * Reads portal sites through CommonDao: either all of them, or the one whose Url equals a host
 * name.
 */
#region

using System.Collections.Generic;
using PELVELIA.Core.Data;
using PELVELIA.Portal.Entities;
using PELVELIA.Portal.Services;

#endregion

namespace PELVELIA.Portal.Data
{
    public class PortalSiteService : CommonDao<PortalSite>, IPortalSiteService
    {
        public IList<PortalSite> GetPortalSites()
        {
            return GetAll();
        }

        public PortalSite GetPortalSiteByUrl(string url)
        {
            // PortalPagesController passes the bare request host from UrlHelper.GetHostUrl, so a
            // site's Url must be stored as a host name to match.
            return GetUniqueByQuery("from PortalSite s where s.Url = :url",
                new Dictionary<string, object> { { "url", url } });
        }
    }
}
