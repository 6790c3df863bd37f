/*
 * Logs a user in by matching name and password in one query, then records the login moment and
 * address on the user found. Both steps run in a single NHibernate transaction on the current
 * session. It also lists the users of a site, selected by the site's Url.
 */
#region

using System;
using System.Collections.Generic;
using NHibernate;
using PELVELIA.Core.Data;
using PELVELIA.Data.NHibernate;
using PELVELIA.Portal.Entities;
using PELVELIA.Portal.Services;

#endregion

namespace PELVELIA.Portal.Data
{
    public class PortalUserService : CommonDao<PortalUser>, IPortalUserService
    {
        public PortalUser Login(string username, string password, DateTime moment, string ipAddress)
        {
            // The lookup and the update of the login data share this transaction, so they are
            // committed together.
            using (ITransaction transaction = NHibernateSession.Current.BeginTransaction())
            {
                PortalUser user = GetUniqueByQuery("from PortalUser u where u.UserName = :username and u.Password = :password",
                    new Dictionary<string, object> { { "username", username }, { "password", password } });

                // When nothing matches, no entity is changed and null is returned; the transaction
                // is still committed.
                if (user != null)
                {
                    user.LastLoginOn = moment;
                    user.LastLoginIp = ipAddress;
                    SaveOrUpdate(user);
                }
                transaction.Commit();
                return user;
            }
        }

        public IList<PortalUser> GetSiteUsers(string siteUrl)
        {
            return GetByQuery("from PortalUser u where u.PortalSite.Url = :url",
                new Dictionary<string, object> { { "url", siteUrl } });
        }
    }
}
