/*
 * Turns an XML schema into live objects for a property grid, then reads and edits them by path.
 * _GenerateClasses exports the schema's element types through CodeDOM and adds attributes,
 * List-based collection classes, ToString overrides, converters and descriptors. It then compiles
 * them in memory and instantiates each exported type, and GenerateObject deserializes the caller's
 * XML into the root type. GetPath, GetPropertyByPath and the setters address parameters with
 * dotted paths like ".Pumps[1].Speed", and the two helper classes map every path of a model to its
 * parameter. The static _customTypeList only grows, so type names from earlier schemas still count
 * later, and _isMatchFound links recursive GetPath calls.
 */
#region Using Directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Xml.Schema;
using System.Xml.Serialization;
using Microsoft.CSharp;
using System.Linq;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Xml;
using System.Drawing.Design;
using System.Globalization;
using LANNOLOR.Solutions.Generic.Properties;

#endregion

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Generate Classes from Schema and include cursory validations
    /// </summary>
    public class XsdToClass
    {
        #region Private Variables

        //To keep Track of Custome Types
        private static List<string> _customTypeList = new List<string>();
        /// <summary>
        /// Shared by every GetPath call, the recursive ones included. Once a match is found, it
        /// makes every further call return an empty string, so the recursion unwinds with only the
        /// matching branch adding to the path. Only a call with a null objInfo, that is a top-level
        /// call, clears it. A direct call that passes a PropertyInfo keeps whatever a previous
        /// search left, and concurrent searches share the same flag.
        /// </summary>
        private static bool _isMatchFound = false;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public XsdToClass()
        {
        }
        #endregion

        #region Public Static Methods

        /// <summary>
        /// Generates the ModelObject
        /// </summary>
        /// <param name="schemaSet">pass the schema set</param>
        /// <param name="nameSpace">namespace of the schemaset</param>
        /// <param name="setReadOnly">flag to set readonly properties</param>
        /// <param name="xml">the xml to instantitate the ModelObject with</param>
        /// <param name="resourceManagerType">Type of the ResourceManager for translation.</param>
        /// <returns></returns>
        public static object GenerateObject(XmlSchemaSet schemaSet, string nameSpace, bool setReadOnly, string xml, Type resourceManagerType)
        {
            object modelObject = null;
            Dictionary<string, object> customObjects = null;
            // _GenerateClasses returns null when the generated code fails to compile; the null
            // check below then skips deserialization, and this method returns null rather than
            // throwing.
            customObjects = _GenerateClasses(schemaSet, nameSpace, setReadOnly, resourceManagerType);
            IList<Type> collectiontypes = new List<Type>();
            //Creating serializer
            if (customObjects != null)
            {
                foreach (object customObject in customObjects.Values)
                {
                    // Types whose name contains "PropertyDescriptor" are left out of the
                    // serializer's type list; collections, converters and TypeDescriptor classes
                    // stay in.
                    if (!customObject.GetType().Name.Contains("PropertyDescriptor"))
                        collectiontypes.Add(customObject.GetType());
                }

                // The first type kept, in the dictionary's enumeration order, becomes the
                // serializer's root type, and every kept type, the root included, is passed as an
                // extra known type. If every generated type were filtered out, indexing [0] would
                // throw ArgumentOutOfRangeException.
                XmlSerializer serializer = new XmlSerializer(collectiontypes[0], collectiontypes.ToArray());
                // UTF-8 keeps every character of the parameter XML.
                byte[] bytes = Encoding.UTF8.GetBytes(xml);
                using (MemoryStream inputStream = new MemoryStream(bytes))
                {
                    inputStream.Position = 0;
                    // _Deserialize also walks the result and replaces empty list properties with
                    // null, so callers see null where a list had no items.
                    modelObject = _Deserialize(serializer, inputStream, nameSpace);
                }
            }
            // Null when compilation failed; errors from malformed or mismatched XML come out of
            // XmlSerializer as InvalidOperationException.
            return modelObject;
        }
        
        /// <summary>
        /// Gets the base schema xsd
        /// </summary>
        /// <returns></returns>
        public static string GetBaseSchemaXSD()
        {
            // Returns the base schema text from the library's resources; GetSchema hands the same
            // text to DSSCustomXMLUrlResolver, which serves it for every external schema
            // reference.
            return Generic.BaseSchema;
        }

        /// <summary>
        /// Get XPath for a property in the parent Object
        /// </summary>
        /// <param name="property">Property</param>
        /// <param name="obj">Parent Object</param>
        /// <param name="objInfo">Info of the property</param>
        /// <returns>XPath for the property</returns>
        public static string GetPath(object property, object obj, PropertyInfo objInfo)
        {
            // Searches obj depth-first for a parameter equal to property, meaning the same runtime
            // type name and the same DisplayName, and builds the path on the way back up. Each
            // level returns either an empty string, meaning not found below here, or a path
            // starting with a dot such as ".Speed". A null property or obj throws
            // ArgumentNullException.
            if (property == null || obj == null)
                throw new ArgumentNullException();
            string result = string.Empty;

            // A null objInfo marks the top-level call, so the shared match flag is cleared here to
            // start a fresh search; recursive calls always pass the PropertyInfo they came
            // through.
            if(objInfo==null)
                _isMatchFound = false;

            // After a match anywhere in the tree, every remaining call skips its work and returns
            // "". A later parameter with the same type and DisplayName therefore never replaces
            // the first one found.
            if (!_isMatchFound)
            {
                Type objType = obj.GetType();
                Type propertyType = property.GetType();

                // IsAssignableFrom on the object's own type is true when it is one of these
                // parameter types or a base class of one. Such leaf parameters are compared
                // directly instead of being walked into.
                if (objType.IsAssignableFrom(typeof(String)) || objType.IsAssignableFrom(typeof(Float)) || objType.IsAssignableFrom(typeof(Integer)) ||
                    objType.IsAssignableFrom(typeof(Boolean)) || objType.IsAssignableFrom(typeof(Datetime)) || objType.IsAssignableFrom(typeof(TimeSeries)) || objType.IsAssignableFrom(typeof(Tabular)))
                {
                    // Leaves match on full type name plus DisplayName text, so two distinct
                    // parameters of the same type with the same DisplayName cannot be told apart
                    // here. Because the full names are already equal, the sought property's type
                    // has the same DisplayName property as the object's.
                    if (objType.FullName.Equals(propertyType.FullName) && objType.GetProperty("DisplayName") != null && objType.GetProperty("DisplayName").GetValue(obj, null).ToString().Equals(propertyType.GetProperty("DisplayName").GetValue(property, null)))
                    {
                        // At the top level there is no property name to return, so a root that is
                        // itself the sought parameter yields an empty path and leaves the flag
                        // unset.
                        if (objInfo != null)
                        {
                            result = "." + objInfo.Name;
                            _isMatchFound = true;
                        }
                    }
                }
                else if (typeof(System.Collections.IList).IsAssignableFrom(objType))
                {
                    // Lists are searched item by item, and the index becomes part of the path. A
                    // match in the third item of a list reached through a property Pumps yields
                    // ".Pumps[2]" or ".Pumps[2].Speed".
                    System.Collections.IList objValue = (System.Collections.IList)obj;
                    if (objValue != null)
                    {
                        for (int i = 0; i < objValue.Count; i++)
                        {
                            Type itemType = objValue[i].GetType();
                            if (itemType.IsAssignableFrom(typeof(String)) || itemType.IsAssignableFrom(typeof(Float)) || itemType.IsAssignableFrom(typeof(Integer)) ||
                                itemType.IsAssignableFrom(typeof(Boolean)) || itemType.IsAssignableFrom(typeof(Datetime)) || itemType.IsAssignableFrom(typeof(TimeSeries)) || itemType.IsAssignableFrom(typeof(Tabular)))
                            {
                                // The item's DisplayName is compared with the wanted display name.
                                if (itemType.GetProperty("DisplayName") != null && itemType.GetProperty("DisplayName").GetValue(objValue[i], null).Equals(propertyType.GetProperty("DisplayName").GetValue(property, null)))
                                {
                                    if (objInfo != null)
                                    {
                                        // Builds ".Name[i]", for example ".Limits[0]" for the
                                        // first item of a list property Limits. Unlike the
                                        // single-object case, items match on DisplayName without
                                        // the full type name check, and only a recursive call,
                                        // which has objInfo, can produce this.
                                        result = "." + objInfo.Name + "[" + i.ToString() + "]";
                                        _isMatchFound = true;
                                    }
                                }
                            }
                            else
                            {
                                // Complex list items are opened up: each public instance property
                                // is read, and only values that can hold parameters are searched
                                // further.
                                PropertyInfo[] propertyInfos = itemType.GetProperties(BindingFlags.Public | BindingFlags.Instance);
                                foreach (PropertyInfo objProp in propertyInfos)
                                {
                                    object propValue = objProp.GetValue(objValue[i], null);
                                    if (propValue != null)
                                    {
                                        // A value is searched when it is a list, a generated class
                                        // whose base type is named "<Name>TypeDescriptor", a type
                                        // in the LANNOLOR.Solutions.Generic namespace, or any
                                        // BaseTypeDescriptor. Plain values from other namespaces,
                                        // such as System strings and numbers, are skipped.
                                        if (typeof(System.Collections.IList).IsAssignableFrom(propValue.GetType()) || propValue.GetType().BaseType.Name.Equals(propValue.GetType().Name + "TypeDescriptor") || propValue.GetType().Namespace.Equals("LANNOLOR.Solutions.Generic", StringComparison.InvariantCultureIgnoreCase)
                                            || (typeof(BaseTypeDescriptor).IsAssignableFrom(propValue.GetType())))
                                        {
                                            string arrayresult = GetPath(property, propValue, objProp);
                                            if (arrayresult != string.Empty)
                                            {
                                                // The list property's name and index are put in
                                                // front of the nested result: objInfo Pumps, index 1
                                                // and nested ".Speed" give ".Pumps[1].Speed". Once
                                                // the match flag is set, later properties return ""
                                                // and leave this result alone.
                                                result = "." + objInfo.Name + "[" + i.ToString() + "]" + arrayresult;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Plain objects, the root included, are searched through every public instance
                    // property with the same filter as complex list items.
                    PropertyInfo[] propertyInfos = objType.GetProperties(BindingFlags.Public | BindingFlags.Instance);
                    foreach (PropertyInfo objProp in propertyInfos)
                    {
                        object propValue = objProp.GetValue(obj, null);
                        if (propValue != null)
                        {
                            if (typeof(System.Collections.IList).IsAssignableFrom(propValue.GetType()) || propValue.GetType().BaseType.Name.Equals(propValue.GetType().Name + "TypeDescriptor") || propValue.GetType().Namespace.Equals("LANNOLOR.Solutions.Generic", StringComparison.InvariantCultureIgnoreCase) || (typeof(BaseTypeDescriptor).IsAssignableFrom(propValue.GetType())))
                            {
                                // The property is passed down as objInfo, so the callee may
                                // already have put this property's name at the front of its
                                // result.
                                string subResult = GetPath(property, propValue, objProp);
                                if (subResult != string.Empty)
                                {
                                    string nameToCompare = string.Empty;
                                    string remainigPath = subResult;
                                    // The first segment of subResult, after the leading dot, tells
                                    // whether the callee already named this property. A trailing
                                    // index is stripped before comparing, so "Pumps[1]" compares
                                    // as "Pumps".
                                    if (remainigPath.Split('.')[1].ToString().Contains('[') && remainigPath.Split('.')[1].ToString().EndsWith("]"))
                                    {
                                        int indexOfStart = remainigPath.Split('.')[1].ToString().LastIndexOf('[');
                                        nameToCompare = remainigPath.Split('.')[1].ToString().Substring(0, indexOfStart);
                                    }
                                    else
                                        nameToCompare = remainigPath.Split('.')[1].ToString();

                                    // Trace for root.Settings.Level: the leaf returns ".Level".
                                    // Inside Settings, the first segment Level equals objProp
                                    // Level, so ".Level" is kept. At the root, Settings differs
                                    // from Level, giving ".Settings.Level". A list callee has
                                    // already written ".Pumps[1]...", whose stripped segment
                                    // equals Pumps, so that name is not added twice.
                                    if (!objProp.Name.Equals(nameToCompare))
                                        result = "." + objProp.Name + subResult;
                                    else
                                        result = subResult;
                                }
                            }
                        }
                    }
                }
            }
            // Empty when nothing matched; otherwise a path with a leading dot, which
            // GetPropertyByPath accepts because it skips empty segments.
            return result;
        }

        /// <summary>
        ///  Returns the property by path
        /// </summary>
        /// <param name="obj">Object</param>
        /// <param name="path">XPath</param>
        /// <returns>The resulting property</returns>
        public static object GetPropertyByPath(object obj, string path)
        {
            // Walks obj along a dot-separated path and returns the object at its end, not its
            // Value. Every unresolvable step raises InvalidPathException carrying the whole path
            // and the root's type.
            if (obj == null || path == null)
                throw new ArgumentNullException();

            object objTemp = obj;
            object result = objTemp;
            // Splitting a GetPath result such as ".Settings.Level" gives "", "Settings" and
            // "Level". The empty first segment is skipped below, so paths with and without a
            // leading dot resolve the same way.
            string[] pathArray = path.Split('.');
            for (int i = 0; i < pathArray.Count(); i++)
            {
                string propName = pathArray[i];
                if (propName != string.Empty)
                {
                    PropertyInfo propInfo;
                    // The first non-empty segment is read from the object itself, an index
                    // included, so "Steps[0].Level" reaches a list that the root holds. A segment
                    // after one that holds null is a path error.
                    if (result == null)
                        throw new InvalidPathException(string.Format(Generic.PathNotFoundInObject, path, obj.GetType().ToString()));
                    // A segment counts as indexed only when it contains '[', ends with ']' and its
                    // last '[' comes before its last ']'. Anything else is looked up as a plain
                    // property name, brackets included.
                    if (propName.Contains('[') && propName.EndsWith("]") && propName.LastIndexOf('[') < propName.LastIndexOf(']'))
                    {
                        // The text between the last '[' and the last ']' is the index: for
                        // "Pumps[12]" it is "12", parsed to 12, and the name becomes "Pumps". A
                        // non-numeric index makes Convert.ToInt32 throw FormatException, not
                        // InvalidPathException.
                        string indexString = propName.Substring(propName.LastIndexOf('[') + 1, propName.LastIndexOf(']') - propName.LastIndexOf('[') - 1);
                        int index = Convert.ToInt32(indexString);
                        propName = propName.Substring(0, propName.LastIndexOf('['));
                        propInfo = result.GetType().GetProperty(propName);
                        if (propInfo != null)
                            result = propInfo.GetValue(result, null);
                        else
                            throw new InvalidPathException(string.Format(Generic.PathNotFoundInObject, path, obj.GetType().ToString()));

                        // The index is applied only when the property's value is an IList; for any
                        // other value it is ignored and the value itself is taken. An index past
                        // the end surfaces as the list indexer's ArgumentOutOfRangeException.
                        if (typeof(System.Collections.IList).IsAssignableFrom(result.GetType()))
                            result = (result as System.Collections.IList)[index];

                    }
                    else
                    {
                        // GetProperty looks up a public property by exact, case-sensitive name on
                        // the current object's runtime type.
                        propInfo = result.GetType().GetProperty(propName);
                        if (propInfo != null)
                            result = propInfo.GetValue(result, null);
                        else
                            throw new InvalidPathException(string.Format(Generic.PathNotFoundInObject, path, obj.GetType().ToString()));
                    }
                }
            }

            // A path ending at a property that holds null is reported the same way as a path that
            // does not exist.
            if (result == null)
                throw new InvalidPathException(string.Format(Generic.PathNotFoundInObject, path, obj.GetType().ToString()));
            return result;
        }


        /// <summary>
        /// Returns the property value by path
        /// </summary>
        /// <param name="obj">Object</param>
        /// <param name="path">XPath</param>
        /// <returns>The resulting property</returns>
        public static object GetPropertyValueByPath(object obj, string path)
        {
            // Resolves the path with GetPropertyByPath, so its InvalidPathException and
            // ArgumentNullException cases apply, then returns the Value of the parameter found.
            object result = null;
            object parameterObject = GetPropertyByPath(obj, path);
            if (parameterObject != null && parameterObject is BaseTypeDescriptor)
            {
                PropertyInfo valueProp = parameterObject.GetType().GetProperty("Value");
                if (valueProp != null)
                    result = valueProp.GetValue(parameterObject, null);
                else
                    throw new InvalidPathException("Path '" + path + "' not found in object of type '" + obj.GetType().ToString() + "'");
            }

            // Null either because the object at the path is not a BaseTypeDescriptor, such as a
            // list, or because its Value is null; callers can't tell these apart from the result.
            return result;
        }

        /// <summary>
        /// Sets the value for the property using XPath
        /// </summary>
        /// <param name="obj">Object</param>
        /// <param name="path">XPath</param>
        /// <param name="value">Value to set</param>
        /// <returns>The property that was set</returns>
        public static object SetPropertyValueByPath(object obj, string path, object value)
        {
            // Writes value straight into the Value property of the parameter at path. A read-only
            // parameter is refused with a plain Exception carrying the
            // CannotAssignValuetoReadOnlyProperty text.
            if (obj == null || path == null)
                throw new ArgumentNullException();

            object propValue = GetPropertyByPath(obj, path);
            // The target is expected to expose a ReadOnly and a Value property; the flag read is
            // the instance's own property, not a ReadOnlyAttribute.
            PropertyInfo propInfo = propValue.GetType().GetProperty("ReadOnly");
            // The boxed flag is compared with false, so only an explicit false allows the write.
            if (propInfo.GetValue(propValue, null).Equals(false))
            {
                propInfo = propValue.GetType().GetProperty("Value");
                // PropertyInfo.SetValue does no conversion: value must already be of the Value
                // property's type, for example a float for a float Value, or ArgumentException is
                // thrown. AttachedProperty.SetValue with convert true is the converting
                // alternative.
                propInfo.SetValue(propValue, value, null);
            }
            else
            {
                throw new Exception(Generic.CannotAssignValuetoReadOnlyProperty);
            }

            // Returns the parameter object that was changed, not the value written.
            return propValue;
        }

        /// <summary>
        /// Sets the property in the XsdToClass model
        /// </summary>
        /// <param name="obj">XsdToClass</param>
        /// <param name="path">Xpath</param>
        /// <param name="newObj">New Object</param>
        /// <returns></returns>
        public static object SetPropertyByPath(object obj, string path, object newObj)
        {
            // Copies the Value of another parameter object into the parameter at path. newObj's
            // other settings, such as its limits or ReadOnly flag, are not copied.
            if (obj == null || path == null || newObj == null)
                throw new ArgumentNullException();

            // Only BaseTypeDescriptor instances are accepted, since the Value is then read from
            // newObj by reflection.
            if (!(newObj is BaseTypeDescriptor))
                throw new Exception("Invalid object passsed");
            PropertyInfo propInfo = newObj.GetType().GetProperty("Value");
            object value = propInfo.GetValue(newObj, null);
            // The read-only check and the type rules of SetPropertyValueByPath apply to the copied
            // value unchanged.
            return SetPropertyValueByPath(obj, path, value);
        }

        /// <summary>
        /// Validates parameter control values on value change before updating the objects.
        /// </summary>
        /// <param name="sender">The PropertiesControl</param>
        /// <param name="e">Event Arg</param>
        /// <returns>Returns true if valid</returns>
        public static bool CheckValidation(object sender, PropertyValueChangedEventArgs e)
        {
            //Get the property type and name
            Type type = e.ChangedItem.PropertyDescriptor.ComponentType;
            // The changed grid item's descriptor names the property and the type that declares it.
            // The same property is then looked up by reflection to get its declared type.
            string propertyName = e.ChangedItem.PropertyDescriptor.Name;

            //Get the property info corresponding to property name
            PropertyInfo propertyInformation = type.GetProperty(propertyName);
            if (propertyInformation != null)
            {
                //Get all the attributes applied to the property
                object[] attributes = propertyInformation.GetCustomAttributes(true);
                // From here on, type is the parameter class, whose limit properties
                // _CheckMinMaxValidations reads from the edited instance.
                type = propertyInformation.PropertyType;
                //get properties of this property
                PropertyInfo steps = type.GetProperty("Steps");
                // For parameter classes with a Steps property, limits are checked only while that
                // property holds null on the edited instance.
                if (steps != null)
                {
                    //if steps exist then get the value

                    object stepsValue = steps.GetValue(e.ChangedItem.Value, null);
                    //no need to validate if it is a time series
                    if (stepsValue == null)
                    {
                        _CheckMinMaxValidations(type, propertyInformation, e);
                    }
                }
                else
                {
                    // Classes without a Steps property are always checked.
                    _CheckMinMaxValidations(type, propertyInformation, e);
                }
            }

            ((IPropertiesControl)sender).Control.Focus();
            // Always returns true: a rejected value is reported in a dialog and reverted in place
            // by _CheckMinMaxValidations, not signalled through the result.
            return true;
        }

        /// <summary>
        /// Gets the parameter object
        /// </summary>
        /// <param name="xml">The XML of the ModelObject </param>
        /// <param name="modelObject">The ModelObject instance</param>
        /// <param name="xsd">The XSD of the ModelObject </param>
        /// <param name="namespaceName">The namespace of the ModelObject</param>
        /// <param name="type">The type of the ModelObject</param>
        /// <param name="readOnly">Flag to mark read only</param>
        /// <returns>The Parameter object</returns>
        public static object GetParameterObject(string xml, object modelObject, string xsd, string namespaceName, Type type, bool readOnly)
        {
            // Parses xsd, compiles it into a one-schema set, then generates and fills a model from
            // xml; type is handed on as the resource manager type. modelObject is only tested for
            // null. A null modelObject, an empty xsd or xml, and any exception from parsing to
            // deserialization all give null.
            object parameterObject = null;
            try
            {
                if (modelObject != null)
                {
                    if (xsd != string.Empty && xml != string.Empty)
                    {
                        XmlSchema xmlSchema = GetSchema(xsd);
                        if (xmlSchema != null)
                        {
                            XmlSchemaSet set = new XmlSchemaSet();
                            set.Add(xmlSchema);
                            // Compile resolves the schema inside the set; GetSchema has already
                            // compiled it once with the resolver that serves the base schema.
                            set.Compile();
                            parameterObject = GenerateObject(set, namespaceName, readOnly, xml, type);
                        }
                    }
                }
            }
            catch { }
            // Null on any failure, because the catch above discards the exception.
            return parameterObject;
        }

        /// <summary>
        /// Takes the old object and makes it similar to the new object. This is to copy over the valid values
        /// </summary>
        /// <param name="oldObject">ModelObject with the old value</param>
        /// <param name="newObject">ModelObject with the value to be updated</param>
        /// <param name="obj">current object</param>
        public static void MakeSimilarParameterObjects(object oldObject, object newObject, object obj)
        {
            // Copies values from oldObject into newObject wherever both models hold a parameter at
            // the same path. The first call passes null for obj and starts at newObject's
            // properties. Recursive calls pass the nested object to walk, while paths are always
            // computed from, and written to, the newObject root.
            PropertyInfo[] propertyInfos = null;
            object currentObject = null;
            if (obj == null)
            {
                propertyInfos = newObject.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
                currentObject = newObject;
            }
            else
            {
                propertyInfos = obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
                currentObject = obj;
            }
            foreach (PropertyInfo currentProperty in propertyInfos)
            {
                object propValue = currentProperty.GetValue(currentObject, null);
                if (propValue != null)
                {
                    Type propValueType = propValue.GetType();
                    // Types in the LANNOLOR.Solutions.Generic namespace are treated as leaf
                    // parameters whose Value is compared; everything else is searched further
                    // below.
                    if (propValue.GetType().Namespace.Equals("LANNOLOR.Solutions.Generic", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // GetPath with a null objInfo restarts the search from newObject's root,
                        // so each leaf costs a full walk. The path found is that of the first
                        // parameter with the same type and DisplayName.
                        string path = GetPath(propValue, newObject, null);
                        // The same path must exist in oldObject. A missing one raises
                        // InvalidPathException out of this method, and values already copied stay
                        // copied.
                        object oldParamObject = GetPropertyByPath(oldObject, path);

                        // Only String, Boolean, Float and Integer parameters are copied; other
                        // leaf types, such as Datetime, Tabular or TimeSeries, keep newObject's
                        // value.
                        if (oldParamObject is String)
                        {
                            string oldParamObjectValue = oldParamObject.GetType().GetProperty("Value").GetValue(oldParamObject, null).ToString();
                            string currentParamObjectValue = propValue.GetType().GetProperty("Value").GetValue(propValue, null).ToString();
                            // String values are compared through their ToString text.
                            if (!oldParamObjectValue.Equals(currentParamObjectValue))
                            {
                                // The write goes through SetPropertyValueByPath, so a read-only
                                // parameter in newObject makes this throw rather than skip.
                                SetPropertyValueByPath(newObject, path, oldParamObjectValue);
                            }
                        }
                        else if (oldParamObject is Boolean)
                        {
                            bool oldParamObjectValue = (bool)oldParamObject.GetType().GetProperty("Value").GetValue(oldParamObject, null);
                            bool currentParamObjectValue = (bool)propValue.GetType().GetProperty("Value").GetValue(propValue, null);
                            if (!oldParamObjectValue.Equals(currentParamObjectValue))
                            {
                                SetPropertyValueByPath(newObject, path, oldParamObjectValue);
                            }
                        }
                        else if (oldParamObject is Float)
                        {
                            float oldParamObjectValue = (float)oldParamObject.GetType().GetProperty("Value").GetValue(oldParamObject, null);
                            float currentParamObjectValue = (float)propValue.GetType().GetProperty("Value").GetValue(propValue, null);
                            // Float and Integer compare with !=, so any difference, however small,
                            // replaces the new value with the old one.
                            if (oldParamObjectValue != currentParamObjectValue)
                            {
                                SetPropertyValueByPath(newObject, path, oldParamObjectValue);
                            }
                        }
                        else if (oldParamObject is Integer)
                        {
                            int oldParamObjectValue = (int)oldParamObject.GetType().GetProperty("Value").GetValue(oldParamObject, null);
                            int currentParamObjectValue = (int)propValue.GetType().GetProperty("Value").GetValue(propValue, null);
                            if (oldParamObjectValue != currentParamObjectValue)
                            {
                                SetPropertyValueByPath(newObject, path, oldParamObjectValue);
                            }
                        }
                    }
                    else
                    {
                        // Lists are opened item by item. Each item's BaseTypeDescriptor values,
                        // lists and TypeDescriptor-based values are walked with a recursive call.
                        if (typeof(System.Collections.IList).IsAssignableFrom(propValueType))
                        {
                            System.Collections.IList objValue = (System.Collections.IList)propValue;
                            if (objValue != null)
                            {
                                for (int i = 0; i < objValue.Count; i++)
                                {
                                    Type itemType = objValue[i].GetType();
                                    {
                                        PropertyInfo[] itemPropertyInfo = itemType.GetProperties(BindingFlags.Public | BindingFlags.Instance);
                                        foreach (PropertyInfo itemProperty in itemPropertyInfo)
                                        {
                                            object itemPropertyValue = itemProperty.GetValue(objValue[i], null);
                                            if (itemPropertyValue != null)
                                            {
                                                // Recursion depends on the item's property being a
                                                // parameter or a list.
                                                if (typeof(BaseTypeDescriptor).IsAssignableFrom(itemPropertyValue.GetType()) || typeof(System.Collections.IList).IsAssignableFrom(itemPropertyValue.GetType()) || itemPropertyValue.GetType().BaseType.Name.Equals(itemPropertyValue.GetType().Name + "TypeDescriptor"))
                                                    MakeSimilarParameterObjects(oldObject, newObject, itemPropertyValue);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A non-list value outside the Generic namespace is walked only when
                            // it is a BaseTypeDescriptor, such as a generated container class; its
                            // nested parameter-like values go to recursive calls.
                            if (typeof(BaseTypeDescriptor).IsAssignableFrom(propValueType))
                            {
                                PropertyInfo[] propertyInfos2 = propValueType.GetProperties(BindingFlags.Public | BindingFlags.Instance);
                                foreach (PropertyInfo currentProperty2 in propertyInfos2)
                                {
                                    object propValue2 = currentProperty2.GetValue(propValue, null);
                                    if (propValue2 != null)
                                    {
                                        if (typeof(BaseTypeDescriptor).IsAssignableFrom(propValue2.GetType()) || typeof(System.Collections.IList).IsAssignableFrom(propValue2.GetType()) || propValue.GetType().BaseType.Name.Equals(propValue.GetType().Name + "TypeDescriptor"))
                                            MakeSimilarParameterObjects(oldObject, newObject, propValue2);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the paths and the parameters
        /// </summary>
        /// <param name="nameSpace">ModelObject namespace</param>
        /// <param name="modelObject">ModelObject instance</param>
        /// <returns></returns>
        public static IDictionary<string, object> GetPathsAndParameters(string nameSpace, object modelObject)
        {
            // A fresh ModelObjectHelper is made per call, so its caching never carries over: the
            // model is walked again each time and the paths reflect its current contents.
            ModelObjectHelper helper = new ModelObjectHelper(nameSpace, modelObject);
            return helper.GetPathsAndParameters();
        }

        /// <summary>
        /// Gets the paths and the parameters wrapped in AttachedProperty.
        /// </summary>
        /// <param name="nameSpace">ModelObject namespace</param>
        /// <param name="modelObject">ModelObject instance</param>
        /// <param name="resourceManagerType">Type of the ResourceManager for translation.</param>
        /// <returns></returns>
        public static IDictionary<string, AttachedProperty> GetPathsAndParameters2(string nameSpace, object modelObject, Type resourceManagerType)
        {
            // Like GetPathsAndParameters, but paths are composed while walking instead of through
            // GetPath and have no leading dot. They map to AttachedProperty wrappers that can
            // translate display names and set values.
            ModelObjectHelper2 helper = new ModelObjectHelper2(nameSpace, modelObject, resourceManagerType);
            return helper.GetPathsAndParameters();
        }

        /// <summary>
        /// Checks if the object is a BaseType
        /// </summary>
        /// <param name="obj">The object to check for</param>
        /// <returns>Returns true if its a base type</returns>
        public static bool IsBaseType(object obj)
        {
            // Tests the parent of the runtime type, so a class qualifies when its direct base is
            // BaseTypeDescriptor or one of its subclasses. A null obj throws
            // NullReferenceException from GetType.
            Type type = obj.GetType();
            // True only for generic-namespace types that derive from BaseTypeDescriptor.
            if (type.Namespace == "LANNOLOR.Solutions.Generic" && typeof(BaseTypeDescriptor).IsAssignableFrom(type.BaseType))
                return true;
            return false;
        }
        #endregion

        #region Private Static Methods

        /// <summary>
        /// Generate Classes from the Schema
        /// </summary>
        /// <param name="schemaSet">Schemaset</param>
        /// <param name="nameSpace">Namespace</param>
        /// <returns>Generated Classes</returns>
        private static Dictionary<string, object> _GenerateClasses(XmlSchemaSet schemaSet, string nameSpace, bool setReadOnly, Type resourceManagerType)
        {
            // Generate types from XSD
            CodeNamespace codeNamespace = new CodeNamespace(nameSpace);
            // XmlSchemaImporter needs an XmlSchemas collection, so every schema of the compiled
            // set is copied into one.
            XmlSchemas xmlSchemas = new XmlSchemas();
            // Ends as the last schema that exported an element, and only types named in it survive
            // the filter below. It stays an empty schema only when no schema has a global element.
            XmlSchema xmlSchema = new XmlSchema();

            foreach (XmlSchema item in schemaSet.Schemas())
            {
                xmlSchemas.Add(item);
            }

            XmlSchemaImporter schemaImporter = new XmlSchemaImporter(xmlSchemas);
            XmlCodeExporter codeExporter = new XmlCodeExporter(codeNamespace, new CodeCompileUnit(), CodeGenerationOptions.GenerateProperties);

            foreach (XmlSchema schema in schemaSet.Schemas())
            {
                foreach (XmlSchemaElement element in schema.Elements.Values)
                {
                    try
                    {
                        // Each global element of each schema is imported as a type mapping and
                        // exported into codeNamespace.
                        XmlTypeMapping map = schemaImporter.ImportTypeMapping(element.QualifiedName);
                        codeExporter.ExportTypeMapping(map);
                        xmlSchema = schema;
                    }
                    catch (Exception ex)
                    {
                        // Any import or export failure aborts the whole generation, with the
                        // original exception kept as InnerException.
                        throw new Exception("Error Loading Schema: ", ex);
                    }
                }
            }

            //Remove unused XMlElements
            CodeTypeDeclaration[] types = new CodeTypeDeclaration[codeNamespace.Types.Count];
            // The declarations are copied to an array first, because removing from
            // codeNamespace.Types while enumerating it would throw InvalidOperationException.
            codeNamespace.Types.CopyTo(types, 0);
            foreach (CodeTypeDeclaration type in types)
            {
                // Types that the last schema neither names nor claims through its target namespace
                // are dropped from the generated code.
                if (!_ContainsTypeName(xmlSchema, type))
                {
                    codeNamespace.Types.Remove(type);
                }
            }

            // Output Namespace imports
            codeNamespace.Imports.Add(new CodeNamespaceImport("System.Diagnostics"));
            // Namespace imports let attribute and type names such as ReadOnly, TypeConverter,
            // UITypeEditor or TabularTypeEditor appear unqualified in the generated source.
            codeNamespace.Imports.Add(new CodeNamespaceImport("System.Xml.Serialization"));
            codeNamespace.Imports.Add(new CodeNamespaceImport("System.Collections"));
            codeNamespace.Imports.Add(new CodeNamespaceImport("System.Collections.Generic"));
            codeNamespace.Imports.Add(new CodeNamespaceImport("System.Text"));
            codeNamespace.Imports.Add(new CodeNamespaceImport("System.Reflection"));
            codeNamespace.Imports.Add(new CodeNamespaceImport("System.Xml.Schema"));
            codeNamespace.Imports.Add(new CodeNamespaceImport("System.ComponentModel"));
            codeNamespace.Imports.Add(new CodeNamespaceImport("System.Drawing.Design"));
            codeNamespace.Imports.Add(new CodeNamespaceImport("LANNOLOR.Solutions.Generic"));
            codeNamespace.Imports.Add(new CodeNamespaceImport("LANNOLOR.Solutions.Generic.Properties"));
            codeNamespace.Imports.Add(new CodeNamespaceImport("LANNOLOR.Solutions.Generic.UI"));
            // A namespace named like the resource manager's assembly must exist in the referenced
            // assemblies, since a using directive for an unknown namespace is a compile error.
            codeNamespace.Imports.Add(new CodeNamespaceImport(resourceManagerType.Assembly.GetName().Name));

            // Attributes are added before arrays become collection classes, so the collection
            // classes created next carry none of them.
            _HandleAttributes(codeNamespace, setReadOnly, resourceManagerType);
            // Collections must exist before the type list is filled and before
            // _AddExpandableObjectConverter, which recognises collection properties by their
            // "...Collection" type names.
            _ConvertArraysToCollections(codeNamespace);
            
            //To Keep track of types
            foreach (CodeTypeDeclaration type in codeNamespace.Types)
            {
                // Every type now in the namespace, the new collection classes included, is
                // recorded. The list is static and never cleared, so it also holds names from
                // earlier calls; _CheckForCollections and _AddToString consult it.
                if (!_customTypeList.Contains(type.Name))
                    _customTypeList.Add(type.Name);
            }

            // ToString overrides are added before the converters and descriptors exist, so those
            // helper classes get none.
            _AddToString(codeNamespace, resourceManagerType);
            _AddExpandableObjectConverter(codeNamespace, resourceManagerType);

            // Compile the generated code in memory
            CodeCompileUnit compileUnit = new CodeCompileUnit();
            compileUnit.Namespaces.Add(codeNamespace);

            // The C# CodeDOM provider compiles against the framework assemblies, this assembly,
            // the UI assembly and the resource manager's assembly.
            CodeDomProvider provider = CodeDomProvider.CreateProvider("CSharp");
            CompilerParameters compilerParameters = new CompilerParameters();
            compilerParameters.ReferencedAssemblies.Add("System.dll");
            compilerParameters.ReferencedAssemblies.Add("mscorlib.dll");
            compilerParameters.ReferencedAssemblies.Add("System.Xml.dll");
            compilerParameters.ReferencedAssemblies.Add(Assembly.GetExecutingAssembly().Location);
            compilerParameters.ReferencedAssemblies.Add("System.Drawing.dll");
            // LANNOLOR.Solutions.Generic.UI.dll is expected in the same folder as the executing
            // assembly.
            compilerParameters.ReferencedAssemblies.Add(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "LANNOLOR.Solutions.Generic.UI.dll"));
            compilerParameters.ReferencedAssemblies.Add(resourceManagerType.Assembly.Location);
            compilerParameters.GenerateExecutable = false;
            // No file is written; the compiled assembly lives only in the current process.
            compilerParameters.GenerateInMemory = true;

            CompilerResults compilerResults = provider.CompileAssemblyFromDom(compilerParameters, compileUnit);
            // Compile errors are not thrown. The errors and the regenerated source are logged and
            // null is returned, which GenerateObject turns into a null model.
            if (compilerResults.Errors.HasErrors)
            {
                try
                {
                    StringBuilder errors = new StringBuilder("Error compiling assembly:\r\n");
                    foreach (CompilerError error in compilerResults.Errors)
                    {
                        errors.Append(error.ErrorText + "\r\n");
                    }

                    string generatedCode = string.Empty;
                    using (MemoryStream stream = new MemoryStream(8096))
                    {
                        using (StreamWriter writer = new StreamWriter(stream))
                        {
                            CodeGeneratorOptions options = new CodeGeneratorOptions();
                            // VerbatimOrder keeps members in the order they were added, so the
                            // logged source lines up with the generation steps.
                            options.VerbatimOrder = true;
                            provider.GenerateCodeFromCompileUnit(compileUnit, writer, options);
                            writer.Flush();
                            using (StreamReader reader = new StreamReader(stream))
                            {
                                // The writer was flushed above, so rewinding the shared stream
                                // lets the reader see everything written.
                                stream.Position = 0;
                                generatedCode = reader.ReadToEnd();
                            }
                        }
                    }

                    // Both entries go to the "Debug Tracing Policy" category, prefixed with the
                    // declaring type and method name.
                    DssEntlib.LogWrite(string.Format("{0}.{1}(): GetModelObject errors: \n{2}", MethodBase.GetCurrentMethod().DeclaringType, MethodBase.GetCurrentMethod().Name, errors.ToString()), "Debug Tracing Policy");
                    DssEntlib.LogWrite(string.Format("{0}.{1}(): - generated Code: \n{2}", MethodBase.GetCurrentMethod().DeclaringType, MethodBase.GetCurrentMethod().Name, generatedCode), "Debug Tracing Policy");
                }
                catch { }
                // Any failure while logging is swallowed by the catch above; the caller still gets
                // null.
                return null;
            }
            else
            {
                // Every exported type of the compiled assembly is instantiated once, converters
                // and descriptors included, keyed by simple name. Activator.CreateInstance needs a
                // public parameterless constructor on each, or MissingMethodException ends the
                // generation.
                Assembly compiledAssembly = compilerResults.CompiledAssembly;
                Type[] exportedTypes = compiledAssembly.GetExportedTypes();
                Dictionary<string, object> generatedObjects = new Dictionary<string, object>();
                foreach (Type exportedType in exportedTypes)
                {
                    object instance = Activator.CreateInstance(exportedType);
                    // Simple names must be unique within the assembly, since Dictionary.Add throws
                    // ArgumentException on a repeated key.
                    generatedObjects.Add(exportedType.Name, instance);
                }
                return generatedObjects;
            }
        }

        /// <summary>
        /// Adds the base type and the type converters to the generated classes
        /// </summary>
        /// <param name="codeNamespace">Code namespace</param>
        /// <param name="resourceManagerType">Type of the ResourceManager for translation.</param>
        private static void _AddExpandableObjectConverter(CodeNamespace codeNamespace, Type resourceManagerType)
        {
            // Loops by index while adding types, so Count grows and the converters and descriptors
            // added here are visited too. Their name suffixes keep them out of the first branch,
            // and having no collection-typed properties keeps them out of the second.
            for (int i = 0; i < codeNamespace.Types.Count; i++)
            {
                CodeTypeDeclaration type = codeNamespace.Types[i];
                List<string> propertyNames = new List<string>();
                // propertyNames receives the names of all collection-typed properties in
                // declaration order; result is 0 for none, 1 for exactly one and 2 for more.
                int result = _CheckForCollections(type, propertyNames);
                // The first type always gets BaseTypeDescriptor and ExpandableObjectConverter,
                // whatever its collections. Other classes get the same when they have none or
                // several collection properties. Names ending in collection, TypeConverter,
                // PropertyDescriptor or TypeDescriptor, compared case-insensitively, are excluded.
                if (i == 0 || (type.IsClass && result != 1 && !type.Name.EndsWith("collection", StringComparison.InvariantCultureIgnoreCase) && !type.Name.EndsWith("TypeConverter", StringComparison.InvariantCultureIgnoreCase) && !type.Name.EndsWith("PropertyDescriptor", StringComparison.InvariantCultureIgnoreCase) && !type.Name.EndsWith("TypeDescriptor", StringComparison.InvariantCultureIgnoreCase)))
                {
                    // BaseTypeDescriptor becomes the class's base type, which the path, copy and
                    // walk helpers above test for.
                    type.BaseTypes.Add(new CodeTypeReference(typeof(BaseTypeDescriptor)));
                    Debug.WriteLine(type.Name);

                    // ExpandableObjectConverter makes the property grid show an instance as an
                    // expandable node with its properties underneath.
                    CodeAttributeDeclaration attr = new CodeAttributeDeclaration("System.ComponentModel.TypeConverter");
                    attr.Arguments.Add(new CodeAttributeArgument(new CodeTypeOfExpression("System.ComponentModel.ExpandableObjectConverter")));
                    type.CustomAttributes.Add(attr);
                }
                else if (type.IsClass && result == 1)
                {
                    if (result == 1)
                    {
                        // A class with exactly one collection property gets three helpers: a
                        // converter whose text shows the item count, a PropertyDescriptor for
                        // single items, and a "<Name>TypeDescriptor" base class that lists the
                        // items as its properties.
                        CodeTypeDeclaration customTypeConverter = _CreateCustomTypeConverter(type, propertyNames, resourceManagerType);
                        codeNamespace.Types.Add(customTypeConverter);

                        // The converter is referenced through a typeof snippet by name, because
                        // the class exists only as CodeDOM until compilation.
                        CodeAttributeDeclaration attr = new CodeAttributeDeclaration(new CodeTypeReference(typeof(TypeConverter)));
                        attr.Arguments.Add(new CodeAttributeArgument(new CodeSnippetExpression(("typeof(" + customTypeConverter.Name + ")"))));
                        type.CustomAttributes.Add(attr);

                        // Only propertyNames[0] is described, which in this branch is the one
                        // collection property.
                        CodeTypeDeclaration customPropertyDescriptor = _CreateCustomPropertyDescriptor(type, propertyNames, resourceManagerType);
                        codeNamespace.Types.Add(customPropertyDescriptor);

                        CodeTypeDeclaration customTypeBaseDescriptor = _CreateCustomBaseTypeDescriptor(type, customPropertyDescriptor, propertyNames[0]);
                        codeNamespace.Types.Add(customTypeBaseDescriptor);

                        // The class derives from its new TypeDescriptor instead of
                        // BaseTypeDescriptor, matching the "<Name>TypeDescriptor" base-name test
                        // in GetPath and MakeSimilarParameterObjects.
                        type.BaseTypes.Add(new CodeTypeReference(customTypeBaseDescriptor.Name));
                        Debug.WriteLine(type.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Creates custom type base descriptor
        /// </summary>
        /// <param name="type">Type</param>
        /// <param name="customPropertyDescriptor">PropertyDescriptor</param>
        /// <param name="propertyName">PropertyName</param>
        /// <returns>Returns the CodeTypeDeclaration</returns>
        private static CodeTypeDeclaration _CreateCustomBaseTypeDescriptor(CodeTypeDeclaration type, CodeTypeDeclaration customPropertyDescriptor, string propertyName)
        {
            // Builds "<Name>TypeDescriptor" as an ICustomTypeDescriptor, so a property grid asks
            // this class, not reflection, which properties an instance has. propertyName is the
            // collection property whose items become those properties.
            CodeTypeDeclaration customBaseTypeDescriptor = new CodeTypeDeclaration(type.Name + "TypeDescriptor");
            customBaseTypeDescriptor.Attributes = customBaseTypeDescriptor.Attributes & ~MemberAttributes.AccessMask | MemberAttributes.Public;
            customBaseTypeDescriptor.IsClass = true;

            // Only interfaces are listed as bases, so the class itself derives from object.
            customBaseTypeDescriptor.BaseTypes.Add(new CodeTypeReference(typeof(ICustomTypeDescriptor)));
            customBaseTypeDescriptor.BaseTypes.Add(new CodeTypeReference(typeof(ISelectable)));

            // CustomTypeDescriptorAttributeCollection GetAttributes()  
            CodeSnippetTypeMember methodGetAttributes = new CodeSnippetTypeMember();
            // Returns the instance's attributes with any ReadOnlyAttribute rewritten to the value
            // of a descriptor named "ReadOnly" found through this.GetProperties(). The attribute's
            // private field is set by reflection, trying a second field name when the first is
            // absent.
            methodGetAttributes.Text = "public AttributeCollection GetAttributes() { AttributeCollection attributes = TypeDescriptor.GetAttributes(this, true); foreach (System.Attribute attribute in attributes) { if (attribute is ReadOnlyAttribute) { PropertyDescriptor property = this.GetProperties().Find(\"ReadOnly\", true); if (property != null) { bool isReadOnly = (bool)property.GetValue(this); FieldInfo isReadOnlyField = attribute.GetType().GetField(\"isReadOnly\", BindingFlags.NonPublic | BindingFlags.Instance) ?? attribute.GetType().GetField(\"<IsReadOnly>k__BackingField\", BindingFlags.NonPublic | BindingFlags.Instance); isReadOnlyField.SetValue(attribute, isReadOnly); } } } return attributes; }";
            customBaseTypeDescriptor.Members.Add(methodGetAttributes);

            // ISelectable, explicit so that it adds no row to the grid
            CodeSnippetTypeMember selectable = new CodeSnippetTypeMember();
            // Name reuses GetClassName; Selected is a stored flag that Select sets and Unselect
            // clears.
            selectable.Text = "string ISelectable.Name { get { return GetClassName(); } } bool ISelectable.Selected { get; set; } void ISelectable.Select() { ((ISelectable)this).Selected = true; } void ISelectable.Unselect() { ((ISelectable)this).Selected = false; }";
            customBaseTypeDescriptor.Members.Add(selectable);

            // String GetClassName()   
            CodeSnippetTypeMember methodGetClassName = new CodeSnippetTypeMember();
            // Each pass-through call gives TypeDescriptor noCustomTypeDesc true. TypeDescriptor
            // then answers from metadata instead of calling back into this ICustomTypeDescriptor,
            // which would recurse.
            methodGetClassName.Text = "public string GetClassName() { return TypeDescriptor.GetClassName(this, true); }";
            customBaseTypeDescriptor.Members.Add(methodGetClassName);

            // String GetComponentName()  
            CodeSnippetTypeMember methodGetComponentName = new CodeSnippetTypeMember();
            methodGetComponentName.Text = "public string GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }";
            customBaseTypeDescriptor.Members.Add(methodGetComponentName);

            // TypeConverter GetConverter()  
            CodeSnippetTypeMember methodGetConverter = new CodeSnippetTypeMember();
            methodGetConverter.Text = "public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }";
            customBaseTypeDescriptor.Members.Add(methodGetConverter);

            // EventDescriptor GetDefaultEvent()  
            CodeSnippetTypeMember methodGetDefaultEvent = new CodeSnippetTypeMember();
            methodGetDefaultEvent.Text = "public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }";
            customBaseTypeDescriptor.Members.Add(methodGetDefaultEvent);

            // PropertyDescriptor GetDefaultProperty()  
            CodeSnippetTypeMember methodGetDefaultProperty = new CodeSnippetTypeMember();
            methodGetDefaultProperty.Text = "public PropertyDescriptor GetDefaultProperty(){ return TypeDescriptor.GetDefaultProperty(this, true); }";
            customBaseTypeDescriptor.Members.Add(methodGetDefaultProperty);

            // Object GetEditor(Type editorBaseType)  
            CodeSnippetTypeMember methodGetEditor = new CodeSnippetTypeMember();
            methodGetEditor.Text = "public object GetEditor(System.Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }";
            customBaseTypeDescriptor.Members.Add(methodGetEditor);

            // EventDescriptorCollection GetEvents(Attribute[] attributes)  
            CodeSnippetTypeMember methodGetAttributesevents1 = new CodeSnippetTypeMember();
            methodGetAttributesevents1.Text = "public EventDescriptorCollection GetEvents(System.Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }";
            customBaseTypeDescriptor.Members.Add(methodGetAttributesevents1);

            // EventDescriptorCollection GetEvents()  
            CodeSnippetTypeMember methodGetEvents = new CodeSnippetTypeMember();
            methodGetEvents.Text = "public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(this, true); }";
            customBaseTypeDescriptor.Members.Add(methodGetEvents);

            // Object GetPropertyOwner(PropertyDescriptor pd)   
            CodeSnippetTypeMember methodGetPropertyOwner = new CodeSnippetTypeMember();
            // The owner of every descriptor this class returns is the instance itself.
            methodGetPropertyOwner.Text = "public object GetPropertyOwner(PropertyDescriptor pd) { return this; }";
            customBaseTypeDescriptor.Members.Add(methodGetPropertyOwner);

            CodeSnippetTypeMember resMan = new CodeSnippetTypeMember();
            // Always returns null; the Browsable(false) attribute added below keeps the member out
            // of the property grid.
            resMan.Text = "public System.Resources.ResourceManager ResourceManager { get { return null; } }";
            customBaseTypeDescriptor.Members.Add(resMan);

            CodeAttributeDeclaration browsableAttr = new CodeAttributeDeclaration("System.ComponentModel.Browsable");
            browsableAttr.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression(false)));
            resMan.CustomAttributes.Add(browsableAttr);

            // GetProperties() lists one descriptor per item of the collection property instead of
            // the class's own properties, so the grid shows the items as rows under the node.
            CodeMemberMethod methodGetProperties1 = new CodeMemberMethod();
            methodGetProperties1.Name = "GetProperties";
            methodGetProperties1.Attributes = methodGetProperties1.Attributes & ~MemberAttributes.AccessMask | MemberAttributes.Public;
            methodGetProperties1.ReturnType = new CodeTypeReference(typeof(PropertyDescriptorCollection));
            methodGetProperties1.Statements.Clear();

            methodGetProperties1.Statements.Add(new CodeSnippetStatement("PropertyDescriptorCollection propertyDescriptors = new PropertyDescriptorCollection(null);"));
            // The condition also covers a null collection, which gives zero rows. "this as T"
            // reaches the derived class's property, and three items give descriptors for indexes
            // 0, 1 and 2.
            methodGetProperties1.Statements.Add(new CodeSnippetStatement("for (int i = 0; (this as " + type.Name + ")." + propertyName + " != null && i < (this as " + type.Name + ")." + propertyName + ".Count; i++)"));
            methodGetProperties1.Statements.Add(new CodeSnippetStatement("{"));
            // Each descriptor keeps the collection and its index, not the item, so it reads
            // whatever item sits at that index when the grid asks.
            methodGetProperties1.Statements.Add(new CodeSnippetStatement(customPropertyDescriptor.Name + " pd = new " + customPropertyDescriptor.Name + "((this as " + type.Name + ")." + propertyName + ", i);"));
            methodGetProperties1.Statements.Add(new CodeSnippetStatement("propertyDescriptors.Add(pd);"));
            methodGetProperties1.Statements.Add(new CodeSnippetStatement("}"));
            methodGetProperties1.Statements.Add(new CodeMethodReturnStatement(new CodeSnippetExpression("propertyDescriptors")));
            customBaseTypeDescriptor.Members.Add(methodGetProperties1);


            // The attribute-filtered overload has the same body and ignores its attributes
            // argument, so grid filters such as Browsable never remove item rows.
            CodeMemberMethod methodGetProperties2 = new CodeMemberMethod();
            methodGetProperties2.Name = "GetProperties";
            methodGetProperties2.Attributes = methodGetProperties2.Attributes & ~MemberAttributes.AccessMask | MemberAttributes.Public;
            methodGetProperties2.ReturnType = new CodeTypeReference(typeof(PropertyDescriptorCollection));
            methodGetProperties2.Parameters.Add(new CodeParameterDeclarationExpression(typeof(Attribute[]), "attributes"));
            methodGetProperties2.Statements.Clear();

            methodGetProperties2.Statements.Add(new CodeSnippetStatement("PropertyDescriptorCollection propertyDescriptors = new PropertyDescriptorCollection(null);"));
            methodGetProperties2.Statements.Add(new CodeSnippetStatement("for (int i = 0; (this as " + type.Name + ")." + propertyName + " != null && i < (this as " + type.Name + ")." + propertyName + ".Count; i++)"));
            methodGetProperties2.Statements.Add(new CodeSnippetStatement("{"));
            methodGetProperties2.Statements.Add(new CodeSnippetStatement(customPropertyDescriptor.Name + " pd = new " + customPropertyDescriptor.Name + "((this as " + type.Name + ")." + propertyName + ", i);"));
            methodGetProperties2.Statements.Add(new CodeSnippetStatement("propertyDescriptors.Add(pd);"));
            methodGetProperties2.Statements.Add(new CodeSnippetStatement("}"));
            methodGetProperties2.Statements.Add(new CodeMethodReturnStatement(new CodeSnippetExpression("propertyDescriptors")));
            customBaseTypeDescriptor.Members.Add(methodGetProperties2);

            return customBaseTypeDescriptor;
        }

       /// <summary>
        /// Checks for collections inside the type
        /// </summary>
        /// <param name="type">Type</param>
        /// <param name="propertyNames">List of property names</param>
        /// <returns>Returns an integer result</returns>
        private static int _CheckForCollections(CodeTypeDeclaration type, List<string> propertyNames)
        {
            // Counts properties whose type is a recorded custom type whose name ends in
            // "collection" in any case, which the "<Element>Collection" classes from
            // _ConvertArraysToCollections satisfy.
            int result = 0;
            foreach (CodeTypeMember member in type.Members)
            {
                if (member is CodeMemberProperty)
                {
                    CodeMemberProperty property = member as CodeMemberProperty;
                    if (_customTypeList.Contains(property.Type.BaseType) && property.Type.BaseType.EndsWith("collection", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The first match sets 1 and every further one 2; all matching names are
                        // appended either way. Example: Pumps of PumpCollection and Valves of
                        // ValveCollection give 2 and [Pumps, Valves].
                        if(result == 0)
                        {
                            result = 1;
                            propertyNames.Add(property.Name);
                        }
                        else
                        {
                            if (result != 2)
                                result = 2;
                            propertyNames.Add(property.Name);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Creates a custom type converter to check for the collection
        /// </summary>
        /// <param name="type">Type</param>
        /// <param name="propertyNames">List of properties</param>
        /// <returns>Returns a CodeTypeDeclaration</returns>
        private static CodeTypeDeclaration _CreateCustomTypeConverter(CodeTypeDeclaration type, List<string> propertyNames, Type resourceManagerType)
        {
            // Builds "<Name>TypeConverter" from ExpandableObjectConverter, so the node still
            // expands while its collapsed text shows the item count of the first collection
            // property.
            CodeTypeDeclaration customTypeConverter = new CodeTypeDeclaration(type.Name + "TypeConverter");
            customTypeConverter.Attributes = customTypeConverter.Attributes & ~MemberAttributes.AccessMask | MemberAttributes.Public;
            customTypeConverter.BaseTypes.Add(new CodeTypeReference(typeof(ExpandableObjectConverter)));

            CodeMemberMethod method = new CodeMemberMethod();
            method.Name = "ConvertTo";
            method.Attributes = method.Attributes & ~MemberAttributes.AccessMask | MemberAttributes.Public;
            // Override in the scope bits makes the generated method "public override", replacing
            // ExpandableObjectConverter's ConvertTo.
            method.Attributes = method.Attributes & ~MemberAttributes.ScopeMask | MemberAttributes.Override;
            method.ReturnType = new CodeTypeReference(typeof(object));
            method.Parameters.Add(new CodeParameterDeclarationExpression(typeof(ITypeDescriptorContext), "context"));
            method.Parameters.Add(new CodeParameterDeclarationExpression(typeof(CultureInfo), "culture"));
            method.Parameters.Add(new CodeParameterDeclarationExpression(typeof(object), "value"));
            method.Parameters.Add(new CodeParameterDeclarationExpression(typeof(Type), "destType"));

            CodeStatementCollection statements = new CodeStatementCollection();
            // Only conversion of an instance of this class to string is intercepted; every other
            // conversion falls through to the base call at the end.
            statements.Add(new CodeSnippetStatement("\t\tif( destType == typeof(string) && value is " + type.Name + " )"));
            statements.Add(new CodeSnippetStatement("\t\t{"));
            statements.Add(new CodeSnippetStatement("\t\t\t" + type.Name + " obj = (" + type.Name + ")value;"));
            // The resource text for the class name is looked up once, at generation time, and
            // written into the generated source as a literal, so later resource or culture changes
            // don't alter it.
            string resourceText = PropertyNameAttribute.LookupResource(resourceManagerType, type.Name);
            // The text is the count, a space and the resource text: 3 items and resource text
            // "items" show as "3 items". A null collection counts as 0.
            statements.Add(new CodeMethodReturnStatement(new CodeSnippetExpression("(obj." + propertyNames[0] + " == null ? 0 : obj." + propertyNames[0] + ".Count).ToString() + \" " + resourceText + "\"")));
            statements.Add(new CodeSnippetStatement("\t\t}"));
            // Reached for any other destination type or value, keeping standard
            // ExpandableObjectConverter behaviour.
            statements.Add(new CodeMethodReturnStatement(new CodeSnippetExpression("base.ConvertTo(context,culture,value,destType)")));
            method.Statements.AddRange(statements);

            customTypeConverter.Members.Add(method);
            return customTypeConverter;
        }

        /// <summary>
        /// Creates custom PropertyDescriptor for the collection items
        /// </summary>
        /// <param name="type">Type</param>
        /// <param name="propertyNames">Collection properties</param>
        /// <returns>Returns a CodeTypeDeclaration</returns>
        private static CodeTypeDeclaration _CreateCustomPropertyDescriptor(CodeTypeDeclaration type, List<string> propertyNames, Type resourceManagerType)
        {
            // Builds a PropertyDescriptor subclass that stands for one item of the class's first
            // collection property, as created by the TypeDescriptor's GetProperties.
            string collectionName = string.Empty;
            string collectionItemName = string.Empty;
            IEnumerable<CodeMemberProperty> Properties = type.Members.OfType<CodeMemberProperty>();
            foreach (CodeMemberProperty currentProperty in Properties)
            {
                // Finds the first collection property's declaration to learn its collection type
                // name.
                if (currentProperty.Name.Equals(propertyNames[0]))
                {
                    collectionName = currentProperty.Type.BaseType;
                    // Collection names come from _ConvertArraysToCollections as element name plus
                    // "Collection", so cutting the last ten characters recovers the element type:
                    // "PumpCollection" gives "Pump".
                    collectionItemName = collectionName.Substring(0, collectionName.Length - 10);
                    break;
                }
            }
             
            // If no property matched, both names stay empty and the method returns null.
            if(!collectionName.Equals(string.Empty) && !collectionItemName.Equals(string.Empty))
            {
                // Named "<Collection>PropertyDescriptor"; GenerateObject leaves names containing
                // PropertyDescriptor out of the serializer's types.
                string customPropDescriptorName = (collectionName + "PropertyDescriptor");
                CodeTypeDeclaration customPropertyDescriptor = new CodeTypeDeclaration(customPropDescriptorName);
                customPropertyDescriptor.Attributes = customPropertyDescriptor.Attributes & ~MemberAttributes.AccessMask | MemberAttributes.Public;
                customPropertyDescriptor.BaseTypes.Add(new CodeTypeReference(typeof(PropertyDescriptor)));

                // _collection and _index identify the item; the descriptor holds no reference to
                // the item itself.
                CodeMemberField instField = new CodeMemberField(collectionName, "_collection");
                instField.Attributes = instField.Attributes & ~MemberAttributes.AccessMask | MemberAttributes.Private;
                customPropertyDescriptor.Members.Add(instField);

                CodeMemberField indexField = new CodeMemberField(typeof(Int32), "_index");
                indexField.Attributes = indexField.Attributes & ~MemberAttributes.AccessMask | MemberAttributes.Private;
                customPropertyDescriptor.Members.Add(indexField);

                CodeConstructor consNdx = new CodeConstructor();
                consNdx.Name = customPropDescriptorName;
                consNdx.Attributes = consNdx.Attributes & ~MemberAttributes.AccessMask | MemberAttributes.Public;
                consNdx.Parameters.Add(new CodeParameterDeclarationExpression(collectionName, "collection"));
                consNdx.Parameters.Add(new CodeParameterDeclarationExpression(typeof(Int32), "index"));
                // The base PropertyDescriptor gets the name "#" plus the index and no attributes;
                // the Name override below returns the bare index instead.
                consNdx.BaseConstructorArgs.Add(new CodeSnippetExpression("\"#\" + index.ToString()"));
                consNdx.BaseConstructorArgs.Add(new CodeSnippetExpression("null"));
                consNdx.Statements.Add(new CodeSnippetStatement("this._collection = collection;"));
                consNdx.Statements.Add(new CodeSnippetStatement("this._index = index;"));
                customPropertyDescriptor.Members.Add(consNdx);

                // This parameterless constructor lets Activator.CreateInstance in _GenerateClasses
                // instantiate the type like every other exported type; such an instance has no
                // collection.
                CodeConstructor cons = new CodeConstructor();
                cons.Name = customPropDescriptorName;
                cons.Attributes = cons.Attributes & ~MemberAttributes.AccessMask | MemberAttributes.Public;
                cons.BaseConstructorArgs.Add(new CodeSnippetExpression("\"0\""));
                cons.BaseConstructorArgs.Add(new CodeSnippetExpression("null"));
                customPropertyDescriptor.Members.Add(cons);

                // public override Type ComponentType
                var propCompType = new CodeMemberProperty();
                propCompType.Name = "ComponentType";
                propCompType.Attributes = propCompType.Attributes & ~MemberAttributes.AccessMask | MemberAttributes.Public;
                propCompType.Attributes = propCompType.Attributes & ~MemberAttributes.ScopeMask | MemberAttributes.Override;
                propCompType.Type = new CodeTypeReference(typeof(Type));
                propCompType.HasGet = true;
                propCompType.HasSet = false;
                // ComponentType is the collection's runtime type, since the collection owns the
                // items these descriptors stand for.
                propCompType.GetStatements.Add(new CodeSnippetStatement("return this._collection.GetType();"));
                customPropertyDescriptor.Members.Add(propCompType);

                // public override string DisplayName
                var propDispName = new CodeMemberProperty();
                propDispName.Name = "DisplayName";
                propDispName.Attributes = propDispName.Attributes & ~MemberAttributes.AccessMask | MemberAttributes.Public;
                propDispName.Attributes = propDispName.Attributes & ~MemberAttributes.ScopeMask | MemberAttributes.Override;
                propDispName.Type = new CodeTypeReference(typeof(string));
                propDispName.HasGet = true;
                propDispName.HasSet = false;
                // The item type is the collection name minus "Collection", so the indexer result
                // is assigned without a cast.
                propDispName.GetStatements.Add(new CodeSnippetStatement(collectionItemName + " item = this._collection[_index];"));
                // Display text is the index, a dash and the item's ToString: index 2 with an item
                // printing "5.0" shows "2 - 5.0".
                propDispName.GetStatements.Add(new CodeSnippetStatement("return string.Format(\"{0} - {1}\", _index, item.ToString());"));
                customPropertyDescriptor.Members.Add(propDispName);

                // public override string Name
                var propName = new CodeMemberProperty();
                propName.Name = "Name";
                propName.Attributes = propName.Attributes & ~MemberAttributes.AccessMask | MemberAttributes.Public;
                propName.Attributes = propName.Attributes & ~MemberAttributes.ScopeMask | MemberAttributes.Override;
                propName.Type = new CodeTypeReference(typeof(string));
                propName.HasGet = true;
                propName.HasSet = false;
                // Name is the bare index, such as "2".
                propName.GetStatements.Add(new CodeSnippetStatement("return _index.ToString();"));
                customPropertyDescriptor.Members.Add(propName);

                // public override bool IsReadOnly
                var propIsReadOnly = new CodeMemberProperty();
                propIsReadOnly.Name = "IsReadOnly";
                propIsReadOnly.Attributes = propIsReadOnly.Attributes & ~MemberAttributes.AccessMask | MemberAttributes.Public;
                propIsReadOnly.Attributes = propIsReadOnly.Attributes & ~MemberAttributes.ScopeMask | MemberAttributes.Override;
                propIsReadOnly.Type = new CodeTypeReference(typeof(bool));
                propIsReadOnly.HasGet = true;
                propIsReadOnly.HasSet = false;
                // Items are always reported as writable through this descriptor.
                propIsReadOnly.GetStatements.Add(new CodeSnippetStatement("return false;"));
                customPropertyDescriptor.Members.Add(propIsReadOnly);

                // public override Type PropertyType
                var propPropType = new CodeMemberProperty();
                propPropType.Name = "PropertyType";
                propPropType.Attributes = propPropType.Attributes & ~MemberAttributes.AccessMask | MemberAttributes.Public;
                propPropType.Attributes = propPropType.Attributes & ~MemberAttributes.ScopeMask | MemberAttributes.Override;
                propPropType.Type = new CodeTypeReference(typeof(Type));
                propPropType.HasGet = true;
                propPropType.HasSet = false;
                // PropertyType is the item's runtime type, so the grid picks editors and
                // converters for the actual item class.
                propPropType.GetStatements.Add(new CodeSnippetStatement("return this._collection[_index].GetType();"));
                customPropertyDescriptor.Members.Add(propPropType);


                // public override bool CanResetValue
                CodeMemberMethod methodCanReset = new CodeMemberMethod();
                methodCanReset.Name = "CanResetValue";
                methodCanReset.Attributes = methodCanReset.Attributes & ~MemberAttributes.AccessMask | MemberAttributes.Public;
                methodCanReset.Attributes = methodCanReset.Attributes & ~MemberAttributes.ScopeMask | MemberAttributes.Override;
                methodCanReset.ReturnType = new CodeTypeReference(typeof(bool));
                methodCanReset.Parameters.Add(new CodeParameterDeclarationExpression(typeof(object), "component"));
                methodCanReset.Statements.Add(new CodeSnippetStatement("return true;"));
                customPropertyDescriptor.Members.Add(methodCanReset);

                // public override object GetValue(object component)
                CodeMemberMethod methodGetValue = new CodeMemberMethod();
                methodGetValue.Name = "GetValue";
                methodGetValue.Attributes = methodGetValue.Attributes & ~MemberAttributes.AccessMask | MemberAttributes.Public;
                methodGetValue.Attributes = methodGetValue.Attributes & ~MemberAttributes.ScopeMask | MemberAttributes.Override;
                methodGetValue.ReturnType = new CodeTypeReference(typeof(object));
                methodGetValue.Parameters.Add(new CodeParameterDeclarationExpression(typeof(object), "component"));
                // The component argument is ignored; the value always comes from the stored
                // collection and index.
                methodGetValue.Statements.Add(new CodeMethodReturnStatement(new CodeSnippetExpression("this._collection[_index]")));
                customPropertyDescriptor.Members.Add(methodGetValue);

                // public override void SetValue(object component, object value)
                CodeMemberMethod methodSetValue = new CodeMemberMethod();
                // Assigning a whole item through this descriptor changes nothing.
                methodSetValue.Name = "SetValue";
                methodSetValue.Attributes = methodSetValue.Attributes & ~MemberAttributes.AccessMask | MemberAttributes.Public;
                methodSetValue.Attributes = methodSetValue.Attributes & ~MemberAttributes.ScopeMask | MemberAttributes.Override;
                methodSetValue.ReturnType = new CodeTypeReference(typeof(void));
                methodSetValue.Parameters.Add(new CodeParameterDeclarationExpression(typeof(object), "component"));
                methodSetValue.Parameters.Add(new CodeParameterDeclarationExpression(typeof(object), "value"));
                // Just leave it empty
                customPropertyDescriptor.Members.Add(methodSetValue);

                // public override void ResetValue(object component)
                CodeMemberMethod methodResetValue = new CodeMemberMethod();
                methodResetValue.Name = "ResetValue";
                methodResetValue.Attributes = methodResetValue.Attributes & ~MemberAttributes.AccessMask | MemberAttributes.Public;
                methodResetValue.Attributes = methodResetValue.Attributes & ~MemberAttributes.ScopeMask | MemberAttributes.Override;
                methodResetValue.ReturnType = new CodeTypeReference(typeof(void));
                methodResetValue.Parameters.Add(new CodeParameterDeclarationExpression(typeof(object), "component"));
                // Just leave it empty
                customPropertyDescriptor.Members.Add(methodResetValue);

                // public override bool ShouldSerializeValue(object component)
                CodeMemberMethod methodShouldSerializeValue = new CodeMemberMethod();
                methodShouldSerializeValue.Name = "ShouldSerializeValue";
                methodShouldSerializeValue.Attributes = methodShouldSerializeValue.Attributes & ~MemberAttributes.AccessMask | MemberAttributes.Public;
                methodShouldSerializeValue.Attributes = methodShouldSerializeValue.Attributes & ~MemberAttributes.ScopeMask | MemberAttributes.Override;
                methodShouldSerializeValue.ReturnType = new CodeTypeReference(typeof(bool));
                methodShouldSerializeValue.Parameters.Add(new CodeParameterDeclarationExpression(typeof(object), "component"));
                // ShouldSerializeValue is false, so the grid never shows item values in bold as
                // changed from their defaults.
                methodShouldSerializeValue.Statements.Add(new CodeSnippetStatement("return false;"));
                customPropertyDescriptor.Members.Add(methodShouldSerializeValue);

                return customPropertyDescriptor;
            }
            // Null only when propertyNames[0] matched no property of the class.
            return null;
        }

        /// <summary>
        /// Creates a custom PropertyDescriptor for a collection property
        /// </summary>
        /// <param name="property">The collection property</param>
        /// <param name="typesToBeAdded">Types already created</param>
        /// <returns>Returns a CodeTypeDeclaration</returns>
        private static CodeTypeDeclaration _CreateCustomCollectionPropertyDescriptor(CodeMemberProperty property, List<CodeTypeDeclaration> typesToBeAdded)
        {
            // Check if the descriptor exists.
            CodeTypeDeclaration collectionDescriptor = typesToBeAdded.Find(item => item.Name == property.Name + "Descriptor");
            if (collectionDescriptor == null)
            {
                collectionDescriptor = new CodeTypeDeclaration(property.Name + "Descriptor");
                collectionDescriptor.BaseTypes.Add(new CodeTypeReference(typeof(PropertyDescriptor)));

                CodeMemberMethod shouldSerializeValueMethod = new CodeMemberMethod();
                shouldSerializeValueMethod.Attributes = MemberAttributes.Override | MemberAttributes.Public;
                shouldSerializeValueMethod.Comments.Add(new CodeCommentStatement(new CodeComment("<inheritdoc />")));
                shouldSerializeValueMethod.Name = "ShouldSerializeValue";
                shouldSerializeValueMethod.ReturnType = new CodeTypeReference(typeof(bool));
                shouldSerializeValueMethod.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(object)), "component"));
                shouldSerializeValueMethod.Statements.Add(new CodeMethodReturnStatement(new CodeSnippetExpression("return true;")));
                collectionDescriptor.Members.Add(shouldSerializeValueMethod);
                return collectionDescriptor;
            }
            else
                return null;
        }

        /// <summary>
        /// Add custom Attributes to the generated properties
        /// </summary>
        /// <param name="codeNamespace">The Code namespace</param>
        private static void _HandleAttributes(CodeNamespace codeNamespace, bool setReadOnly, Type resourceManagerType)
        {
            // Decorates each generated type's properties for the property grid. It runs before
            // arrays become collection classes, so those classes are not visited.
            foreach (CodeTypeDeclaration type in codeNamespace.Types)
            {
                //If true, setting the attribute for the base object for all the properties
                if (setReadOnly)
                {
                    // With setReadOnly, every type is marked ReadOnly(true) at class level, in
                    // addition to the per-property attributes added below.
                    CodeAttributeDeclaration readOnlyAttr = new CodeAttributeDeclaration("System.ComponentModel.ReadOnly");
                    readOnlyAttr.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression(true)));
                    type.CustomAttributes.Add(readOnlyAttr);
                }

                foreach (CodeTypeMember member in type.Members)
                {
                    if (member is CodeMemberField)
                    {
                    }
                    else if (member is CodeMemberProperty)
                    {
                        CodeMemberProperty currentProperty = member as CodeMemberProperty;

                        CodeAttributeDeclarationCollection attributes = currentProperty.CustomAttributes;
                        bool hasRefreshAttribute = false;
                        bool hasBrowsableAttribute = false;
                        bool hasNameAttribute = false;
                        bool hasReadOnlyAttribute = false;
                        bool hasXmlAttribute = false;
                        bool hasXmlIgnoreAttribute = false;
                        foreach (CodeAttributeDeclaration attribute in attributes)
                        {
                            // Existing attributes are detected by case-insensitive substring of
                            // their names, so a full name such as
                            // System.Xml.Serialization.XmlAttributeAttribute matches
                            // "xmlattributeattribute".
                            if (attribute.Name.ToLower().Contains("xmlattributeattribute"))
                                hasXmlAttribute = true;

                            if (attribute.Name.ToLower().Contains("xmlignoreattribute"))
                                hasXmlIgnoreAttribute = true;

                            if (attribute.Name.ToLower().Contains("readonlyattribute"))
                                hasReadOnlyAttribute = true;

                            // The checks are case-insensitive substring matches on the attribute
                            // name as emitted. "propertyname" also matches the full
                            // "LANNOLOR.Solutions.Generic.PropertyName".
                            if(attribute.Name.ToLower().Contains("propertyname"))
                                hasNameAttribute = true;
                            
                            if (attribute.Name.ToLower().Contains("browsable"))
                                hasBrowsableAttribute = true;

                            if (attribute.Name.ToLower().Contains("refreshproperty"))
                                hasRefreshAttribute = true;
                        }

                        // A missing PropertyName attribute gets a resource key built from type and
                        // property, looked up through the resource manager type passed as second
                        // argument. Class Pump with property Speed gets "DisplayName_Pump_Speed".
                        if (!hasNameAttribute)
                        {
                            CodeAttributeDeclaration propertyNameAttribute = new CodeAttributeDeclaration("LANNOLOR.Solutions.Generic.PropertyName");
                            propertyNameAttribute.Arguments.Add(new CodeAttributeArgument(new CodeSnippetExpression("\"DisplayName_" + type.Name + "_" + currentProperty.Name + "\"")));
                            propertyNameAttribute.Arguments.Add(new CodeAttributeArgument(new CodeSnippetExpression("typeof(" + resourceManagerType.FullName + ")")));
                            currentProperty.CustomAttributes.Add(propertyNameAttribute);
                            hasNameAttribute = true;
                        }

                        // Each property not already marked gets an explicit ReadOnly(false).
                        if (!hasReadOnlyAttribute)
                        {
                            CodeAttributeDeclaration readonlyAttribute = new CodeAttributeDeclaration("System.ComponentModel.ReadOnly");
                            readonlyAttribute.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression(false)));
                            currentProperty.CustomAttributes.Add(readonlyAttribute);
                            hasReadOnlyAttribute = true;
                        }

                        if (!hasRefreshAttribute)
                        {
                            hasRefreshAttribute = true;
                        }

                        // Properties carrying XmlIgnore are hidden from the grid with
                        // Browsable(false).
                        if (hasXmlIgnoreAttribute)
                        {
                            CodeAttributeDeclaration browsableAttr = new CodeAttributeDeclaration("System.ComponentModel.Browsable");
                            browsableAttr.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression(false)));
                            currentProperty.CustomAttributes.Add(browsableAttr);

                            hasBrowsableAttribute = true;
                        }

                        //disable some attributes from the serialization and deserialization fields
                        if (string.Compare(currentProperty.Name, "readonly", true) == 0)
                        {
                            // A property named readonly, in any case, that maps to an XML
                            // attribute is hidden unless it already has a Browsable attribute. The
                            // flag it holds is what SetPropertyValueByPath and AttachedProperty
                            // read.
                            if (hasXmlAttribute && !hasBrowsableAttribute)
                            {
                                CodeAttributeDeclaration browsableAttr = new CodeAttributeDeclaration("System.ComponentModel.Browsable");
                                browsableAttr.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression(false)));
                                currentProperty.CustomAttributes.Add(browsableAttr);
                                hasBrowsableAttribute = true;
                            }
                            if (!hasReadOnlyAttribute)
                            {
                                CodeAttributeDeclaration readonlyattr = new CodeAttributeDeclaration("System.ComponentModel.ReadOnly");
                                readonlyattr.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression(false)));
                                type.CustomAttributes.Add(readonlyattr);
                                hasReadOnlyAttribute = true;
                            }
                        }
                        else if (string.Compare(currentProperty.Name, "DisplayName", true) == 0)
                        {
                            // Properties named DisplayName or Value, in any case, are hidden
                            // unless a Browsable attribute is already present.
                            if (!hasBrowsableAttribute)
                            {
                                CodeAttributeDeclaration browsableAttr = new CodeAttributeDeclaration("System.ComponentModel.Browsable");
                                browsableAttr.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression(false)));
                                currentProperty.CustomAttributes.Add(browsableAttr);
                            }
                        }
                        else if (string.Compare(currentProperty.Name, "Value", true) == 0)
                        {
                            if (!hasBrowsableAttribute)
                            {
                                CodeAttributeDeclaration browsableAttr = new CodeAttributeDeclaration("System.ComponentModel.Browsable");
                                browsableAttr.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression(false)));
                                currentProperty.CustomAttributes.Add(browsableAttr);
                            }
                        }
                        else if(currentProperty.Type.BaseType == "Float")
                        {
                            // Properties typed Float, Integer, String or Boolean get
                            // BaseSchemaConverter. Because of the else-if chain, a property named
                            // readonly, DisplayName or Value never reaches these branches.
                            _AddBaseSchemaTypeConverterToProperties(currentProperty, type);
                        }
                        else if (currentProperty.Type.BaseType == "Integer")
                        {
                            _AddBaseSchemaTypeConverterToProperties(currentProperty, type);
                        }
                        else if (currentProperty.Type.BaseType == "String")
                        {
                            _AddBaseSchemaTypeConverterToProperties(currentProperty, type);
                        }
                        else if (currentProperty.Type.BaseType == "Boolean")
                        {
                            _AddBaseSchemaTypeConverterToProperties(currentProperty, type);
                        }
                        else if (currentProperty.Type.BaseType == "Tabular")
                        {
                            // Tabular properties are edited with TabularTypeEditor, registered as
                            // their UITypeEditor.
                            CodeAttributeDeclaration editorAttribute = new CodeAttributeDeclaration("System.ComponentModel.Editor");
                            editorAttribute.Arguments.Add(new CodeAttributeArgument(new CodeSnippetExpression("typeof(TabularTypeEditor)")));
                            editorAttribute.Arguments.Add(new CodeAttributeArgument(new CodeSnippetExpression("typeof(UITypeEditor)")));
                            currentProperty.CustomAttributes.Add(editorAttribute);
                        }
                    }
                }                
            }
        }

        /// <summary>
        /// Converts the arrays to ICollection/IList
        /// </summary>
        /// <param name="codeNamespace">Code namespace</param>
        private static void _ConvertArraysToCollections(CodeNamespace codeNamespace)
        {
            // Replaces array fields and properties of non-primitive element type with generated
            // List-based collection classes. types maps each collection name to one shared
            // declaration across all generated types.
            Dictionary<string, CodeTypeDeclaration> types = new Dictionary<string, CodeTypeDeclaration>();

            foreach (CodeTypeDeclaration declare in codeNamespace.Types)
            {
                // Enums have no fields or properties to convert.
                if (declare.IsEnum)
                {
                    continue;
                }

                List<CodeMemberField> fields = new List<CodeMemberField>();
                List<CodeMemberProperty> properties = new List<CodeMemberProperty>();

                foreach (var member in declare.Members)
                {
                    if (member is CodeMemberField)
                    {
                        fields.Add((CodeMemberField)member);
                    }

                    if (member is CodeMemberProperty)
                    {
                        properties.Add((CodeMemberProperty)member);
                    }
                }

                foreach (CodeMemberField field in fields)
                {
                    // Only array-typed fields have an ArrayElementType; other fields are left as
                    // they are.
                    CodeTypeReference element = field.Type.ArrayElementType;

                    if (element == null)
                    {
                        continue;
                    }

                    // Type.GetType finds only types it can resolve by name, such as
                    // "System.String"; schema types like Pump give null and count as
                    // non-primitive.
                    Type elementType = Type.GetType(element.BaseType);

                    // Arrays of primitives, such as string[] or int[], stay arrays.
                    if (elementType != null && _IsPrimitive(elementType))
                    {
                        continue;
                    }

                    CodeTypeDeclaration collectionClass = null;
                    string collectionClassName = (element.BaseType + "Collection");

                    // Fields with the same element type, in one class or several, share one
                    // collection class: a Pump[] field in two classes becomes PumpCollection in
                    // both.
                    if (types.ContainsKey(collectionClassName))
                    {
                        collectionClass = types[collectionClassName];
                    }
                    else
                    {
                        CodeTypeDeclarationCollection collectionDecls = _CollectionBuilder(collectionClassName, element.BaseType);
                        collectionClass = collectionDecls[0];
                        collectionClass.Name = collectionClassName;

                        types.Add(collectionClass.Name, collectionClass);
                    }

                    // Clearing ArrayElementType and the rank turns the reference into a plain type
                    // named by BaseType, so Pump[] becomes PumpCollection.
                    field.Type.ArrayElementType = null;
                    field.Type.ArrayRank = 0;
                    field.Type.BaseType = collectionClass.Name;
                }

                // Properties are retyped to match their backing fields and depend on a collection
                // having been created from a field.
                foreach (CodeMemberProperty property in properties)
                {
                    CodeTypeReference element = property.Type.ArrayElementType;

                    if (element == null)
                    {
                        continue;
                    }

                    Type elementType = Type.GetType(element.BaseType);

                    // Skips properties whose element type is a known non-primitive runtime type.
                    // Schema types, with a null elementType, go on; so do primitives, but they
                    // never have a collection and stop at the lookup below.
                    if (element == null || (elementType != null && !_IsPrimitive(elementType)))
                    {
                        continue;
                    }

                    string collectionClassName = (element.BaseType + "Collection");
                    // A property whose element type produced no collection from any field keeps
                    // its array type.
                    if (!types.ContainsKey(collectionClassName))
                    {
                        continue;
                    }

                    CodeTypeDeclaration collectionClass = types[collectionClassName];

                    property.Type.ArrayElementType = null;
                    property.Type.ArrayRank = 0;
                    property.Type.BaseType = collectionClass.Name;
                }
            }

            // Collections are added after the loop, because adding to codeNamespace.Types while
            // enumerating it would throw.
            foreach (CodeTypeDeclaration type in types.Values)
            {
                // adding new Collection elements in to the namespace
                codeNamespace.Types.Add(type);
            }
        }

        /// <summary>
        /// Create a collection
        /// </summary>
        /// <param name="className">Class name</param>
        /// <param name="classType">Class type</param>
        /// <returns>Returns a CodeTypeDeclaration</returns>
        private static CodeTypeDeclarationCollection _CollectionBuilder(string className, string classType)
        {
            // Builds an empty class named className that inherits
            // System.Collections.Generic.List<classType>, so all its behaviour comes from List<T>.
            CodeTypeDeclaration colllectionClass = new CodeTypeDeclaration();
            colllectionClass.Name = className;

            // System.Collections.Generic.List<staff>
            colllectionClass.BaseTypes.Add(
                new CodeTypeReference(
                    "System.Collections.Generic.List",
                    new CodeTypeReference[] { new CodeTypeReference(classType) }
                    )
                );

            // Returned as a one-element collection, of which the caller takes element 0.
            return new CodeTypeDeclarationCollection { colllectionClass };
        }

        private static bool _IsPrimitive(Type type)
        {
            // True for CLR primitive types such as int, double or bool, and for the names listed
            // below, such as System.String, System.Decimal or System.DateTime.
            return type.IsPrimitive || _IsPrimitive(type.FullName);
        }

        private static bool _IsPrimitive(string type)
        {
            // Names here count as simple values whose arrays are never turned into collection
            // classes.
            switch (type)
            {
                case "System.Char":
                case "System.Byte":
                case "System.Int16":
                case "System.Int32":
                case "System.Int64":
                case "System.UInt16":
                case "System.UInt32":
                case "System.UInt64":
                case "System.Boolean":
                case "System.Decimal":
                case "System.Single":
                case "System.Double":
                case "System.String":
                case "System.DateTime":
                case "System.TimeSpan":
                case "System.Xml.XmlElement":
                case "System.Xml.XmlAttribute":
                case "System.Object":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Add ToString methods where needed
        /// </summary>
        /// <param name="codeNamespace">Code namespace</param>
        private static void _AddToString(CodeNamespace codeNamespace, Type resourceManagerType)
        {
            // Gives each generated class one ToString override: the Value's text, an item count
            // for a class with one collection property, or fixed text. It runs before the
            // converter and descriptor classes are added.
            foreach (CodeTypeDeclaration codeTypeDeclaration in codeNamespace.Types)
            {
                // Non-class declarations, such as enums, are skipped.
                if (!codeTypeDeclaration.IsClass)
                    continue;
                IList<CodeTypeMember> properties = new List<CodeTypeMember>();

                foreach (var member in codeTypeDeclaration.Members)
                {
                    CodeTypeMember codeMember = (CodeTypeMember)member;

                    if (codeMember is CodeMemberProperty)
                    {
                        properties.Add(codeMember);
                    }
                }

                foreach (CodeTypeMember codeMember in properties)
                {
                    CodeMemberProperty myProperty = codeMember as CodeMemberProperty;

                    CodeMemberMethod method = new CodeMemberMethod();
                    method.Name = "ToString";
                    method.Attributes = method.Attributes & ~MemberAttributes.AccessMask | MemberAttributes.Public;
                    method.Attributes = method.Attributes & ~MemberAttributes.ScopeMask | MemberAttributes.Override;
                    method.ReturnType = new CodeTypeReference("System.String");

                    // A property named exactly Value makes ToString return Value.ToString(), so a
                    // Float holding 2.5 prints as that number.
                    if (myProperty.Name == "Value")
                    {
                        method.Statements.Add(new CodeMethodReturnStatement(new CodeArgumentReferenceExpression("Value.ToString()")));
                        codeTypeDeclaration.Members.Add(method);
                    }
                    else if (myProperty.Type.BaseType.Contains("Collection"))
                    {
                        // A property whose type name contains "Collection" gives the count plus
                        // DisplayName: 2 items and DisplayName "Pumps" give "2 Pumps". The char '
                        // ' concatenates as a space, and the class must reach a DisplayName
                        // member, its own or inherited.
                        method.Statements.Add(new CodeMethodReturnStatement(new CodeArgumentReferenceExpression("(" + myProperty.Name + " == null ? 0 : " + myProperty.Name + ".Count).ToString() + ' ' + DisplayName")));
                        codeTypeDeclaration.Members.Add(method);
                    }
                    else
                    {
                        continue;
                    }
                }

                // Counts the ToString methods now on the class to see whether exactly one
                // candidate exists.
                bool toStringSet = false;
                List<CodeTypeMember> methods = new List<CodeTypeMember>();

                foreach (var member in codeTypeDeclaration.Members)
                {
                    CodeTypeMember codeMember = (CodeTypeMember)member;

                    if (codeMember is CodeMemberMethod && codeMember.Name == "ToString")
                    {
                        toStringSet = true;
                        methods.Add(codeMember);
                    }
                }

                // More than one candidate, such as Value plus a collection or two collections,
                // would be duplicate methods that do not compile. All are removed and the
                // fixed-text default below is used.
                if (methods.Count > 1)
                {
                    foreach (CodeTypeMember method in methods)
                    {
                        codeTypeDeclaration.Members.Remove(method);
                    }

                    toStringSet = false;
                }

                // Exactly one candidate: keep it and move on.
                if (toStringSet)
                {
                    continue;
                }

                // Add methods ToString for those types (like collections or 
                //   simple types) which don't have such a method
                CodeMemberMethod method2 = new CodeMemberMethod();
                method2.Name = "ToString";
                method2.Attributes = method2.Attributes & ~MemberAttributes.AccessMask | MemberAttributes.Public;
                method2.Attributes = method2.Attributes & ~MemberAttributes.ScopeMask | MemberAttributes.Override;
                method2.ReturnType = new CodeTypeReference("System.String");

                // Types recorded in _customTypeList return their resource text, looked up by class
                // name, as a literal fixed at generation time.
                if (_customTypeList.Contains(codeTypeDeclaration.Name))
                {
                    string resourceText = PropertyNameAttribute.LookupResource(resourceManagerType, codeTypeDeclaration.Name);
                    method2.Statements.Add(new CodeMethodReturnStatement(new CodeArgumentReferenceExpression("\""+ resourceText  +"\"")));
                }
                else
                    method2.Statements.Add(new CodeMethodReturnStatement(new CodeArgumentReferenceExpression("this.GetType().Name")));
                codeTypeDeclaration.Members.Add(method2);
            }
        }

        /// <summary>
        /// Check if the property has Steps embedded into it
        /// </summary>
        /// <param name="codeTypeDeclaration">CodeTypeDeclaration</param>
        /// <returns>True if property is contained, else returns false</returns>
        private static bool _IsStepsPropertyContained(CodeTypeDeclaration codeTypeDeclaration)
        {
            //To check if Steps is present
            foreach (CodeTypeMember codeMember in codeTypeDeclaration.Members)
            {
                if (codeMember is CodeMemberProperty)
                {
                    var property = codeMember as CodeMemberProperty;
                    if (property.Name == "Steps")
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Check if the value inside the property lies within the MinValue - MaxValue
        /// </summary>
        /// <param name="classType">Class type</param>
        /// <param name="propertyInfo">Property info</param>
        /// <param name="e">PropertyValueChangedEventArgs param</param>
        private static void _CheckMinMaxValidations(Type classType, PropertyInfo propertyInfo, PropertyValueChangedEventArgs e)
        {
            // Applies the parameter class's limits to the edited instance: a step interval,
            // exclusive MinValue and MaxValue, and inclusive MinEqual and MaxEqual. Each check
            // runs on its own and shows its own dialog, so one edit can trigger several. Each
            // limit property is expected to come with its "...Specified" flag.
            PropertyInfo valueInfo = classType.GetProperty("Value");
            object limitValue;

            //to check for step interval
            PropertyInfo limitInfo = classType.GetProperty("StepInterval");
            PropertyInfo stepIntervalSpecifiedInfo = classType.GetProperty("StepIntervalSpecified");

            // A limit applies only when its Specified flag's text is "True"; with the flag false,
            // the limit is ignored even if it has a value.
            if (limitInfo != null && stepIntervalSpecifiedInfo.GetValue(e.ChangedItem.Value, null).ToString() == "True")
            {
                limitValue = limitInfo.GetValue(e.ChangedItem.Value, null);

                // The change since the old value must be a whole multiple of the interval, using
                // doubles parsed from the items' text with the current culture. Old 2, new 7,
                // interval 2.5 gives 5 % 2.5 = 0 and passes; new 6 gives 4 % 2.5 = 1.5 and is
                // rejected.
                if (!((double.Parse(e.ChangedItem.Value.ToString()) - double.Parse(e.OldValue.ToString())) % double.Parse(limitValue.ToString()) == 0))
                {
                    Message.ShowUserInputErrorDialog("Value should be multiple of the stepinterval " + limitValue, "Step Interval");
                    // The old value is written back through the edited property on the object two
                    // grid levels up.
                    propertyInfo.SetValue(e.ChangedItem.Parent.Parent.Value, e.OldValue, null);
                }
            }

            //for MinValue
            limitInfo = classType.GetProperty("MinValue");
            PropertyInfo minValueSpecifiedInfo = classType.GetProperty("MinValueSpecified");

            if (limitInfo != null && minValueSpecifiedInfo.GetValue(e.ChangedItem.Value, null).ToString() == "True")
            {
                limitValue = limitInfo.GetValue(e.ChangedItem.Value, null);
                // MinValue is exclusive: with MinValue 0, a Value of 0 is rejected as well as -1.
                if (Convert.ToDouble(valueInfo.GetValue(e.ChangedItem.Value, null)) <= Convert.ToDouble(limitValue))
                {
                    Message.ShowUserInputErrorDialog("Value cannot be smaller than " + limitValue, "MinValue");
                    propertyInfo.SetValue(e.ChangedItem.Parent.Parent.Value, e.OldValue, null);
                }
            }

            //for MaxValue
            limitInfo = classType.GetProperty("MaxValue");
            PropertyInfo maxValueSpecifiedInfo = classType.GetProperty("MaxValueSpecified");

            if (limitInfo != null && maxValueSpecifiedInfo.GetValue(e.ChangedItem.Value, null).ToString() == "True")
            {
                object maxValue = limitInfo.GetValue(e.ChangedItem.Value, null);
                // MaxValue is exclusive too: with MaxValue 100, a Value of 100 is rejected.
                if (Convert.ToDouble(valueInfo.GetValue(e.ChangedItem.Value, null)) >= Convert.ToDouble(maxValue))
                {
                    Message.ShowUserInputErrorDialog("Value cannot exceed " + maxValue, "MaxValue");
                    propertyInfo.SetValue(e.ChangedItem.Parent.Parent.Value, e.OldValue, null);
                }
            }

            //for MinEqual
            limitInfo = classType.GetProperty("MinEqual");
            PropertyInfo minEqualSpecifiedInfo = classType.GetProperty("MinEqualSpecified");

            if (limitInfo != null && minEqualSpecifiedInfo.GetValue(e.ChangedItem.Value, null).ToString() == "True")
            {
                limitValue = limitInfo.GetValue(e.ChangedItem.Value, null);
                // MinEqual is inclusive: with MinEqual 0, 0 passes and -0.5 is rejected.
                if (Convert.ToDouble(valueInfo.GetValue(e.ChangedItem.Value, null)) < Convert.ToDouble(limitValue))
                {
                    Message.ShowUserInputErrorDialog("Value can only be greater than equal to minequal " + limitValue, "MinEqual");
                    // MinEqual and MaxEqual revert through the Value property, the old value
                    // converted to that property's own type.
                    valueInfo.SetValue(e.ChangedItem.Value, Convert.ChangeType(e.OldValue.ToString(), valueInfo.PropertyType), null);
                }
            }

            //for MaxEqual
            limitInfo = classType.GetProperty("MaxEqual");
            PropertyInfo maxEqualSpecifiedInfo = classType.GetProperty("MaxEqualSpecified");

            if (limitInfo != null && maxEqualSpecifiedInfo.GetValue(e.ChangedItem.Value, null).ToString() == "True")
            {
                object maxValue = limitInfo.GetValue(e.ChangedItem.Value, null);
                // MaxEqual is inclusive: with MaxEqual 100, 100 passes and 100.5 is rejected. The
                // revert converts the old value's text to the Value property's type.
                if (Convert.ToDouble(valueInfo.GetValue(e.ChangedItem.Value, null)) > Convert.ToDouble(maxValue))
                {
                    Message.ShowUserInputErrorDialog("Value can only be less than equal to maxequal " + maxValue, "MaxEqual");
                    valueInfo.SetValue(e.ChangedItem.Value, Convert.ChangeType(e.OldValue.ToString(), valueInfo.PropertyType), null);
                }
            }
        }

        /// <summary>
        /// Checks if the schema contains the type
        /// </summary>
        /// <param name="schema">XML schema</param>
        /// <param name="type">CodeTypeDeclaration</param>
        /// <returns>True if schema contains type, else returns false</returns>
        private static bool _ContainsTypeName(XmlSchema schema, CodeTypeDeclaration type)
        {
            // A generated type is kept when the schema declares a top-level complex type or
            // element of the same name.
            foreach (XmlSchemaObject item in schema.Items)
            {
                XmlSchemaComplexType ct = item as XmlSchemaComplexType;
                if (ct != null)
                {
                    if (ct.Name == type.Name)
                    {
                        return true;
                    }
                }

                XmlSchemaElement le = item as XmlSchemaElement;
                if (le != null)
                {
                    if (le.Name == type.Name)
                    {
                        return true;
                    }
                }
            }
            
            // Otherwise it is kept when its XmlType attribute has a Namespace argument equal to
            // the schema's target namespace; that argument is cast to a primitive expression.
            foreach (CodeAttributeDeclaration member in type.CustomAttributes)
            {
                if (member.Name == "System.Xml.Serialization.XmlTypeAttribute")
                {
                    foreach (CodeAttributeArgument arg in member.Arguments)
                    {
                        if (arg.Name == "Namespace")
                        {
                            if (((CodePrimitiveExpression)arg.Value).Value.ToString() == schema.TargetNamespace)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            
            // Anything else is removed from the namespace by the caller.
            return false;
        }

        /// <summary>
        /// Deserialze the stream and create a modelobject
        /// </summary>
        /// <param name="serializer">XmlSerializer instance</param>
        /// <param name="stream">Stream with the XML</param>
        /// <param name="objectNamespace">Model object's namespace</param>
        /// <returns></returns>
        private static object _Deserialize(XmlSerializer serializer, Stream stream, string objectNamespace)
        {
            // Deserializes into the serializer's root type, then nulls out empty lists inside the
            // result.
            object o = serializer.Deserialize(stream);
            _CleanUpEmptyLists(o, objectNamespace);
            return o;
        }

        /// <summary>
        /// Sets the empty lists in the object to null
        /// </summary>
        /// <param name="o">The object</param>
        /// <param name="objectNamespace">namespace   of the model object</param>
        /// <returns>True if the object is an empty list</returns>
        private static bool _CleanUpEmptyLists(object o, string objectNamespace)
        {
            // Returns true when o is an empty list or an empty KeyValuePairCollection, telling the
            // caller to set the property holding it to null. The root itself is never replaced,
            // even if empty.
            if (o == null)
                return false;
            Type type = o.GetType();
            // IList is tested first, so a KeyValuePairCollection that is also an IList is handled
            // here.
            if (o is IList)
            {
                IList list = (IList)o;
                if (list.Count == 0)
                    return true;
                else
                {
                    // Items of a non-empty list are cleaned recursively, but an empty list inside
                    // a list stays in place.
                    foreach (object item in list)
                    {
                        _CleanUpEmptyLists(item, objectNamespace);
                    }
                    return false;
                }
            }
            else if (o is KeyValuePairCollection)
            {
                KeyValuePairCollection collection = (KeyValuePairCollection)o;
                if (collection.Count == 0)
                    return true;
                else
                    return false;
            }
            else if ((type.Namespace != objectNamespace && type.Namespace != "LANNOLOR.Solutions.Generic"))
            {
                // Objects outside the model namespace and LANNOLOR.Solutions.Generic, such as
                // strings and numbers, are not searched.
                return false;
            }
            else
            {
                // Every public property of a model or Generic object is visited, and an empty list
                // value is replaced by null. Pumps deserialized with no items becomes null, which
                // the generated ToString and converter count as 0.
                foreach (PropertyInfo property in type.GetProperties())
                {
                    object value = property.GetValue(o, null);

                    if (_CleanUpEmptyLists(value, objectNamespace))
                    {
                        property.SetValue(o, null, null);
                    }
                }
                return false;
            }

        }

        /// <summary>
        /// Gets the XmlSchema from the xsd string
        /// </summary>
        /// <param name="xsd">The schema string</param>
        /// <returns></returns>
        public static XmlSchema GetSchema(string xsd)
        {
            try
            {
                if (xsd != null && xsd != string.Empty)
                {
                    // Encoding.ASCII turns each non-ASCII character into '?', so only ASCII text
                    // reaches the schema parser.
                    byte[] bytes = Encoding.ASCII.GetBytes(xsd);
                    using (MemoryStream inputStream = new MemoryStream(bytes))
                    {
                        inputStream.Position = 0;
                        XmlReaderSettings readerSettings = new XmlReaderSettings();
                        // DTDs are ignored and no resolver is set for reading, so the reader
                        // fetches nothing external.
                        readerSettings.DtdProcessing = DtdProcessing.Ignore;
                        readerSettings.XmlResolver = null;
                        using (XmlReader reader = XmlReader.Create(inputStream, readerSettings))
                        {
                            // Passing _ValidationHandler, whose body is empty, routes schema
                            // errors and warnings to it, where they are dropped instead of thrown.
                            XmlSchema xmlSchema = XmlSchema.Read(reader, _ValidationHandler);
                            // Compile uses DSSCustomXMLUrlResolver, so every include or import the
                            // schema names resolves to the base schema text.
                            xmlSchema.Compile(_ValidationHandler, new DSSCustomXMLUrlResolver(Generic.BaseSchema));
                            return xmlSchema;
                        }
                    }
                }
            }
            catch { }
            // Null for null or empty input and for any exception, which the catch above discards.
            return null;
        }

        /// <summary>
        /// Validation handler for schema validations
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="args">schema validation argument</param>
        private static void _ValidationHandler(object sender, ValidationEventArgs args)
        {
        }

        /// <summary>
        /// Adds the base schema type converter to base schema collection types
        /// </summary>
        /// <param name="codeMemberProperty">Member property</param>
        /// <param name="type">type of the property</param>
        private static void _AddBaseSchemaTypeConverterToProperties(CodeMemberProperty codeMemberProperty, CodeTypeDeclaration type)
        {
            // The same four type names as the callers in _HandleAttributes; any other property
            // type gets nothing.
            if (codeMemberProperty.Type.BaseType == "Float" || codeMemberProperty.Type.BaseType == "Integer" || codeMemberProperty.Type.BaseType == "Boolean"
                || codeMemberProperty.Type.BaseType == "String")
            {
                CodeAttributeDeclaration convertAttr = new CodeAttributeDeclaration("System.ComponentModel.TypeConverter");
                // BaseSchemaConverter is referenced by its full name through typeof, so that name
                // must resolve in the referenced assemblies when the generated code compiles.
                convertAttr.Arguments.Add(new CodeAttributeArgument(new CodeTypeOfExpression("LANNOLOR.Solutions.Generic.PropertyConverter.BaseSchemaConverter")));
                codeMemberProperty.CustomAttributes.Add(convertAttr);
            }
        }

        #endregion

        #region Sub Classes

        /// <summary>
        /// Custom XmlResolver
        /// </summary>
        private class DSSCustomXMLUrlResolver : XmlUrlResolver
        {
            /// <summary>
            /// The schema text served for every external reference.
            /// </summary>
            private string _baseXsd = string.Empty;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="baseXsd">The base XSD</param>
            public DSSCustomXMLUrlResolver(string baseXsd)
            {
                _baseXsd = baseXsd;
            }

            /// <summary>
            /// GetEntity override
            /// </summary>
            /// <param name="absoluteUri">The absolute Uri</param>
            /// <param name="role">The role</param>
            /// <param name="ofObjectToReturn">The type of resulting entity</param>
            /// <returns></returns>
            public override object GetEntity(System.Uri absoluteUri, string role, Type ofObjectToReturn)
            {
                try
                {
                    // Ignores the URI, role and requested type: every request gets a fresh stream
                    // over the ASCII bytes of the base schema, positioned at its start.
                    byte[] byteArray = Encoding.ASCII.GetBytes(_baseXsd);
                   return new MemoryStream(byteArray) { Position = 0 };
                }
                catch
                {
                    // Any failure is turned into null.
                    return null;
                }
            }
        }

        /// <summary>
        /// Model object helper class, contains logic for getting the paths and parameter objects.
        /// </summary>
        private class ModelObjectHelper
        {
            #region Private members

            /// <summary>
            /// Builds a path-to-parameter map through XsdToClass.GetPath. The map is built on the
            /// first GetPathsAndParameters call and returned unchanged afterwards.
            /// </summary>
            string _modelObjectNameSpace = string.Empty;
            object _modelObject = null;
            IDictionary<string, object> _pathsAndParameters = null;

            #endregion

            #region Constructors

            public ModelObjectHelper(string nameSpace, object modelObject)
            {
                _modelObjectNameSpace = nameSpace;
                _modelObject = modelObject;
            }

            #endregion

            #region Public methods

            public IDictionary<string, object> GetPathsAndParameters()
            {
                // Later calls on the same helper return the cached map even if the model has
                // changed since.
                if (_pathsAndParameters == null)
                {
                    _pathsAndParameters = new Dictionary<string, object>();
                    _GetParameterObjects(_modelObject);
                }

                return _pathsAndParameters;
            }

            #endregion

            #region Private methods

            void _GetParameterObjects(object obj)
            {
                if (obj != null)
                {
                    PropertyInfo[] propertyInfos = obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
                    foreach (PropertyInfo propertyInfo in propertyInfos)
                    {
                        // Only properties whose declared type has BaseTypeDescriptor as its direct
                        // base are considered. Classes based on a generated TypeDescriptor and
                        // properties typed as collection classes are not reached from here.
                        if (propertyInfo.PropertyType.BaseType == typeof(BaseTypeDescriptor))
                        {
                            object propValue = propertyInfo.GetValue(obj, null);
                            if (propValue != null)
                            {
                                // Values of a model-namespace type are containers searched
                                // further; any other value is a leaf parameter added with its
                                // path.
                                if (propValue.GetType().Namespace == _modelObjectNameSpace)
                                {
                                    _AddComplexParameter(propValue);
                                }
                                else
                                {
                                    // GetPath searches from the root for each leaf, so keys have a
                                    // leading dot, such as ".Settings.Level". Dictionary.Add
                                    // throws ArgumentException if two leaves produce the same
                                    // path.
                                    _pathsAndParameters.Add(XsdToClass.GetPath(propValue, _modelObject, null), propValue);
                                }
                            }
                        }
                    }
                }
            }

            void _AddComplexParameter(object obj)
            {
                // Lists are opened item by item, skipping null items; any other object goes back
                // to _GetParameterObjects.
                if (typeof(IList).IsAssignableFrom(obj.GetType()))
                {
                    IList propValues = obj as IList;
                    for (int i = 0; i < propValues.Count; i++)
                    {
                        if (propValues[i] != null)
                        {
                            _AddComplexParameter(propValues[i]);
                        }
                    }
                }
                else
                {
                    _GetParameterObjects(obj);
                }
            }

            #endregion
        }
        /// <summary>
        /// Wrapper for a ModelObject property.
        /// </summary>
        public class AttachedProperty
        {
            /// <summary>
            /// Wraps one parameter of a model: the owning object, the property it sits in, the
            /// parameter object read at construction, and an optional resource manager for display
            /// names.
            /// </summary>
            private object _parent;
            private System.Reflection.PropertyInfo _property;
            private BaseTypeDescriptor _typeDescriptorObj;
            private System.Resources.ResourceManager _resourceManager;

            /// <summary>
            /// Initializes a new instance of the <see cref="AttachedProperty"/> class.
            /// </summary>
            /// <param name="parent">The parent object.</param>
            /// <param name="property">The property info.</param>
            /// <param name="resourceManager">The resource manager.</param>
            public AttachedProperty(object parent, System.Reflection.PropertyInfo property, System.Resources.ResourceManager resourceManager)
            {
                _parent = parent;
                _property = property;
                // The parameter is read once, here, so later replacing the property's value on the
                // parent is not seen. A value that is not a BaseTypeDescriptor makes the cast
                // throw InvalidCastException; a null is kept and makes the accessors throw
                // InvalidOperationException.
                _typeDescriptorObj = (BaseTypeDescriptor)_property.GetValue(_parent, null);
                _resourceManager = resourceManager;
            }

            /// <summary>
            /// Gets the BaseTypeDescriptor in the ModelObject.
            /// </summary>
            /// <value>The BaseTypeDescriptor.</value>
            public BaseTypeDescriptor BaseTypeDescriptor
            {
                get { return _typeDescriptorObj; }
            }

            /// <summary>
            /// Gets a value indicating whether the object is marked as read only.
            /// </summary>
            /// <value><c>true</c> if read only; otherwise, <c>false</c>.</value>
            public bool ReadOnly
            {
                // Reads the parameter's own ReadOnly property by reflection and unboxes it to
                // bool.
                get { if (_typeDescriptorObj == null) throw new InvalidOperationException("BaseTypeDescriptor can't be null"); return (bool)_GetPropertyValue("ReadOnly"); }
            }

            /// <summary>
            /// Gets the display name of the object.
            /// </summary>
            /// <value>The display name.</value>
            public string DisplayName
            {
                get 
                {
                    if (_typeDescriptorObj == null) throw new InvalidOperationException("BaseTypeDescriptor can't be null");
                    bool success;
                    // success reports whether the parameter has a DisplayName property at all,
                    // which is distinct from that property holding null.
                    string dispName = (string)_TryGetPropertyValue("DisplayName", out success);
                    if (success)
                    {
                        if (_resourceManager != null)
                        {
                            // DisplayName holds a resource key, translated when a resource manager
                            // is present; ResourceManager.GetString returns null for a key it
                            // lacks. Without a manager, the key itself is returned.
                            dispName = _resourceManager.GetString(dispName);
                        }
                    }
                    else
                    {
                        // A parameter in property Speed with no DisplayName member shows as
                        // "Speed".
                        dispName = _property.Name;
                    }
                    return dispName;
                }
            }

            /// <summary>
            /// Reads the parameter's Value by reflection, unconverted.
            /// </summary>
            public object Value
            {
                get { if (_typeDescriptorObj == null) throw new InvalidOperationException("BaseTypeDescriptor can't be null"); return _GetPropertyValue("Value"); }
            }

            public void SetValue(object value)
            {
                // Without conversion, the value must already match the Value property's type, or
                // PropertyInfo.SetValue throws ArgumentException.
                SetValue(value, false);
            }

            public void SetValue(object value, bool convert)
            {
                if (_typeDescriptorObj == null) throw new InvalidOperationException("BaseTypeDescriptor can't be null");
                // The ReadOnly flag is checked before null, so a read-only parameter reports the
                // read-only error even for a null value.
                if (ReadOnly) throw new InvalidOperationException("Can't assign readonly property");
                if (value == null) throw new ArgumentNullException("Value can't be null");
                
                System.Type type = _typeDescriptorObj.GetType();
                System.Reflection.PropertyInfo propInfo = type.GetProperty("Value");
                if (convert)
                {
                    // Convert.ChangeType uses the current culture: "3" becomes 3 for an int Value,
                    // and "2.5" becomes 2.5 for a float Value where '.' is the decimal separator.
                    value = Convert.ChangeType(value, propInfo.PropertyType);
                }
                propInfo.SetValue(_typeDescriptorObj, value, null);
            }

            private object _GetPropertyValue(string propName)
            {
                // Expects the property to exist on the parameter's runtime type;
                // _TryGetPropertyValue is the variant that tolerates its absence.
                System.Type type = _typeDescriptorObj.GetType();
                System.Reflection.PropertyInfo propInfo = type.GetProperty(propName);
                return propInfo.GetValue(_typeDescriptorObj, null);
            }

            private object _TryGetPropertyValue(string propName, out bool success)
            {
                System.Type type = _typeDescriptorObj.GetType();
                System.Reflection.PropertyInfo propInfo = type.GetProperty(propName);
                // A missing property reports success false with a null result instead of throwing.
                if (propInfo != null)
                {
                    success = true;
                    return propInfo.GetValue(_typeDescriptorObj, null);
                }
                else
                {
                    success = false;
                    return null;
                }
            }
        }
        /// <summary>
        /// Model object helper class, contains logic for getting the paths and parameter objects.
        /// </summary>
        private class ModelObjectHelper2
        {
            #region Private members

            /// <summary>
            /// Builds its map by walking the model and composing paths as it goes, without GetPath;
            /// the map is rebuilt on every GetPathsAndParameters call.
            /// </summary>
            string _modelObjectNameSpace = string.Empty;
            object _modelObject = null;
            IDictionary<string, XsdToClass.AttachedProperty> _pathsAndParameters = null;
            System.Resources.ResourceManager _resourceManager = null;

            #endregion

            #region Constructors

            public ModelObjectHelper2(string nameSpace, object modelObject, Type resourceManagerType)
            {
                _modelObjectNameSpace = nameSpace;
                _modelObject = modelObject;
                // Without a resource manager type, AttachedProperty returns display names
                // untranslated.
                if (resourceManagerType != null)
                {
                    _resourceManager = new System.Resources.ResourceManager(resourceManagerType);
                }
            }

            #endregion

            #region Public methods

            public IDictionary<string, XsdToClass.AttachedProperty> GetPathsAndParameters()
            {
                // A new map each call, so paths always reflect the model's current lists.
                _pathsAndParameters = new Dictionary<string, XsdToClass.AttachedProperty>();
                _GetParameterObjects(string.Empty, _modelObject);
                return _pathsAndParameters;
            }

            #endregion

            #region Private methods

            void _GetParameterObjects(string currentPath, object obj)
            {
                if (obj != null)
                {
                    // Visits every public instance property with a non-null value; the declared
                    // property type decides how it is treated.
                    PropertyInfo[] propertyInfos = obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
                    foreach (PropertyInfo propertyInfo in propertyInfos)
                    {
                        object propValue = propertyInfo.GetValue(obj, null);
                        if (propValue != null)
                        {
                            string propName = propertyInfo.Name;
                            // Collections are recognised by a declared type that implements IList,
                            // and each item is walked with the path "Name[i]". Null items produce
                            // nothing.
                            if (_IsCollection(propertyInfo.PropertyType))
                            {
                                IList collection = (IList)propValue;
                                for (int i = 0; i < collection.Count; i++)
                                {
                                    _GetParameterObjects(_CreatePath(currentPath, propName, i), collection[i]);
                                }
                            }
                            else
                            {
                                // Declared types equal to one of the eight basic parameter types
                                // become AttachedProperty leaves.
                                if (_IsBasicType(propertyInfo.PropertyType))
                                {
                                    AttachedProperty attachedProp = new AttachedProperty(obj, propertyInfo, _resourceManager);
                                    // Paths have no leading dot, such as "Pumps[1].Speed";
                                    // Dictionary.Add throws ArgumentException on a repeated path.
                                    _pathsAndParameters.Add(_CreatePath(currentPath, propName), attachedProp);
                                }
                                else if (propValue.GetType().Namespace == _modelObjectNameSpace)
                                {
                                    // Other values are walked only when their runtime type is in
                                    // the model namespace; everything else is ignored,
                                    // Generic-namespace types not listed as basic included.
                                    _GetParameterObjects(_CreatePath(currentPath, propName), propValue);
                                }
                            }
                        }
                    }
                }
            }

            private string _GetDisplayName(object o)
            {
                PropertyInfo propInfo = o.GetType().GetProperty("DisplayName");
                if (propInfo != null)
                {
                    string dispName = propInfo.GetValue(o, null) as string;
                    if (!string.IsNullOrWhiteSpace(dispName))
                    {
                        return _resourceManager.GetString(dispName);
                    }
                }

                return null;
            }

            /// <summary>
            /// Indexed segment: ("", "Pumps", 1) gives "Pumps[1]", and ("Settings", "Pumps", 1)
            /// gives "Settings.Pumps[1]".
            /// </summary>
            private string _CreatePath(string basePath, string path, int index)
            {
                string path2 = path + "[" + index + "]";
                if (string.IsNullOrWhiteSpace(basePath))
                {
                    return path2;
                }
                else
                {
                    return basePath + "." + path2;
                }
            }
            /// <summary>
            /// An empty or whitespace base path means the root, so no leading dot is added;
            /// ("Pumps[1]", "Speed") gives "Pumps[1].Speed".
            /// </summary>
            private string _CreatePath(string basePath, string path)
            {
                if (string.IsNullOrWhiteSpace(basePath))
                {
                    return path;
                }
                else
                {
                    return basePath + "." + path;
                }
            }
            /// <summary>
            /// The generated collection classes derive from List&lt;T&gt;, which implements IList,
            /// so they match here.
            /// </summary>
            private bool _IsCollection(Type type)
            {
                return typeof(IList).IsAssignableFrom(type);
            }
            /// <summary>
            /// Exact type equality, so a property declared with a subclass of one of these types is
            /// not treated as a leaf.
            /// </summary>
            private bool _IsBasicType(Type type)
            {
                return type == typeof(Boolean) ||
                    type == typeof(Datetime) ||
                    type == typeof(String) ||
                    type == typeof(Integer) ||
                    type == typeof(Float) ||
                    type == typeof(Tabular) ||
                    type == typeof(TimeSeries) ||
                    type == typeof(KeyValuePair);
            }
            #endregion
        }
        #endregion
    }
}
