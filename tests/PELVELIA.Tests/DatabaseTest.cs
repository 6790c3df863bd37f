using System;
using System.IO;
using NHibernate;
using NHibernate.Context;
using PELVELIA.Data.NHibernate;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PELVELIA.Tests
{
    /// <summary>
    /// Gives each test a session of the web root's mappings bound as the current one, inside a
    /// transaction that is rolled back afterwards.
    /// </summary>
    public abstract class DatabaseTest : IDisposable
    {
        public static readonly string WebRoot = FindWebRoot();

        static DatabaseTest()
        {
            NHibernateSession.Init(new DirectoryInfo(Path.Combine(WebRoot, "App_Data")));
        }

        protected DatabaseTest()
        {
            Session = NHibernateSession.SessionFactory.OpenSession();
            CurrentSessionContext.Bind(Session);
            Session.BeginTransaction();
        }

        protected ISession Session { get; private set; }

        /// <summary>
        /// Commits what the test wrote, for the site to see.
        /// </summary>
        protected void Commit()
        {
            Session.GetCurrentTransaction().Commit();
        }

        private static string FindWebRoot()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "004_PELVELIAPortalWebApp")))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, "004_PELVELIAPortalWebApp", "src");
        }

        public virtual void Dispose()
        {
            if (Session.GetCurrentTransaction() != null && Session.GetCurrentTransaction().IsActive)
                Session.GetCurrentTransaction().Rollback();
            CurrentSessionContext.Unbind(NHibernateSession.SessionFactory);
            Session.Dispose();
        }
    }
}
