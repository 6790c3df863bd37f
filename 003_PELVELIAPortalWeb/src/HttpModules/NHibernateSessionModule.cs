using System.Web;
using NHibernate;
using NHibernate.Context;
using PELVELIA.Data.NHibernate;

namespace PELVELIA.Portal.Web.HttpModules
{
    /// <summary>
    /// Manages the NHibernate session on a per HTTP request basis.
    /// </summary>
    public class NHibernateSessionModule : IHttpModule
    {
        /// <summary>
        /// Gives one session per request. It is opened and bound in BeginRequest, then unbound and
        /// closed in EndRequest.
        /// </summary>
        public void Init(HttpApplication context)
        {
            context.BeginRequest += Application_BeginRequest;
            context.EndRequest += Application_EndRequest;
        }

        public void Dispose() { }

        /// <summary>
        /// Opens the session at the beginning of the request.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Application_BeginRequest(object sender, System.EventArgs e)
        {
            ManagedWebSessionContext.Bind(HttpContext.Current, NHibernateSession.SessionFactory.OpenSession());
        }

        /// <summary>
        /// Closes the session at the end of the request.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Application_EndRequest(object sender, System.EventArgs e)
        {
            // Unbind gives null when no session was bound to this request.
            ISession session = ManagedWebSessionContext.Unbind(HttpContext.Current, NHibernateSession.SessionFactory);

            if (session == null)
                return;

            // A transaction still open at the end of the request is rolled back and never
            // committed, so its pending changes are lost.
            if (session.Transaction.IsActive)
            {
                // This should _never_ happen, as it indicates
                // that you are relying on lazy-loading a property
                // that requires an active transaction. Consider
                // modifying you application code instead of foolishly
                // committing this transaction.
                session.Transaction.Rollback();
            }

            if (session != null)
            {
                session.Close();
                session.Dispose();
            }
        }
    }
}
