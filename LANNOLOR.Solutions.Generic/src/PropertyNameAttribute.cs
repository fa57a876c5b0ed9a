/*
 * Display-name attribute that resolves its key through a resource manager each time DisplayName is
 * read, and carries a sort order that defaults to 0. The key also goes to the base attribute.
 * Unlike PropertyDescriptionAttribute, the lookup scans every static non-public ResourceManager
 * property on the provider type and keeps the last one's result.
 */
using System;
using System.ComponentModel;

namespace LANNOLOR.Solutions.Generic
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public class PropertyNameAttribute : System.ComponentModel.DisplayNameAttribute
	{
        private Type _resourceManagerProvider;
        private string _propertyNameKey = string.Empty;
        private int _sortOrder = 0;

        public PropertyNameAttribute(string propertyNameKey, Type resourceManagerProvider)
            : base(propertyNameKey)
        {
            try
            {
                this._propertyNameKey = propertyNameKey;
                this._resourceManagerProvider = resourceManagerProvider;
            }
            catch
            {
            }            
        }

        public PropertyNameAttribute(string propertyNameKey, Type resourceManagerProvider, int sortOrder)
            : this(propertyNameKey, resourceManagerProvider)
        {
            this._sortOrder = sortOrder;
        }

        public override string DisplayName
        {
            get
            {
                return LookupResource(_resourceManagerProvider, _propertyNameKey);
            }
        }

        public int SortOrder
        {
            get { return _sortOrder; }
        }

        internal static string LookupResource(Type resourceManagerProvider, string resourceKey)
        {
            string resource = null;

            // Every matching property overwrites resource, even with null, so with two resource
            // managers only the later one counts; a null provider type throws.
            foreach (System.Reflection.PropertyInfo property in resourceManagerProvider.GetProperties(
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic))
            {
                if (property.PropertyType == typeof(System.Resources.ResourceManager))
                {
                    System.Resources.ResourceManager resourceManager
                        = (System.Resources.ResourceManager)property.GetValue(null, null);
                    resource = resourceManager.GetString(resourceKey);
                }
            }
            // When the resource is missing, or the type has no ResourceManager property at all,
            // the raw key such as "Name_Key" is shown.
            return resource != null ? resource : resourceKey;
        }
        
	}
}
