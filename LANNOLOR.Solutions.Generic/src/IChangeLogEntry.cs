/*
 * Read-mostly view of one change log record: activity, data, description, time, site, source,
 * user, entity id and type, and sequence. Only Data has a setter.
 */
using System;

namespace LANNOLOR.Solutions.Generic
{
    public interface IChangeLogEntry : IEntity, IDTO, ISelectable
    {
				#region Properties

				string Activity { get; }
				string Data { get; set; }
				string Description { get; }
				DateTime DateTime { get; }
				object EntityId { get; }
				/// <summary>
				/// Redeclared get-only, this hides the settable Id inherited from IEntity and IDTO
				/// when accessed through this interface.
				/// </summary>
				object Id { get; }
				string Site { get; }
				string Source { get; }
				string UserName { get; }
				object EntityTypeId { get; }
				int Sequence { get; }

				#endregion Properties
    }
}
