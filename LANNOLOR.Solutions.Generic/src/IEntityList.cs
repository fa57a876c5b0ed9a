/*
 * Typed list of entities that is also an IEntityProvider, so an IEntityList<T> can be passed
 * wherever a provider is expected. Entities can be reached by position, by id, by descriptor, by
 * id list or by query, through Fetch or Get. Delete overloads take a flag for deleting children.
 * Add, Delete and Update each have a cancellable event and a completion event, and Query has
 * Querying and Queried.
 */
using System;
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic
{
		public interface IEntityList<T> : IEntityProvider where T : IEntity
		{
				#region Events

				event EventHandler<CancelEventArgs<T>> Adding;
				event EventHandler<EventArgs<T>> Added;
				event EventHandler<CancelEventArgs<T>> Deleting;
				event EventHandler<EventArgs<T>> Deleted;  
    		event EventHandler<CancelEventArgs<T>> Updating;
    		event EventHandler<EventArgs<T>> Updated;				
				event EventHandler Querying;
 				event EventHandler Queried;

				#endregion Events

				#region Properties

				int Count { get; }
				IQuery CurrentQuery { get; }
				/// <summary>
				/// There are two indexers, object id and int position. C# binds an int argument to
				/// the int indexer, so list[5] returns the sixth item even when an entity has id 5;
				/// write list[(object)5] to look up that id.
				/// </summary>
				T this[object id] { get; }
				T this[int index] { get; }

				#endregion

				#region Methods

				void Add(T entity);
				void Add(IList<T> entityList);
				bool Contains(T entity);
				bool Contains(object id);
				T CreateNew();
				void Delete(T entity);
				void Delete(T entity, bool deleteChildren);
				void Delete(object id);
				void Delete(object id, bool deleteChildren);
				void Delete(IList<T> entityList);
				void Delete(IList<T> entityList, bool deleteChildren);
				T Fetch(object id);
				T Fetch(string descriptor);
				IList<T> Fetch(IQuery query);
				IList<T> Fetch(IList<object> ids);
				IList<T> FetchAll();
				T Get(object id);
				IList<T> Get(IList<object> ids);
				IList<T> GetAll();
				bool IsCurrent(T entity, out bool deleted);
				IList<T> AreNotCurrent(IList<T> entities, out IList<T> deleted);
				void Query(IQuery query);
				void Update(T entity);
				void Update(IList<T> entityList);
				string GetEntityDescriptor(T entity);
				#endregion
		}
}
