using System;
using System.Reflection;
using System.Resources;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Class defining the property group to be used in the systems Properties Window.
    /// Implemented this way in order to have control of the relative positions of the sections.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public class PropertyGroupAttribute : Attribute
    {
        private Type _resourceManagerProvider;
        private string _propertyGroup = string.Empty;
        private string _propertyGroupKey = string.Empty;
        private bool _isSorted = true;

        /// <summary>
        /// The key is resolved lazily: PropertyGroup looks it up on every read, using the reading
        /// thread's current UI culture.
        /// </summary>
        public PropertyGroupAttribute(string propertyGroupKey, Type resourceManagerProvider)
        {
            try
            {
                _propertyGroupKey = propertyGroupKey;
                _resourceManagerProvider = resourceManagerProvider;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                _propertyGroup = propertyGroupKey;
            }
        }

        public PropertyGroupAttribute(string propertyGroupKey, Type resourceManagerProvider, bool isSorted)
            : this(propertyGroupKey, resourceManagerProvider)
        {
            // Defaults to true. GetPropertyGroups shows unsorted groups as Categorized.
            _isSorted = isSorted;
        }

        /// <summary>
        /// The display name
        /// </summary>
        public string PropertyGroup
        {
            get { return LookupResource(_resourceManagerProvider, _propertyGroupKey); }
        }

        /// <summary>
        /// The standardized key to the managers in the DssPropertyGroups file
        /// </summary>
        public string PropertyGroupKey
        {
            get { return _propertyGroupKey; }
        }

        public bool IsSorted
        {
            get { return _isSorted; }
        }

        public Type ResourceManagerType
        {
            get { return _resourceManagerProvider; }
        }

        #region Internal

        internal static string LookupResource(Type resourceManagerProvider, string resourceKey)
        {
            // Uses the first non-public static ResourceManager property, the shape a generated
            // resource class has. A null provider type throws.
            foreach (PropertyInfo staticProperty in resourceManagerProvider.GetProperties(BindingFlags.NonPublic | BindingFlags.Static))
            {
                if (staticProperty.PropertyType == typeof(System.Resources.ResourceManager))
                {
                    ResourceManager temp = (ResourceManager)staticProperty.GetValue(null, null);
                    string resource = temp.GetString(resourceKey);
                    // A missing resource, or a type without such a property, yields the key
                    // itself.
                    return resource ?? resourceKey;
                }
            }
            return resourceKey; // Okay, I give up!
        }

        #endregion
    }
}
