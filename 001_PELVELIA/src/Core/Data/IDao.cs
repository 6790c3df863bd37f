using System.Collections.Generic;

namespace PELVELIA.Core.Data
{
  /// <summary>
  /// Storage and lookup of one entity type; CommonDao&lt;T&gt; implements it for NHibernate.
  /// </summary>
  public interface IDao<T>
  {
    T GetById(int id, bool shouldLock);

    T GetById(int id, bool shouldLock, bool createEmpty);

    List<T> GetAll();

    T SaveOrUpdate(T entity);

    void Delete(T entity);
  }
}
