/*
 * List explorer branch for grouped named entities that also holds a list of their groups.
 */
namespace LANNOLOR.Solutions.Generic
{
		public interface IGroupedListEntityTreeExplorerBranch<Entity, Group> : IListEntityTreeExplorerBranch<Entity> where Entity : INamedEntity, IGroupedEntity where Group : IGroup
		{		
    		IGroupedEntityList<Group> GroupEntityList { get; set; }
    	}
}
