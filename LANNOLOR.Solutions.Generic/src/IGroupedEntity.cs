/*
 * Entity placed in a group through an object-typed group id.
 */
namespace LANNOLOR.Solutions.Generic
{
		public interface IGroupedEntity : IEntity
		{
				object GroupId { get; set; }
		}
}
