/*
 * Type converter that lets a property grid expand an object and lists the object's properties in
 * the order set by PropertyNameAttribute's SortOrder.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LANNOLOR.Solutions.Generic
{
	public class PropertySorter : ExpandableObjectConverter
	{
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
			System.Collections.ArrayList orderPairs = new System.Collections.ArrayList();
			foreach (PropertyDescriptor pd in pdc)
			{
				// Casting a null attribute yields null without error, and properties without the
				// attribute are skipped.
				Attribute attribute = pd.Attributes[typeof(PropertyNameAttribute)];
				PropertyNameAttribute pronamAttr = (PropertyNameAttribute)attribute;
				if (attribute != null)
					orderPairs.Add(new PropertyOrderPair(pd.Name, pronamAttr.SortOrder));
			}
			// Orders the pairs with PropertyOrderPair's own comparison.
			orderPairs.Sort();
			System.Collections.ArrayList propertyNames = new System.Collections.ArrayList();
			foreach (PropertyOrderPair pop in orderPairs)
			{
				propertyNames.Add(pop.Name);
			}
			// Names listed here come first, in this order, followed by the collection's default
			// sort.
			return pdc.Sort((string[])propertyNames.ToArray(typeof(string)));
		}
	}
}
