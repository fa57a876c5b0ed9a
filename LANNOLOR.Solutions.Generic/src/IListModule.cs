/*
 * Module that creates a new entity list for any IEntity type.
 */
namespace LANNOLOR.Solutions.Generic
{
		public interface IListModule : IModule
		{
				IEntityList<T> CreateNewList<T>() where T : IEntity;
		}
}
