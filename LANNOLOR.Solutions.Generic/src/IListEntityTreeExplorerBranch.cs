/*
 * Explorer branch backed by a settable entity list and entity name.
 */
namespace LANNOLOR.Solutions.Generic
{
		public interface IListEntityTreeExplorerBranch<Entity>: IExplorerBranch where Entity : INamedEntity
    {
				IEntityList<Entity> EntityList { get; set; }
				string EntityName { get; set; }
		}
}
