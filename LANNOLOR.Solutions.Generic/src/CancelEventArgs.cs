/*
 * Cancelable event arguments carrying one entity, set at construction and exposed read-only, so
 * handlers can inspect it and set Cancel.
 */
namespace LANNOLOR.Solutions.Generic
{
    public class CancelEventArgs<T> : System.ComponentModel.CancelEventArgs where T : IEntity
    {
		#region Fields

		private T _entity;

		#endregion

		#region Constructors

		public CancelEventArgs(T entity)
		{
			_entity = entity;
		}

		#endregion Constructors

		#region Properties

		public T Entity
		{
			get	
			{	
				return _entity;	
			}
		}
		#endregion Properties
    }
}
