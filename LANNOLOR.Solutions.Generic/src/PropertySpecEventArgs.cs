/*
 * A delegate and event arguments for reading or writing a PropertySpec's value: the spec is fixed,
 * while Value has a setter so a handler can supply or replace it.
 */
using System;

namespace LANNOLOR.Solutions.Generic
{
	public delegate void PropertySpecEventHandler(object sender, PropertySpecEventArgs e);

	public class PropertySpecEventArgs : EventArgs
	{
		#region Fields

		private PropertySpec _property;
		private object _val;
		
		#endregion

		#region Constructors
		
		public PropertySpecEventArgs(PropertySpec property, object val)
		{
			_property = property;
			_val = val;
		}

		#endregion Constructors

		#region Properties
		
		public PropertySpec Property	
		{
			get	{	return _property;	}
		}
        
		public object Value	
		{
			get	{	return _val;	}
			set	{	_val = value;	}
		}
		
		#endregion Properties
	}
}
