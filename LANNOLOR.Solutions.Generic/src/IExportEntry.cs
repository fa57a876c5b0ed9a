/*
 * One export record: type, id and descriptor, raw byte data, dictionary entity data, and
 * predecessor types.
 */
using System;
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic
{
		public interface IExportEntry
		{
				string EntityDescriptor { get; set; }
				object Id { get; set; }
				Type Type { get; set; }
				IList<Type> Predecessors { get; set; }			
				byte[] Data { get; set; }
				SerializableDictionary EntityData { get; set; }
		}
}
