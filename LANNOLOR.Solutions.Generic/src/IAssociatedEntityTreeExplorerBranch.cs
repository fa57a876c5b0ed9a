namespace LANNOLOR.Solutions.Generic
{
	/// <summary>
	/// This interface must be implemented in order to be treated as a "branch" to
	/// the treeview. Hence, the branch is connected to the GUI explorer.
	/// </summary>
	public interface IAssociatedEntityTreeExplorerBranch<Entity, AssociatedEntity, AssociationEntity>: IListEntityTreeExplorerBranch<Entity>
	where Entity : INamedEntity
	where AssociatedEntity : INamedEntity
	where AssociationEntity : IEntity
	{
		IEntityList<AssociatedEntity> AssociatedEntityList { get; set; }
		IEntityList<AssociationEntity> AssociationEntityList { get; set; }
	}
}
