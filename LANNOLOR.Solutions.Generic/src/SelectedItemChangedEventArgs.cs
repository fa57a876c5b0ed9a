using System;

namespace LANNOLOR.Solutions.Generic
{
	/// <summary>
	/// Used for the DataSourceManager_SelectedItemChanged event
	/// </summary>
	public class SelectedItemChangedEventArgs : EventArgs
	{
		/// <summary>
		/// May be any object, including null, and is passed on unchecked.
		/// </summary>
		object _selectedItem;

		/// <summary>
		/// Creates a SelectedItemChangedEventArgs
		/// </summary>
		/// <param name="selectedItem">the selectedItem</param>
		public SelectedItemChangedEventArgs(object selectedItem)
		{
			_selectedItem = selectedItem;
		}

		/// <summary>
		/// Gets the selectedItem
		/// </summary>
		public object SelectedItem    
		{
			get {return _selectedItem;}
		}
	}
}
