/*
 * Portal site lookups, which FacadeFactory resolves to PortalSiteService.
 */
#region

using System.Collections.Generic;
using PELVELIA.Core.Attributes;
using PELVELIA.Core.Data;
using PELVELIA.Portal.Entities;

#endregion

namespace PELVELIA.Portal.Services
{
    [ConcreteType("PELVELIA.Portal.Data.PortalSiteService, PELVELIA.Portal")]
    public interface IPortalSiteService : IDao<PortalSite>
    {
        IList<PortalSite> GetPortalSites();

        /// <summary>
        /// Returns the site whose Url equals the given host name.
        /// </summary>
        PortalSite GetPortalSiteByUrl(string url);
    }
}
