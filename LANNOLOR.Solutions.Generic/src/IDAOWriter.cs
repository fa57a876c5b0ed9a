using System;
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Write side of data access for DTOs: create, delete and update, each for one item or a list.
    /// UpdateVersion sets a version Guid by id, and CanWrite reports whether writing is allowed.
    /// </summary>
    public interface IDAOWriter<T> where T : IDTO
    {
				void Create(T entity);
				void Create(IList<T> entityList);
				void Delete(T entity);
				void Delete(IList<T> entityList);
				void Update(T entity);
				void Update(IList<T> entityList);
				void UpdateVersion(object id, Guid version);
				bool CanWrite { get; }
    }
}
