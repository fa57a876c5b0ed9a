/*
 * Base for transfer objects: an object-typed id and a read-only version Guid.
 */
using System;

namespace LANNOLOR.Solutions.Generic
{
		public interface IDTO : IPlugin
		{
				object Id { get; set; }
				Guid Version { get; }
		}
}
