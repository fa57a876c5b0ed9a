/*
 * Entity list addressed by group path strings for creating, getting and listing children. The Add
 * overloads can skip validation.
 */
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic
{
		public interface IGroupedEntityList<T> : IEntityList<T> where T : INamedEntity
		{
			void Add(T entity, bool skipValidation);
			void Add(IList<T> entityList, bool skipValidation);
			T CreateNew(string path);
			T Get(string path);
			T[] GetChildren(string groupPath);
			T[] FetchChildren(string groupPath);
		}
}
