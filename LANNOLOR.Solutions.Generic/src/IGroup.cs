/*
 * Named group with an object-typed parent id, so groups can nest.
 */
namespace LANNOLOR.Solutions.Generic
{
		public interface IGroup : INamedEntity
		{
				object Id { get; set; }
				object ParentId { get; set; }
		}
}
