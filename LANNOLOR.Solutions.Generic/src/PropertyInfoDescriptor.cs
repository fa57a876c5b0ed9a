/*
 * Adapts one reflected property to PropertyDescriptor so a PropertyGrid can read, write and reset
 * it. Values go straight through PropertyInfo. Read-only state comes from the attribute array
 * passed in, and reset and serialization depend on a DefaultValueAttribute.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Generic customized property descriptor for displaying properties in the PropertyGrid
    /// </summary>
    /// <remarks></remarks>
    public class PropertyInfoDescriptor : PropertyDescriptor
    {
        private PropertyInfo _propInfo;

        public PropertyInfoDescriptor(PropertyInfo prop, Attribute[] attribs) : base(prop.Name, attribs)
        {
            this._propInfo = prop;
        }

        /// <summary>
        /// Re-read by reflection on each access; returns the DefaultValueAttribute value, ignoring
        /// inherited attributes, or null when none is declared.
        /// </summary>
        private object _DefaultValue
        {
            get
            {
                if (_propInfo.IsDefined(typeof(DefaultValueAttribute), false))
                {
                    return ((DefaultValueAttribute)_propInfo.GetCustomAttributes(typeof(DefaultValueAttribute), false)[0]).Value;
                }
                else
                    return null;
            }
        }

        public override bool IsReadOnly
        {
            // Checks the attributes given to the constructor, not those on the PropertyInfo.
            get { return Attributes.Contains(new ReadOnlyAttribute(true)); }
        }

        public override object GetValue(object component)
        {
            return _propInfo.GetValue(component, null);
        }

        public override bool CanResetValue(object component)
        {
            // True only for a writable property whose default differs from its current value; with
            // default 0 and value 5 it is true, and ResetValue then writes 0.
            return !IsReadOnly & _DefaultValue != null && !_DefaultValue.Equals(GetValue(component));
        }

        public override void ResetValue(object component)
        {
            SetValue(component, _DefaultValue);
        }

        public override void SetValue(object component, object value)
        {
            _propInfo.SetValue(component, value, null);
        }

        public override bool ShouldSerializeValue(object component)
        {
            // Same test as CanResetValue.
            return !IsReadOnly & ( _DefaultValue != null && !_DefaultValue.Equals(GetValue(component)));
        }

        public override Type ComponentType
        {
            get { return _propInfo.DeclaringType; }
        }

        public override Type PropertyType
        {
            get { return _propInfo.PropertyType; }
        }
    }
}
