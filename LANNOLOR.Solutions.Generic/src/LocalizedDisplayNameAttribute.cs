using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.ComponentModel;
using System.Resources;




namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Represents an attribute that enables localization of a property's name in 
    /// the Property Grid.
    /// </summary>
    public class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        string _resourceKey;
        Type _resourceManagerProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalizedDisplayNameAttribute"/>
        /// class using the specified resource, provider type, and property name.
        /// </summary>
        /// <param name="resourceKey">The resource key to use for looking up the property name.</param>
        /// <param name="resourceManagerProvider">The Type in which to look up the resource.</param>
        public LocalizedDisplayNameAttribute(string resourceKey, Type resourceManagerProvider)
        {
            // A null key does not count as empty, so it still reaches the lookup.
            _resourceKey = resourceKey;
            // A null provider makes DisplayName fall back to the base value.
            _resourceManagerProvider = resourceManagerProvider;
        }

        /// <summary>
        /// Uses the first non-public static ResourceManager property of the provider. Returns the
        /// key when there is none or the string is missing.
        /// </summary>
        internal static string LookupResource(Type resourceManagerProvider, string resourceKey)
        {
            foreach (PropertyInfo property in resourceManagerProvider.GetProperties(BindingFlags.Static | BindingFlags.NonPublic))
            {
                if (property.PropertyType == typeof(ResourceManager))
                {
                    // found the ResourceManager property, get its value
                    ResourceManager resourceManager = (ResourceManager)property.GetValue(null, null);

                    if ((resourceManager.GetString(resourceKey) != null))
                    {
                        return resourceManager.GetString(resourceKey);
                    }
                    else
                    {
                        return resourceKey;
                    }
                    
                }
            }
            return resourceKey;
        }

        /// <summary>
        /// Gets the display name of the current attribute.
        /// </summary>
        public override string DisplayName
        {
            // This constructor passes nothing to the base, so the fallback base value is an empty
            // string.
            get
            {
                // just look up and return the resource
                if ((_resourceManagerProvider != null) && (_resourceKey != string.Empty))
                {
                    return LookupResource(_resourceManagerProvider, _resourceKey);
                }
                else
                {
                    // otherwise, we just get the normal, non-localized value for this property
                    return base.DisplayNameValue;
                }
            }
        }
    }

   
}
