/*
 * Generic data access object for entity type T that runs every operation on the ambient NHibernate
 * session from NHibernateSession.Current, so a session factory must be initialised and a current
 * session bound before any call. Lookups go by id through Load, by criteria or example through the
 * Criteria API, or by raw SQL and HQL with named parameters bound from a dictionary. The Unique
 * variants reduce a result set to one entity, and the write methods hand the entity to the session
 * and return the same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Criterion;
using PELVELIA.Data.NHibernate;

namespace PELVELIA.Core.Data
{
  public class CommonDao<T> : IDao<T>
  {
    /// <summary>
    /// Mapped entity type passed to each session call that needs one.
    /// </summary>
    Type persistentType = typeof(T);

    private ISession NHibernateSession
    {
      get { return PELVELIA.Data.NHibernate.NHibernateSession.Current; }
    }

    /// <summary>
    /// When id is negative and createEmpty is set, returns a new unsaved T from its parameterless
    /// constructor, so id -1 gives a fresh instance; otherwise it loads like the two-argument
    /// overload, which means id -1 with createEmpty false still goes to Load.
    /// </summary>
    public T GetById(int id, bool shouldLock, bool createEmpty)
    {
      if (id < 0 && createEmpty)
        return Activator.CreateInstance<T>();

      T entity;
      if (shouldLock)
      {
        // LockMode.Upgrade asks the database for a pessimistic row lock held until the transaction
        // ends.
        entity = (T)NHibernateSession.Load(persistentType, id, LockMode.Upgrade);
      }
      else
      {
        entity = (T)NHibernateSession.Load(persistentType, id);
      }

      return entity;
    }

    public T GetById(int id, bool shouldLock)
    {
      T entity;
      if (shouldLock)
      {
        entity = (T)NHibernateSession.Load(persistentType, id, LockMode.Upgrade);
      }
      else
      {
        entity = (T)NHibernateSession.Load(persistentType, id);
      }

      return entity;
    }

    public List<T> GetAll()
    {
      return GetByCriteria();
    }

    /// <summary>
    /// With no criteria the query is unrestricted, which is how GetAll returns every row; added
    /// criteria are combined with AND.
    /// </summary>
    public List<T> GetByCriteria(params ICriterion[] criterion)
    {
      var crit = NHibernateSession.CreateCriteria(persistentType);
      foreach (ICriterion criteria in criterion)
      {
        crit.Add(criteria);
      }
      return crit.List<T>() as List<T>;
    }

    public List<T> GetByExample(T exampleInstance, params string[] propertiesToExclude)
    {
      var crit = NHibernateSession.CreateCriteria(persistentType);
      var example = Example.Create(exampleInstance);
      // Each name is a property of T left out of the example match.
      foreach (string propertyToExclude in propertiesToExclude)
      {
        example.ExcludeProperty(propertyToExclude);
      }
      crit.Add(example);
      return crit.List<T>() as List<T>;
    }

    public T GetUniqueByExample(T exampleInstance, params string[] propertiesToExclude)
    {
      List<T> objs = GetByExample(exampleInstance, propertiesToExclude);
      // Two or more matches throw with the match count; no match returns default(T), which is null
      // for reference types.
      if (objs.Count > 1)
      {
        throw new NonUniqueResultException(objs.Count);
      }
      if (objs.Count > 0)
        return objs[0];
      return default(T);
    }

    public List<T> GetBySQLQuery(string query, Dictionary<string, object> parameters)
    {
      ISQLQuery sqlQuery = NHibernateSession.CreateSQLQuery(query);
      // AddEntity maps the result columns onto T, so the SQL has to select T's mapped columns.
      sqlQuery.AddEntity(persistentType);

      if (parameters != null)
      {
        // Each key is bound as a named parameter; a null dictionary binds nothing.
        foreach (string key in parameters.Keys)
        {
          sqlQuery.SetParameter(key, parameters[key]);
        }
      }
      var results = sqlQuery.List<T>();
      return (results != null ? results as List<T> : null);
    }

    public T GetUniqueBySQLQuery(string query, Dictionary<string, object> parameters)
    {
      ISQLQuery sqlQuery = NHibernateSession.CreateSQLQuery(query);
      sqlQuery.AddEntity(persistentType);

      if (parameters != null)
      {
        foreach (string key in parameters.Keys)
        {
          sqlQuery.SetParameter(key, parameters[key]);
        }
      }
      return sqlQuery.UniqueResult<T>();
    }

    public List<T> GetByQuery(string query, Dictionary<string, object> parameters)
    {
      var hqlQuery = NHibernateSession.CreateQuery(query);

      if (parameters != null)
      {
        foreach (string key in parameters.Keys)
        {
          hqlQuery.SetParameter(key, parameters[key]);
        }
      }
      var results = hqlQuery.List<T>();
      return (results != null ? results as List<T> : null);
    }

    public T GetUniqueByQuery(string query, Dictionary<string, object> parameters)
    {
      // GetQuery is a plain CreateQuery call, so this differs from GetByQuery only in returning a
      // single result.
      var hqlQuery = GetQuery(query);

      if (parameters != null)
      {
        foreach (string key in parameters.Keys)
        {
          hqlQuery.SetParameter(key, parameters[key]);
        }
      }
      return hqlQuery.UniqueResult<T>();
    }

    public IQuery GetQuery(string query)
    {
      return NHibernateSession.CreateQuery(query);
    }

    public T Save(T entity)
    {
      NHibernateSession.Save(entity);
      return entity;
    }

    public T SaveOrUpdate(T entity)
    {
      NHibernateSession.SaveOrUpdate(entity);

      return entity;
    }

    public void Delete(T entity)
    {
      NHibernateSession.Delete(entity);
    }
  }
}
