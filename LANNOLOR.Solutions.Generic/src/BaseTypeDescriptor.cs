/*
 * Lets derived objects show their properties in a property grid, with each row's label and
 * read-only state taken from the object the property holds. Most members forward to TypeDescriptor
 * with noCustomTypeDesc true, which reads plain reflected metadata instead of calling back into
 * this class. Both GetProperties overloads run the default descriptors through _ProcessProperties
 * and then append _customProperties. GetAttributes applies this object's own ReadOnly property to
 * the class-level ReadOnlyAttribute. Selection state lives only in the explicit ISelectable
 * members.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Xml.Serialization;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Class for displaying Name/Value pairs in a Property Grid with support for dynamic property naming
    /// Any type deriving from Generic.BaseTypeDescriptor that has DisplayName/ReadOnly properties will work.
    /// </summary>
    public class BaseTypeDescriptor : ICustomTypeDescriptor, ISelectable
    {
        /// <summary>
        /// Starts empty and is appended on every GetProperties call. The CustomProperties setter
        /// discards assignments, so entries can only be added through the collection that its
        /// getter returns.
        /// </summary>
        private PropertyDescriptorCollection _customProperties = new PropertyDescriptorCollection(new PropertyDescriptor[] { });

        #region ICustomTypeDescriptor implementation
        public AttributeCollection GetAttributes()
        {
            AttributeCollection ac = TypeDescriptor.GetAttributes(this, true);
            // The ReadOnlyAttribute instance returned here is changed in place, so its flag
            // follows this object's current ReadOnly value.
            foreach (object attr in ac)
            {
                if (attr is System.ComponentModel.ReadOnlyAttribute)
                {
                    // The name match ignores case, and the value is cast to bool, so a derived
                    // class must expose ReadOnly as a bool property.
                    var pd = GetProperties().Find("ReadOnly", true);
                    if (pd != null)
                    {
                        var isReadOnly = (bool)pd.GetValue(this);
                        // Depending on the runtime, the flag is stored either in a field named
                        // isReadOnly or in the auto-property backing field, so both names are
                        // tried.
                        System.Reflection.FieldInfo fld = attr.GetType().
                              GetField("isReadOnly",
                              System.Reflection.BindingFlags.NonPublic |
                              System.Reflection.BindingFlags.Instance) ??
                              attr.GetType().GetField("<IsReadOnly>k__BackingField",
                              System.Reflection.BindingFlags.NonPublic |
                              System.Reflection.BindingFlags.Instance);
                        fld.SetValue(attr, isReadOnly);
                    }
                }
            }
            return ac;
        }

        public string GetClassName()
        {
            return (System.ComponentModel.TypeDescriptor.GetClassName(this, true));
        }

        public string GetComponentName()
        {
            return (TypeDescriptor.GetComponentName(this, true));
        }

        public TypeConverter GetConverter()
        {
            return (TypeDescriptor.GetConverter(this, true));
        }

        public EventDescriptor GetDefaultEvent()
        {
            return (TypeDescriptor.GetDefaultEvent(this, true));
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return (TypeDescriptor.GetDefaultProperty(this, true));
        }

        public object GetEditor(Type editorBaseType)
        {
            return (TypeDescriptor.GetEditor(this, editorBaseType, true));
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return (TypeDescriptor.GetEvents(this, attributes, true));
        }


        public EventDescriptorCollection GetEvents()
        {
            return (TypeDescriptor.GetEvents(this, true));
        }
        #endregion

        #region GetProperties custom implementation
        // it is intended to intercept properties' value and names before they are inserted into PropertyGrid item table
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {

            PropertyDescriptorCollection colOld =
                   TypeDescriptor.GetProperties(this, attributes, true);
            // The processed collection is newly built, so adding the custom descriptors does not
            // change the collection that TypeDescriptor returned.
            PropertyDescriptorCollection col = _ProcessProperties(colOld);
            // Custom descriptors are appended after filtering, so they are never dropped for a
            // null value and never renamed.
            foreach (PropertyDescriptor pd in _customProperties) { col.Add(pd); }
            return col;

        }

        public PropertyDescriptorCollection GetProperties()
        {

            PropertyDescriptorCollection colOld =
                   TypeDescriptor.GetProperties(this, true);
            PropertyDescriptorCollection col = _ProcessProperties(colOld);
            foreach (PropertyDescriptor pd in _customProperties) { col.Add(pd); }
            return col;

        }


        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // Every descriptor reads and writes its value on this same object.
            return this;
        }

        #endregion

        [System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public PropertyDescriptorCollection CustomProperties { get { return _customProperties; } set { } }

        #region ISelectable implementation, explicit so that it adds no row to the grid
        /// <summary>
        /// Returns the class name that TypeDescriptor reports for this object.
        /// </summary>
        string ISelectable.Name { get { return GetClassName(); } }
        bool ISelectable.Selected { get; set; }
        void ISelectable.Select() { ((ISelectable)this).Selected = true; }
        void ISelectable.Unselect() { ((ISelectable)this).Selected = false; }
        #endregion

        [Browsable(false)]
        public System.Resources.ResourceManager ResourceManager
        {
            get
            {
                return Generic.ResourceManager;
            }
        }

        /// <summary>
        /// Core method, that converts [Value, DisplayName] to a PropertyGrid entry with that displayname and the value.
        /// </summary>
        /// <param name="oldPropCol">old property collection</param>
        /// <returns>new property collection</returns>
        private PropertyDescriptorCollection _ProcessProperties(PropertyDescriptorCollection oldPropCol)
        {
            // Collects the names of properties whose value is null; the second loop removes those
            // rows.
            List<string> names = new List<string>();
            PropertyDescriptorCollection newPropCol = null;
            List<PropertyDescriptor> lst = new List<PropertyDescriptor>();

            for (int i = 0; i < oldPropCol.Count; i++)
            {
                // The value is read from this instance. For example, a property holding a null
                // Integer object gets no row, while a non-null one is inspected for DisplayName
                // and ReadOnly.
                object v = oldPropCol[i].GetValue(this);
                if (v == null)
                {
                    names.Add(oldPropCol[i].Name);
                    continue;
                }

                PropertyNameAttribute pna = (PropertyNameAttribute)oldPropCol[i].Attributes[typeof(PropertyNameAttribute)];
                System.ComponentModel.ReadOnlyAttribute ro = (System.ComponentModel.ReadOnlyAttribute)oldPropCol[i].Attributes[typeof(System.ComponentModel.ReadOnlyAttribute)];
                FieldInfo displayNameField = null;
                var displayNameSet = false;
                if (pna != null)
                    displayNameField = pna.GetType().GetField("_propertyNameKey", BindingFlags.NonPublic | BindingFlags.Instance);

                // A property without its own ReadOnlyAttribute gets the framework's shared default,
                // which is left as it is below.
                FieldInfo readOnlyFld = ro.GetType().GetField("isReadOnly", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    ?? ro.GetType().GetField("<IsReadOnly>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                // Scans the value object's public instance properties and matches the names
                // case-insensitively. For a value with DisplayName "Speed" and ReadOnly false, the
                // key becomes "Speed" and the read-only flag becomes false.
                foreach (PropertyInfo pi in v.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
                {
                    if (string.Compare(pi.Name, "displayname", true) == 0)
                    {
                        if (displayNameField != null)
                        {
                            displayNameSet = true;
                            var newName = (string)pi.GetValue(v, null);
                            displayNameField.SetValue(pna, newName);
                        }
                    }
                    else if (string.Compare(pi.Name, "readonly", true) == 0)
                    {
                        var isReadOnly = (bool)pi.GetValue(v, null);
                        // The framework's shared Default instance is used by every property that
                        // lacks its own attribute, so changing it would affect all of them.
                        if (ro != System.ComponentModel.ReadOnlyAttribute.Default)
                            readOnlyFld.SetValue(ro, isReadOnly);
                    }
                }
                // If the value has no DisplayName property, the key is reset to the property's own
                // name, so a label from an earlier call does not remain.
                if (!displayNameSet)
                {
                    if (displayNameField != null)
                        displayNameField.SetValue(pna, oldPropCol[i].Name);
                }
            }

            // Keeps the original order of the rows and leaves out only the names recorded as null.
            foreach (PropertyDescriptor pd in oldPropCol)
            {
                if (!names.Contains(pd.Name)) lst.Add(pd);
            }

            newPropCol = new PropertyDescriptorCollection(lst.ToArray());
            return newPropCol;
        }

    }
}
