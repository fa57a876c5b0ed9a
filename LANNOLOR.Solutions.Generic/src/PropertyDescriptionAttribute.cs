/*
 * Description attribute whose text is looked up in a resource manager each time Description is
 * read. The key also goes to the base attribute. The lookup uses the first static non-public
 * ResourceManager property on the provider type and falls back to the key itself.
 */
using System;
using System.ComponentModel;

namespace LANNOLOR.Solutions.Generic
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
    public class PropertyDescriptionAttribute : System.ComponentModel.DescriptionAttribute
	{
        private Type _resourceManagerProvider;
        private string _propertyDescriptionKey = string.Empty;


        public PropertyDescriptionAttribute(string propertyDescriptionKey, Type resourceManagerProvider)
            : base(propertyDescriptionKey)
        {
            try
            {
                this._propertyDescriptionKey = propertyDescriptionKey;
                this._resourceManagerProvider = resourceManagerProvider;
            }
            catch
            {
            }            
        }

        public override string Description
        {
            get
            {
                return LookupResource(_resourceManagerProvider, _propertyDescriptionKey);
            }
        }

        /// <summary>
        /// Matches the internal static ResourceManager property that resx designer classes expose.
        /// A null provider type throws. A missing resource returns the key, so "Title_Desc" is
        /// shown as is.
        /// </summary>
        internal static string LookupResource(Type resourceManagerProvider, string resourceKey)
        {
            foreach (var property in resourceManagerProvider.GetProperties(
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic))
            {
                if (property.PropertyType == typeof(System.Resources.ResourceManager))
                {
                    var temp = (System.Resources.ResourceManager)property.GetValue(null, null);
                    return temp.GetString(resourceKey) ?? resourceKey;
                }
            }
            return resourceKey;
        }

	}
}
