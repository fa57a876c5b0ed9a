/*
 * Event arguments naming a group and holding the array of selectable objects passed in; both are
 * read-only properties.
 */
using System;

namespace LANNOLOR.Solutions.Generic
{
	public class GroupChangedEventArgs : EventArgs
	{
		#region Fields

		private string _groupName;
		private ISelectable[] _objects;

		#endregion

        #region Constructors

		public GroupChangedEventArgs(string groupName, ISelectable[] objects)
		{
			_groupName = groupName;
			_objects = objects;
		}

        #endregion
		
		#region Properties

		public string GroupName
		{
			get { return _groupName; }
		}

		/// <summary>
		/// Returns the same array the caller passed, so changes to its elements show through.
		/// </summary>
		public ISelectable[] Objects
		{
			get { return _objects; }
		}

		#endregion
	}
}
