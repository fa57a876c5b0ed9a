/*
 * Non-generic entity access, exposing the entity Type and name, for code that knows the entity
 * type only at run time. Fetch by query returns an untyped IList, and descriptors can be had from
 * an entity or an id.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic
{
    public interface IEntityProvider
    {
    		Type EntityType { get; }
    		string EntityName { get; }

				bool Exists(object id);
				IEntity Fetch(object id);
				IEntity Fetch(string descriptor);
				IList Fetch(IQuery query);
				IEntity CreateNew();
				string GetEntityDescriptor(IEntity entity);
				string GetEntityDescriptor(object id);
    }
}
