/*
 * Collection of entity descriptions: Add, Delete and CreateNew, Fetch and Get by id, and Fetch by
 * query.
 */
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic
{
		public interface IEntityDescriptionList
		{
				void Add(IEntityDescription entityDescription);
				void Delete(IEntityDescription entityDescription);
				IEntityDescription CreateNew();
				IEntityDescription Fetch(object id);
				IList<IEntityDescription> Fetch(IQuery query);
				IEntityDescription Get(object id);
		}
}
