/*
 * Presents a list of PropertySpecs to TypeDescriptor users, such as a PropertyGrid, as if they
 * were real properties of the bag. GetProperties builds one PropertySpecDescriptor per spec, in
 * list order. The bag stores no values. Reading a property raises GetValue with Value null and
 * returns whatever Value holds after the handlers run. Writing raises SetValue with the new value.
 * With no handlers, every read yields null and every write is dropped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace LANNOLOR.Solutions.Generic
{
	/// <summary>
	/// Describes one property of a PropertyBag.
	/// </summary>
	public class PropertySpec
	{
		public PropertySpec(string name, Type type)
		{
			Name = name;
			Type = type;
		}

		public string Name { get; private set; }

		public Type Type { get; private set; }
	}

	/// <summary>
	/// Shows its PropertySpecs as properties, e.g. in a PropertyGrid; values are read and written
	/// through the GetValue and SetValue events.
	/// </summary>
	public class PropertyBag : ICustomTypeDescriptor
	{
		#region Fields

		/// <summary>
		/// Specs added or removed here take effect the next time GetProperties is called, because
		/// descriptors are rebuilt on each call.
		/// </summary>
		private List<PropertySpec> _properties = new List<PropertySpec>();

		#endregion

		#region Class Interface

		public PropertyBag()
		{
		}

		/// <summary>
		/// Returns the live list rather than a copy, so callers add specs straight into the bag.
		/// </summary>
		public List<PropertySpec> Properties
		{
			get { return _properties; }
		}

		public event PropertySpecEventHandler GetValue;

		public event PropertySpecEventHandler SetValue;

		/// <summary>
		/// With no subscriber the args are left untouched, so a read returns the null the
		/// descriptor started with.
		/// </summary>
		protected virtual void OnGetValue(PropertySpecEventArgs e)
		{
			if (GetValue != null)
				GetValue(this, e);
		}

		protected virtual void OnSetValue(PropertySpecEventArgs e)
		{
			if (SetValue != null)
				SetValue(this, e);
		}

		#endregion

		#region ICustomTypeDescriptor

		public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
		public string GetClassName() { return TypeDescriptor.GetClassName(this, true); }
		public string GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
		public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }
		public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
		/// <summary>
		/// Returns null, so no row is marked as the default property.
		/// </summary>
		public PropertyDescriptor GetDefaultProperty() { return null; }
		public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
		public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(this, true); }
		public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
		public PropertyDescriptorCollection GetProperties() { return GetProperties(null); }
		public object GetPropertyOwner(PropertyDescriptor pd) { return this; }

		/// <summary>
		/// The attribute filter is ignored, and every spec is listed whatever attributes are asked
		/// for.
		/// </summary>
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			List<PropertyDescriptor> descriptors = new List<PropertyDescriptor>();
			foreach (PropertySpec spec in _properties)
				descriptors.Add(new PropertySpecDescriptor(this, spec));
			return new PropertyDescriptorCollection(descriptors.ToArray());
		}

		#endregion

		/// <summary>
		/// A row of the bag: reads and writes go through the bag's OnGetValue and OnSetValue.
		/// </summary>
		private class PropertySpecDescriptor : PropertyDescriptor
		{
			private PropertyBag _bag;
			private PropertySpec _spec;

			/// <summary>
			/// The null attribute array gives the descriptor no attributes of its own; only the
			/// name and type come from the spec.
			/// </summary>
			public PropertySpecDescriptor(PropertyBag bag, PropertySpec spec) : base(spec.Name, null)
			{
				_bag = bag;
				_spec = spec;
			}

			public override Type ComponentType { get { return typeof(PropertyBag); } }
			/// <summary>
			/// Every row is editable, but an edit is kept only if a SetValue handler stores it.
			/// </summary>
			public override bool IsReadOnly { get { return false; } }
			public override Type PropertyType { get { return _spec.Type; } }
			public override bool CanResetValue(object component) { return false; }
			public override void ResetValue(object component) { }
			/// <summary>
			/// Returning false means no value counts as changed from a default, and no reset is
			/// offered.
			/// </summary>
			public override bool ShouldSerializeValue(object component) { return false; }

			/// <summary>
			/// The component argument is not used; the value always comes from the bag the
			/// descriptor was built for.
			/// </summary>
			public override object GetValue(object component)
			{
				PropertySpecEventArgs e = new PropertySpecEventArgs(_spec, null);
				_bag.OnGetValue(e);
				return e.Value;
			}

			public override void SetValue(object component, object value)
			{
				_bag.OnSetValue(new PropertySpecEventArgs(_spec, value));
			}
		}
	}
}
