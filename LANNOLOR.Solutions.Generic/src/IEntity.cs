using System;
using System.ComponentModel;
using System.Linq;
using System.Web.UI;

namespace LANNOLOR.Solutions.Generic
{
		/// <summary>
		/// Base of all stored records; Version changes when the record changes, unless version
		/// updates are grouped between Begin and EndVersionUpdate.
		/// </summary>
		public interface IEntity : INotifyPropertyChanged, INotifyPropertyChanging
		{
    		object Id { get; set; }
				bool IsModified { get; }
				Guid Version { get; set; }
				/// <summary>
				/// When true, changes to the entity are written to the change log.
				/// </summary>
				bool UseChangeLog { get; set; }

    		/// <summary>
    		/// Starts explicit version update control, from where all changes to
    		/// any member is accumulated. This makes the version updating behaviour be changed from 
    		/// being implicit to explicit.
    		/// </summary>
    		void BeginVersionUpdate();

    		/// <summary>
    		/// Ends explicit version update control.
    		/// </summary>
    		void EndVersionUpdate();

				/// <summary>
				/// Sets the modified state directly, for example clearing it after a save.
				/// </summary>
				void SetModified(bool modified);
		}
}
