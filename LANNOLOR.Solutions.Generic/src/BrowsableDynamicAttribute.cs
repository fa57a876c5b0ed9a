/*
 * Decides at run time whether a property is browsable by comparing other properties of the same
 * object with listed values. The constructor parses a spec string into name/value-list pairs.
 * Evaluate reads each named property by reflection through RuntimeEvaluator and yields
 * BrowsableAttribute(true) only when every pair matches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;


namespace LANNOLOR.Solutions.Generic
{
    [AttributeUsage(AttributeTargets.Property)]
    public class BrowsableDynamicAttribute : Attribute
    {
        class Property
        {
            public string Name { get; set; }

            public List<string> Values
            {
                get { return _values; }
                set { _values = value; }
            }
            private List<string> _values = null;
        }

        private List<Property> _propertyList;

        public BrowsableDynamicAttribute(string properties)
        {
            _propertyList = new List<Property>();

            // The spec is name=v1|v2 pairs separated by commas, so "Mode=A|B,Kind=C" yields Mode
            // with values A and B, and Kind with C; a segment without '=' makes Split('=')[1]
            // throw in the constructor.
            foreach (string p in properties.Split(','))
            {
                Property prop = new Property
                {
                    Name = p.Split('=')[0],
                    Values = new List<string>(p.Split('=')[1].Split('|'))
                };
                _propertyList.Add(prop);
            }
        }

        public Attribute Evaluate(object container)
        {
            try
            {
                bool result = true;

                if (_propertyList != null)
                {
                    foreach (Property prop in _propertyList)
                    {
                        bool found = false;

                        foreach (string value in prop.Values)
                        {
                            object objectValue = RuntimeEvaluator.Eval(container, prop.Name);
                            // A null value counts as a match, and so does a name the container has
                            // no property for, since Eval returns null then.
                            if (objectValue == null || objectValue.ToString() == value)
                            {
                                found = true;
                            }
                        }
                        result = result ? found : result;
                    }
                }
                return new BrowsableAttribute(result);
            }
            catch
            {
                // Any failure during evaluation, such as a null container, yields a read-only
                // attribute instead of a browsable one.
                return new ReadOnlyAttribute(true);
            }
        }

        private class RuntimeEvaluator
        {
            public static object Eval(object container, string property)
            {
                var propInfo = container.GetType().GetProperty(property);
                if (propInfo != null)
                {
                    return propInfo.GetValue(container, null);
                }
                return null;
            } 
        }
    }
}
