/*
 * Transfer object tied to an entity type id, with an explicit modified setter.
 */
namespace LANNOLOR.Solutions.Generic
{
		public interface IEntityDescription : IDTO
		{
				object EntityTypeId { get; set; }
				void SetModified(bool modified);
		}
}
