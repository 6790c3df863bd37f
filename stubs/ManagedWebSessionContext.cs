// Stand-in for NHibernate's ManagedWebSessionContext, which NHibernate 5 no longer has:
// NHibernateSessionModule binds and unbinds the request's session with it, and it is
// NHibernate's current session context (current_session_context_class in Web.config).
using System.Web;
using NHibernate.Engine;

namespace NHibernate.Context
{
    public class ManagedWebSessionContext : ICurrentSessionContext
    {
        private const string SessionKey = "NHibernate.Context.ManagedWebSessionContext";

        public ManagedWebSessionContext(ISessionFactoryImplementor factory)
        {
        }

        public static void Bind(HttpContext context, ISession session)
        {
            context.Items[SessionKey] = session;
        }

        /// <summary>
        /// Removes the request's session and gives it back, or null when none was bound.
        /// </summary>
        public static ISession Unbind(HttpContext context, ISessionFactory factory)
        {
            var session = context.Items[SessionKey] as ISession;
            context.Items.Remove(SessionKey);
            return session;
        }

        public ISession CurrentSession()
        {
            var session = HttpContext.Current.Items[SessionKey] as ISession;
            if (session == null)
                throw new HibernateException("No session is bound to the current HttpContext.");
            return session;
        }
    }
}
