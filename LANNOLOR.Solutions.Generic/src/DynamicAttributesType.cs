/*
 * Serves as a base for objects that describe themselves to the component model. Property queries
 * go to DynamicTypeDescriptor.GetProperties together with the declared-only flag, while every
 * other query is answered by TypeDescriptor's default handling for this instance. MaxValue is a
 * separate attribute that carries one double.
 */
using System;
using System.ComponentModel;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Represents a CustomTypeDescriptor based on a class type.
    /// </summary>
    public class DynamicAttributesType : ICustomTypeDescriptor
    {
        /// <summary>
        /// Passed to DynamicTypeDescriptor.GetProperties on every property query. It is false
        /// unless the constructor or the property sets it.
        /// </summary>
        private bool _bindingFlagDeclaredOnly;

        /// <summary>
        /// Creates a new instance of the DynamicAttributesType class.
        /// </summary>
        public DynamicAttributesType(bool bindingFlagDeclaredOnly)
        {
            _bindingFlagDeclaredOnly = bindingFlagDeclaredOnly;
        }

        /// <summary>
        /// Creates a new instance of the DynamicAttributesType class.
        /// </summary>
        public DynamicAttributesType() : this(false)
        {
        }

        /// <summary>
        /// Marked not browsable, so property grids that honor BrowsableAttribute do not show the
        /// flag.
        /// </summary>
        [Browsable(false)]
        public bool BindingFlagDeclaredOnly
        {
            get
            {
                return _bindingFlagDeclaredOnly;
            }
            set
            {
                _bindingFlagDeclaredOnly = value;
            }
        }

        #region ICustomTypeDescriptor definition
        public TypeConverter GetConverter()
        {
            // The true argument makes TypeDescriptor skip this ICustomTypeDescriptor
            // implementation, so these calls use the default description instead of calling back
            // into this class.
            return TypeDescriptor.GetConverter(this, true);
        }
        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }
        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }
        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // Every property descriptor is owned by this object itself.
            return this;
        }
        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The attribute filter is ignored, and the full list is returned.
            return GetProperties();
        }
        public PropertyDescriptorCollection GetProperties()
        {
            return DynamicTypeDescriptor.GetProperties(this, _bindingFlagDeclaredOnly);
        }
        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }
        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }
        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }
        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }
        #endregion
    }
    /// <summary>
    /// Attribute carrying one double value, which can also be changed after construction.
    /// </summary>
    public class MaxValue : Attribute
    {
        private double _value;
        /// <summary>
        /// Initializes a new instance of the MaxValue class.
        /// </summary>
        public MaxValue(double value)
        {
            _value = value;
        }
        /// <summary>
        /// Gets or sets he Value property
        /// </summary>
        public double Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }
    }
}
