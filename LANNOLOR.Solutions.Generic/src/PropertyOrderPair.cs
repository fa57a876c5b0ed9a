using System;

namespace LANNOLOR.Solutions.Generic
{
	/// <summary>
	/// A property name with its sort order; pairs compare by order.
	/// </summary>
	public class PropertyOrderPair : IComparable
	{
		private string _name;
		private int _order;

		public PropertyOrderPair(string name, int order)
		{
			_name = name;
			_order = order;
		}

		public string Name
		{
			get { return _name; }
		}

		public int CompareTo(object obj)
		{
			return _order.CompareTo(((PropertyOrderPair)obj)._order);
		}
	}
}
