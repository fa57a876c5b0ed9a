/*
 * Exposes the entity an object wraps through a read-only property.
 */
namespace LANNOLOR.Solutions.Generic
{
		public interface IEntityWrapper
		{
				IEntity Entity { get; }
		}
}
