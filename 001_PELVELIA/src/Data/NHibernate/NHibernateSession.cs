/*
 * Holds one process-wide NHibernate session factory, built by an Init overload from a
 * configuration file or from mapping assemblies in a directory, and exposes its current session.
 * Init has to run before Current is read.
 */
using System.IO;
using NHibernate;
using NHibernate.Cfg;

namespace PELVELIA.Data.NHibernate
{
  public static class NHibernateSession
  {
    private static ISessionFactory sessionFactory;

    /// <summary>
    /// Create NHibernate Session Factory
    /// </summary>
    public static void Init(string cfgFile)
    {
      Configuration config = ConfigureNHibernate(cfgFile);
      SessionFactory = config.BuildSessionFactory();
    }

    /// <summary>
    /// Configure NHibernate
    /// </summary>
    static Configuration ConfigureNHibernate(string cfgFile)
    {
      var config = new Configuration();
      // A null or empty path falls back to NHibernate's default configuration source.
      if (string.IsNullOrEmpty(cfgFile))
        return config.Configure();

      return config.Configure(cfgFile);
    }

    /// <summary>
    /// Configure NHibernate Assemblies located in a directory
    /// </summary>
    public static void Init(DirectoryInfo directoryInfo)
    {
      Configuration config = new Configuration();
      config.AddDirectory(directoryInfo).Configure();
      SessionFactory = config.BuildSessionFactory();
    }

    public static ISessionFactory SessionFactory
    {
      get { return sessionFactory; }
      set { sessionFactory = value; }
    }

    public static ISession Current
    {
      get
      {
        // Returns the session bound to the configured current-session context.
        return SessionFactory.GetCurrentSession();
      }
    }
  }
}
