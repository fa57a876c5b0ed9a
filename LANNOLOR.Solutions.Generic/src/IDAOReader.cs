using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Read side of data access for DTOs. IsCurrent and AreNotCurrent report deleted items through
    /// out parameters.
    /// </summary>
    public interface IDAOReader<T> where T : IDTO
    {
				bool Exists(object id);
				T Get(object id);
				IList<T> GetAll();
				bool IsCurrent(T entity, out bool deleted);
				IList<T> AreNotCurrent(IList<T> entities, out IList<T> deleted);
				IList<T> Query(IQuery query);
    }
}
