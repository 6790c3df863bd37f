#region

using System;
using System.Collections.Generic;
using PELVELIA.Core.Attributes;
using PELVELIA.Core.Data;
using PELVELIA.Portal.Entities;

#endregion

namespace PELVELIA.Portal.Services
{
    [ConcreteType("PELVELIA.Portal.Data.PortalUserService, PELVELIA.Portal")]
    public interface IPortalUserService : IDao<PortalUser>
    {
        /// <summary>
        /// The user with that name and password, or null; a found user gets the moment and address
        /// of this login recorded.
        /// </summary>
        PortalUser Login(string username, string password, DateTime moment, string ipAddress);

        IList<PortalUser> GetSiteUsers(string siteUrl);
    }
}
