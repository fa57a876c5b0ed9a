/*
 * Module contract for adding, copying, committing, removing, deleting and querying change log
 * entries that belong to entities. Adding, deleting and removing each have an event with
 * cancellable arguments and a completion event; committing has Commiting and Committed. Queries
 * are GetChangeLog overloads that filter by entity, user name, time window, entity types and
 * activity types in various combinations.
 */
using System;
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic
{
    public interface IChangeLogModule : IModule
    {
				// adding
				event EventHandler<CancelEventArgs<IChangeLogEntry>> Adding;
				event EventHandler<EventArgs<IChangeLogEntry>> Added;

				// deleting
				event EventHandler<CancelEventArgs<IEntity>> Deleting;
				event EventHandler<EventArgs<IEntity>> Deleted;

				// removing
				event EventHandler<CancelEventArgs<IChangeLogEntry>> Removing;
				event EventHandler<EventArgs<IChangeLogEntry>> Removed;

				//commiting
				event EventHandler Commiting;
				event EventHandler Committed;

				bool ExistsOnStack(IEntity entity);
				IChangeLogEntry AddChangeLogEntry(IEntity entity, string source, string description, object data);
				IList<IChangeLogEntry> CopyChangeLog(IEntity sourceEntity, IEntity targetEntity);
				void CommitChangeLog(IEntity entity, string activity);
				void Delete(IEntity entity);
				/// <summary>
				/// Unlike the single-argument Delete, this overload also takes a list of change log
				/// entries.
				/// </summary>
				void Delete(IEntity entity, IList<IChangeLogEntry> changeLogEntriesToBeDeleted);
				IList<IChangeLogEntry> GetChangeLog(IEntity entity);
				/// <summary>
				/// Start and end are nullable, so either side of the time window can be left
				/// unspecified.
				/// </summary>
				IList<IChangeLogEntry> GetChangeLog(IEntity entity, DateTime? start, DateTime? end);
				IList<IChangeLogEntry> GetChangeLog(string userName, DateTime? start, DateTime? end);
				IList<IChangeLogEntry> GetChangeLog(string userName, DateTime? start, DateTime? end, IList<IEntityType> entityTypes, string[] activityTypes);
				IList<IChangeLogEntry> GetChangeLog(string userName, IList<IEntityType> entityTypes);
				IList<IChangeLogEntry> GetChangeLog(DateTime? start, DateTime? end, IList<IEntityType> entityTypes);
				IList<IChangeLogEntry> GetChangeLog(string userName);
				IList<IChangeLogEntry> GetChangeLog(IEntity entity, string userName, DateTime? start, DateTime? end);
				void RemoveChangeLogEntry(IEntity entity, IList<IChangeLogEntry> changeLogEntries);
				void RemoveChangeLog(IEntity entity);
    }
}
