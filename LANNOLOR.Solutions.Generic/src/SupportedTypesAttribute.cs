/*
 * Class attribute listing supported types, which the constructor copies into a new list that Types
 * hands out.
 */
using System;
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic
{
	/// <summary>
	/// Attribute to mark which application solution types a class supports
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public class SupportedTypesAttribute : Attribute
	{
		#region Fields

		private IList<Type> _supportedTypes;

		#endregion
        
		#region Constructors
		
		public SupportedTypesAttribute(Type[] types)
		{
			_supportedTypes = new List<Type>();
			// A null array throws here; duplicates are kept as given.
			foreach (Type type in types)
				_supportedTypes.Add(type);
		}
		#endregion Constructors

		#region Properties

		public IList<Type> Types
		{
			// Returns the live list, so callers can add or remove entries.
			get	{	return _supportedTypes;	}
		}

		#endregion Properties
    }
}
