/*
 * Transfer object naming an entity type, with a Type string and an explicit modified setter.
 */
using System;

namespace LANNOLOR.Solutions.Generic
{
		public interface IEntityType : IDTO
		{
				string Name { get; set; }
				string Type { get; set; }

				void SetModified(bool modified);
		}
}
