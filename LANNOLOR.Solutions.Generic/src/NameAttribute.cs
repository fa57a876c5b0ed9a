using System;

namespace LANNOLOR.Solutions.Generic
{
		/// <summary>
		/// Used to specify a friendly name to a class (entity). 
		/// </summary>
		[AttributeUsage(AttributeTargets.Class,AllowMultiple=false)]
		public class NameAttribute:Attribute
		{
				private string _name;

				public NameAttribute(string name)
				{
						_name = name;
				}

				public string Name
				{
						get { return _name; }
				}
		}
}
