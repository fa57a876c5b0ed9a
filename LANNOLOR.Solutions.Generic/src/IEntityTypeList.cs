/*
 * Registry of entity types: Get takes a type string, Fetch takes an id or returns all.
 */
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic
{
		public interface IEntityTypeList
		{
				void Add(IEntityType entityType);
				IEntityType Get(string type);
				IEntityType Fetch(object id);
				IList<IEntityType> FetchAll();
		}
}
