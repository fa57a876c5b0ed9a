/*
 * Property attribute holding one serialize flag: the parameterless constructor turns it on, the
 * other constructor takes the value given, and DssSerialize can change it later.
 */
using System;

namespace LANNOLOR.Solutions.Generic
{
	/// <summary>
	/// A property may carry several of these, and overriding members inherit them.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
	public class DssElementAttribute : Attribute
	{
		#region Fields

		bool _serializable;

		#endregion

		#region Constructors
		
		public DssElementAttribute()
		{
			_serializable = true;
		}

		public DssElementAttribute(bool serializable)
		{
			_serializable = serializable;
		}

		#endregion Constructors
		
		#region Properties

		public bool DssSerialize
		{
			get { return _serializable; }
			set { _serializable = value; }
		}

		#endregion Properties
	}
}
