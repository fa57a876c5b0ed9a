/*
 * Converters that control how values are shown and edited through TypeConverter standard values.
 * EnumConverter and ListConverter offer a fixed string array, held in static fields, as the only
 * allowed choices. BaseSchemaConverter handles properties of the Integer, Float, String and
 * Boolean types. It reads the property object from the edited instance by reflection and keeps it
 * in _original. From its List of Name/Value pairs or its Steps array it builds the display texts,
 * and it maps a chosen text back to a new object. The lookup happens in GetStandardValuesSupported
 * and CanConvertFrom, and the other overrides read the _original left by the latest of those
 * calls.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using LANNOLOR.DHIfl;

#endregion

namespace LANNOLOR.Solutions.Generic
{
public class PropertyConverter
{
/// <summary>
/// Offers the strings in List as the only allowed values; List is static, so every property that
/// uses this converter shares one array, and it must be assigned before values are requested.
/// </summary>
public class EnumConverter : StringConverter
{
private static string[] _List;
public static string[] List
{
get => _List;
set => _List = value;
}
public override bool GetStandardValuesSupported(
ITypeDescriptorContext context)
{
return true;
}
public override bool GetStandardValuesExclusive(
ITypeDescriptorContext context)
{
return true;
}
public override TypeConverter.
StandardValuesCollection GetStandardValues(
ITypeDescriptorContext context)
{
return new TypeConverter.StandardValuesCollection(
List);
}
}

#region ListProperty

/// <summary>
/// Works like EnumConverter, with its own static arrays; GetStandardValues returns List, not
/// DisplayList.
/// </summary>
public class ListConverter : CollectionConverter
{
private static string[] _List;
private static string[] _DisplayList;
public static string[] List
{
get => _List;
set => _List = value;
}
public static string[] DisplayList
{
get => _DisplayList;
set => _DisplayList = value;
}

public override bool GetStandardValuesSupported(
ITypeDescriptorContext context)
{
return true;
}
public override bool GetStandardValuesExclusive(
ITypeDescriptorContext context)
{
return true;
}
public override TypeConverter.
StandardValuesCollection GetStandardValues(
ITypeDescriptorContext context)
{
return new TypeConverter.StandardValuesCollection(
List);
}
}

#endregion

#region BaseSchema

/// <summary>
/// One instance serves a property on many objects, so _original and _displayList are instance state
/// that is refreshed per call rather than fixed at construction.
/// </summary>
public class BaseSchemaConverter : TypeConverter
{
/// <summary>
/// Set only by RetrieveOriginalProperty; every other member works on the property found by the most
/// recent lookup.
/// </summary>
private object _original;
/// <summary>
/// Display texts from the List pair Values, or from the Steps as strings, or the two Boolean
/// objects true and false; null when there was nothing to list.
/// </summary>
private object[] _displayList;
public BaseSchemaConverter()
{

}

public override bool GetStandardValuesSupported(
ITypeDescriptorContext context)
{
// Refreshes _original first, because GetStandardValuesExclusive and GetStandardValues do no lookup
// of their own and rely on this call.
RetrieveOriginalProperty(context);
if (_original is Integer)
{
Integer result = _original as Integer;
if (_original != null)
{
// A list is offered for a non-empty List or any non-null Steps; with an empty Steps array it still
// returns true, but _GetDisplayList returns null, so no display texts are set.
if ((result.List != null && result.List.Count > 0) || result.Steps != null)
{
_displayList = _GetDisplayList(result);
return true;
}
}
}
else if (_original is Float)
{
Float result = _original as Float;
if (_original != null)
{
if ((result.List != null && result.List.Count > 0) || result.Steps != null)
{
_displayList = _GetDisplayList(result);
return true;
}
}
}
else if (_original is String)
{
String result = _original as String;
if (_original != null)
{
if (result.List != null && result.List.Count > 0)
{
_displayList = _GetDisplayList(result);
return true;
}
}
}
else if (_original is Boolean)
{
// A Boolean property always gets the two-entry true/false list.
Boolean result = _original as Boolean;
if (_original != null)
{
_displayList = _GetDisplayList(result);
return true;
}
}
// Other types, or a property that could not be found, get no standard values.
return false;
}
public override bool GetStandardValuesExclusive(
ITypeDescriptorContext context)
{
// Repeats the tests of GetStandardValuesSupported on the stored _original, so a value outside the
// list cannot be typed whenever a list was offered.
if (_original is Integer)
{
if (_original != null && ((((Integer)_original).List != null && ((Integer)_original).List.Count > 0) || ((Integer)_original).Steps != null))
{
return true;
}
return false;
}
if (_original is Float)
{
if (_original != null && ((((Float)_original).List != null && ((Float)_original).List.Count > 0) || ((Float)_original).Steps != null))
{
return true;
}
return false;
}
if (_original is String)
{
if (_original != null && (((String)_original).List != null && ((String)_original).List.Count > 0))
{
return true;
}
return false;
}
return _original is Boolean;
}
public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
{
// The base result stays in place when none of the branches below applies.
TypeConverter.StandardValuesCollection result =
base.GetStandardValues(context);

if (_original is Integer)
{
if (_original != null)
{
if (((Integer)_original).List != null && ((Integer)_original).List.Count > 0)
{
result =
new StandardValuesCollection(
((Integer)_original).List);

// _displayList is built in an earlier call, so it replaces the raw List only when its length
// matches; otherwise the List entries themselves are offered.
if (_displayList != null)
{
if (_displayList.Count() == ((Integer)_original).List.Count)
{
result =
new StandardValuesCollection(
_displayList);
}
}
}
else if (((Integer)_original).Steps != null)
{
result =
new StandardValuesCollection(
((Integer)_original).Steps);

if (_displayList != null)
{
if (_displayList.Count() == ((Integer)_original).Steps.Count())
{
result =
new StandardValuesCollection(_displayList);
}
}
}
}
}
else if (_original is Float)
{
if (_original != null)
{
if (((Float)_original).List != null && ((Float)_original).List.Count > 0)
{
result =
new StandardValuesCollection(
((Float)_original).List);

if (_displayList != null)
{
if (_displayList.Count() == ((Float)_original).List.Count)
{
result =
new StandardValuesCollection(
_displayList);
}
}
}
else if (((Float)_original).Steps != null)
{
result =
new StandardValuesCollection(
((Float)_original).Steps);

if (_displayList != null)
{
if (_displayList.Count() == ((Float)_original).Steps.Count())
{
result =
new StandardValuesCollection(
_displayList);
}
}
}
}
}
else if (_original is String)
{
if (_original != null)
{
if (((String)_original).List != null && ((String)_original).List.Count > 0)
{
result =
new StandardValuesCollection(
((String)_original).List);

if (_displayList != null)
{
if (_displayList.Count() == ((String)_original).List.Count)
{
result =
new StandardValuesCollection(
_displayList);
}
}
}
}
}
else if (_original is Boolean)
{
// Reuses the cached true/false objects, and builds them only when no display list exists yet.
if (_displayList != null)
{
result =
new StandardValuesCollection(
_displayList);
}
else
{
_displayList = _GetDisplayList(_original);
result =
new StandardValuesCollection(
_displayList);
}
}
return result;
}

public override bool GetPropertiesSupported(
ITypeDescriptorContext context)
{
return
base.GetPropertiesSupported(
context);
}

public override bool IsValid(
ITypeDescriptorContext context,
object value)
{
return
base.IsValid(
context,
value);
}

public override bool CanConvertFrom(
ITypeDescriptorContext context,
Type sourceType)
{
// For property types outside the four names below, the base answer is kept.
bool result =
base.CanConvertFrom(
context,
sourceType);

// Matches on the type name only, and looks up the edited object of this context.
if (context.PropertyDescriptor.PropertyType.Name == "Integer")
{
RetrieveOriginalProperty(context);
result = true;
}
else if (context.PropertyDescriptor.PropertyType.Name == "Float")
{
RetrieveOriginalProperty(context);
result = true;
}
else if (context.PropertyDescriptor.PropertyType.Name == "String")
{
RetrieveOriginalProperty(context);
result = true;
}
else if (context.PropertyDescriptor.PropertyType.Name == "Boolean")
{
RetrieveOriginalProperty(context);
result = true;
}
return result;
}

public override object ConvertFrom(
ITypeDescriptorContext context,
CultureInfo culture,
object value)
{
// value must not be null here, since GetType is called on it.
Debug.WriteLine("ConvertFrom: " + value + " : " + value.GetType());

if (value is int)
{
if (_original is Integer)
{
// A fresh object gets every setting of the current property, so that only Value differs from
// _original.
Integer temp = new Integer();
Integer ttemp = (Integer)_original;
temp.Steps = ttemp.Steps;
temp.MaxEqual = ttemp.MaxEqual;
temp.MinEqual = ttemp.MinEqual;
temp.MaxEqualSpecified = ttemp.MaxEqualSpecified;
temp.MaxValue = ttemp.MaxValue;
temp.MaxValueSpecified = ttemp.MaxValueSpecified;
temp.MinEqualSpecified = ttemp.MinEqualSpecified;
temp.MinValue = ttemp.MinValue;
temp.MinValueSpecified = ttemp.MinValueSpecified;
temp.ReadOnly = ttemp.ReadOnly;
temp.StepInterval = ttemp.StepInterval;
temp.StepIntervalSpecified = ttemp.StepIntervalSpecified;
temp.StepIntervalSpecified = ttemp.StepIntervalSpecified;
temp.DisplayName = ttemp.DisplayName;
temp.List = ttemp.List;
// Reverse lookup: the chosen text is matched to a pair's Value, and that pair's Name becomes the
// number. With pairs {"1","Low"} and {"2","High"}, the input "High" gives Value 2. If several
// pairs match, the last wins; if none does, Value keeps the new object's default.
if (ttemp.List != null && ttemp.List.Count > 0)
{
foreach (KeyValuePair item in ttemp.List)
{
if (item.Value == value.ToString())
{
temp.Value = Convert.ToInt32(item.Name);
}
}
}
else if (ttemp.Steps != null)
{
// A step is accepted only when its text equals the input. With Steps {5,10}, an input of 10 gives
// 10, while 7 leaves Value at its default.
foreach (int item in ttemp.Steps)
{
if (item.ToString() == value.ToString())
{
temp.Value = Convert.ToInt32(value);
}
}
}
else
{
temp.Value = Convert.ToInt32(value);
}
return temp;
}
else if (_original is Float)
{
Float temp = new Float();
Float ttemp = (Float)_original;
temp.Steps = ttemp.Steps;
temp.MaxEqual = ttemp.MaxEqual;
temp.MinEqual = ttemp.MinEqual;
temp.MaxEqualSpecified = ttemp.MaxEqualSpecified;
temp.MaxValue = ttemp.MaxValue;
temp.MaxValueSpecified = ttemp.MaxValueSpecified;
temp.MinEqualSpecified = ttemp.MinEqualSpecified;
temp.MinValue = ttemp.MinValue;
temp.MinValueSpecified = ttemp.MinValueSpecified;
temp.ReadOnly = ttemp.ReadOnly;
temp.StepInterval = ttemp.StepInterval;
temp.StepIntervalSpecified = ttemp.StepIntervalSpecified;
temp.StepIntervalSpecified = ttemp.StepIntervalSpecified;
temp.DisplayName = ttemp.DisplayName;
temp.List = ttemp.List;
if (ttemp.List != null && ttemp.List.Count > 0)
{
foreach (KeyValuePair item in ttemp.List)
{
if (item.Value == value.ToString())
{
temp.Value = Convert.ToSingle(item.Name);
}
}
}
else if (ttemp.Steps != null)
{
// Steps are compared by their ToString text, so the input has to match that text exactly; for
// example, a step of 2.5 matches "2.5" but not "2.50".
foreach (float item in ttemp.Steps)
{
if (item.ToString() == value.ToString())
{
temp.Value = Convert.ToSingle(value);
}
}
}
else
{
temp.Value = Convert.ToSingle(value);
}
return temp;
}
else if (_original is String)
{
// For String, the stored Value is the Name of the pair whose Value was chosen, or the text itself
// when there is no List.
String temp = new String();
String ttemp = (String)_original;
temp.ReadOnly = ttemp.ReadOnly;
temp.DisplayName = ttemp.DisplayName;
temp.List = ttemp.List;
if (ttemp.List != null && ttemp.List.Count > 0)
{
foreach (KeyValuePair item in ttemp.List)
{
if (item.Value == value.ToString())
{
temp.Value = item.Name;
}
}
}
else
{
temp.Value = value.ToString();
}
return temp;
}
else if (_original is Boolean)
{
return null;
}
}
else if (value is string)
{
// Text input follows the same lookups as the int path above, and the text is compared with each
// Value or step text.
if (_original is Integer)
{
Integer temp = new Integer();
Integer ttemp = (Integer)_original;
temp.Steps = ttemp.Steps;
temp.MaxEqual = ttemp.MaxEqual;
temp.MinEqual = ttemp.MinEqual;
temp.MaxEqualSpecified = ttemp.MaxEqualSpecified;
temp.MaxValue = ttemp.MaxValue;
temp.MaxValueSpecified = ttemp.MaxValueSpecified;
temp.MinEqualSpecified = ttemp.MinEqualSpecified;
temp.MinValue = ttemp.MinValue;
temp.MinValueSpecified = ttemp.MinValueSpecified;
temp.ReadOnly = ttemp.ReadOnly;
temp.StepInterval = ttemp.StepInterval;
temp.StepIntervalSpecified = ttemp.StepIntervalSpecified;
temp.StepIntervalSpecified = ttemp.StepIntervalSpecified;
temp.DisplayName = ttemp.DisplayName;
temp.List = ttemp.List;
if (ttemp.List != null && ttemp.List.Count > 0)
{
foreach (KeyValuePair item in ttemp.List)
{
if (item.Value == value.ToString())
{
temp.Value = Convert.ToInt32(item.Name);
}
}
}
else if (ttemp.Steps != null)
{
foreach (int item in ttemp.Steps)
{
if (item.ToString() == value.ToString())
{
temp.Value = Convert.ToInt32(value);
}
}
}
else
{
// Convert.ToInt32 parses the text, so "12" gives 12 and a non-numeric text throws FormatException.
temp.Value = Convert.ToInt32(value);
}
return temp;
}
else if (_original is Float)
{
Float temp = new Float();
Float ttemp = (Float)_original;
temp.Steps = ttemp.Steps;
temp.MaxEqual = ttemp.MaxEqual;
temp.MinEqual = ttemp.MinEqual;
temp.MaxEqualSpecified = ttemp.MaxEqualSpecified;
temp.MaxValue = ttemp.MaxValue;
temp.MaxValueSpecified = ttemp.MaxValueSpecified;
temp.MinEqualSpecified = ttemp.MinEqualSpecified;
temp.MinValue = ttemp.MinValue;
temp.MinValueSpecified = ttemp.MinValueSpecified;
temp.ReadOnly = ttemp.ReadOnly;
temp.StepInterval = ttemp.StepInterval;
temp.StepIntervalSpecified = ttemp.StepIntervalSpecified;
temp.StepIntervalSpecified = ttemp.StepIntervalSpecified;
temp.DisplayName = ttemp.DisplayName;
temp.List = ttemp.List;
if (ttemp.List != null && ttemp.List.Count > 0)
{
foreach (KeyValuePair item in ttemp.List)
{
if (item.Value == value.ToString())
{
temp.Value = Convert.ToSingle(item.Name);
}
}
}
else if (ttemp.Steps != null)
{
foreach (float item in ttemp.Steps)
{
if (item.ToString() == value.ToString())
{
temp.Value = Convert.ToSingle(value);
}
}
}
else
{
temp.Value = Convert.ToSingle(value);
}
return temp;
}
else if (_original is String)
{
String temp = new String();
String ttemp = (String)_original;
temp.ReadOnly = ttemp.ReadOnly;
temp.DisplayName = ttemp.DisplayName;
temp.List = ttemp.List;
if (ttemp.List != null && ttemp.List.Count > 0)
{
foreach (KeyValuePair item in ttemp.List)
{
if (item.Value == value.ToString())
{
temp.Value = item.Name;
}
}
}
else
{
temp.Value = value.ToString();
}
return temp;
}
else if (_original is Boolean)
{
// Convert.ToBoolean accepts "True" or "False" in any letter case; any other text throws
// FormatException.
Boolean temp = new Boolean();
Boolean ttemp = (Boolean)_original;
temp.Value = Convert.ToBoolean(value);
temp.DisplayName = ttemp.DisplayName;
temp.ReadOnly = ttemp.ReadOnly;
return temp;
}
}
else
{
// A value that is already one of the four types passes through unchanged.
if (value is Integer)
{
return value;
}
if (value is Float)
{
return value;
}
if (value is String)
{
return value;
}
if (value is Boolean)
{
return value;
}
}
// Every other combination of value and _original yields null.
return null;
}
public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
{
bool result =
base.CanConvertTo(context,
destinationType);

// The test is on context.Instance, not on the property type, so it is true only when the edited
// object itself is one of the four types.
if (context.Instance is Integer ||
context.Instance is Float ||
context.Instance is String ||
context.Instance is Boolean)
{
result = true;
}

return result;
}

/// <summary>
/// Produces the display text; for the four types and the primitive values the destinationType is
/// not used, and null becomes an empty string.
/// </summary>
public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
{
if (value != null)
{
Debug.WriteLine("ConvertTo: " + value + " : " + value.GetType() + " -> " + destinationType);
if (value is Integer)
{
Integer ttemp = (Integer)value;
string temp = string.Empty;
// Forward lookup: a pair whose Name equals Value as text supplies the shown text. Value 2 with
// {"2","High"} shows "High", and with no match the result is an empty string.
if (ttemp.List != null && ttemp.List.Count > 0)
{
foreach (KeyValuePair item in ttemp.List)
{
if (item.Name == ttemp.Value.ToString())
{
temp = item.Value;
}
}
}
else if (ttemp.Steps != null)
{
// Only a Value that is one of the steps is shown; with Steps {5,10} and Value 7, the result is an
// empty string.
foreach (int item in ttemp.Steps)
{
if (item == ttemp.Value)
{
temp = item.ToString();
}
}
}
else
{
temp = ttemp.Value.ToString();
}

return temp;
}
if (value is Float)
{
Float ttemp = (Float)value;
string temp = string.Empty;
if (ttemp.List != null && ttemp.List.Count > 0)
{
foreach (KeyValuePair item in ttemp.List)
{
if (item.Name == ttemp.Value.ToString())
{
temp = item.Value;
}
}
}
else if (ttemp.Steps != null)
{
foreach (float item in ttemp.Steps)
{
// Exact float equality, so a Value that differs from a step by rounding shows an empty string.
if (item == ttemp.Value)
{
temp = item.ToString();
}
}
}
else
{
temp = ttemp.Value.ToString();
}

return temp;
}

if (value is String)
{
String ttemp = (String)value;
string temp = string.Empty;
if (ttemp.List != null && ttemp.List.Count > 0)
{
foreach (KeyValuePair item in ttemp.List)
{
if (item.Name == ttemp.Value.ToString())
{
temp = item.Value;
}
}
}
else
{
temp = ttemp.Value.ToString();
}
return temp;
}
if (value is Boolean)
{
Boolean ttemp = (Boolean)value;
return ttemp.Value.ToString();
}

if (value is int)
{
return value.ToString();
}
if (value is float)
{
return value.ToString();
}
if (value is string)
{
return value.ToString();
}
}
else return string.Empty;

// Reached only for non-null values of types not handled above.
return base.ConvertTo(context, culture, value, destinationType);
}

/// <summary>
/// Sets _original to the property object of the context's instance, because one converter
/// instance serves that property on every object of the class.
/// </summary>
protected void RetrieveOriginalProperty(ITypeDescriptorContext context)
{
string s = context.PropertyDescriptor.Name;
object property = null;
// When Instance is an array, only its first element is read; an empty array makes GetValue(0)
// throw IndexOutOfRangeException.
if (context.Instance is Array)
{
property =
_GetLocalProperty(
new[] { s },
((Array)context.Instance).GetValue(0));
}
else
{
property =
_GetLocalProperty(
new[] { s },
context.Instance);
}

_original = property;
}

/// <summary>
/// Walks the path one segment at a time, reading each name by reflection. A "Name[index]" segment
/// then indexes into the result if it is an IList: by key when it is also an IDictionary, otherwise
/// by int. RetrieveOriginalProperty passes a one-element path.
/// </summary>
private static object _GetLocalProperty(
IEnumerable<string> path,
object property)
{
foreach (string variable in path)
{
var segment = _BreakVariable(variable);
property = _CallGeneric(property, segment.Name);
if (property is IList && segment.Index != null)
{
if (property is IDictionary)
{
property = ((IDictionary)property)[segment.Index];
}
else
{
property = ((IList)property)[(int)segment.Index];
}
}
}
return property;
}

/// <summary>
/// Integer and Float use List Values in order, else Steps as text; String uses List Values; Boolean
/// gets new true and false objects. An empty List and empty Steps, or any other type, yield null.
/// </summary>
private static object[] _GetDisplayList(object dssDataType)
{
if (dssDataType is Integer)
{
Integer temp = (Integer)dssDataType;
if (temp.List != null && temp.List.Count > 0)
{
string[] displayList = new string[temp.List.Count];
for (int i = 0; i < temp.List.Count; i++)
{
displayList[i] = temp.List[i].Value;
}
return displayList;
}
if (temp.Steps != null && temp.Steps.Count() > 0)
{
string[] displayList = new string[temp.Steps.Count()];
for (int i = 0; i < temp.Steps.Count(); i++)
{
displayList[i] = temp.Steps[i].ToString();
}
return displayList;
}
}
if (dssDataType is Float)
{
Float temp = (Float)dssDataType;
if (temp.List != null && temp.List.Count > 0)
{
string[] displayList = new string[temp.List.Count];
for (int i = 0; i < temp.List.Count; i++)
{
displayList[i] = temp.List[i].Value;
}
return displayList;
}
if (temp.Steps != null && temp.Steps.Count() > 0)
{
string[] displayList = new string[temp.Steps.Count()];
for (int i = 0; i < temp.Steps.Count(); i++)
{
displayList[i] = temp.Steps[i].ToString();
}
return displayList;
}
}
if (dssDataType is String)
{
String temp = (String)dssDataType;
if (temp.List != null && temp.List.Count > 0)
{
string[] displayList = new string[temp.List.Count];
for (int i = 0; i < temp.List.Count; i++)
{
displayList[i] = temp.List[i].Value;
}
return displayList;
}
}
if (dssDataType is Boolean)
{
Boolean temp = new Boolean();
temp.Value = true;
Boolean temp2 = new Boolean();
temp2.Value = false;
object[] displayList = { temp, temp2 };
return displayList;
}
return null;
}

/// <summary>
/// Splitting on brackets gives "Items" one part and "Items[3]" three parts ("Items", "3", ""); any
/// other count, as with "A[1][2]", throws FormatException.
/// </summary>
private static Property _BreakVariable(string variable)
{
Property item;
var strArray = variable.Split('[', ']');
if (strArray.Length == 1)
{
item = new Property(strArray[0]);
}
else if (strArray.Length == 3)
{
int temp;
// A dot marks an enum reference that is converted to its int value; otherwise the index is an int
// when it parses, and a string key when it does not.
if (strArray[1].IndexOf('.') == -1)
{
// int
if (int.TryParse(strArray[1], out temp))
{
item = new Property(strArray[0], temp);
}
else
{
item = new Property(strArray[0], strArray[1]);
}
}
else
{
temp = _GetEnumValue(strArray[1]);
item = new Property(strArray[0], temp);
}
}
else
{
throw new FormatException("Invalid format: " + variable);
}
return item;
}

private static int _GetEnumValue(string enumString)
{
// Example: "A.B.Color.Red,Asm" gives dllName "Asm", member "Red" and type name "A.B.Color". Fewer
// than 3 parts throws FormatException.
string[] array = enumString.Split('.', ',');
if (array.Length < 3)
{
throw new FormatException("Invalid format: " + enumString);
}
string dllName = array[array.Length - 1];
string memberName = array[array.Length - 2];
string typeName = string.Join(".", array, 0, array.Length - 2);
// Enum.Parse throws ArgumentException when memberName is not a member, and unboxing to int
// requires the enum's underlying type to be int.
Type type = ClassType.GetType(dllName, typeName);
return (int)Enum.Parse(type, memberName);
}

/// <summary>
/// Reads a field or property, or invokes a method, by name on the instance, public or non-public;
/// args are passed only to a method call.
/// </summary>
private static object _CallGeneric(object classInstance, string methodName, params object[] args)
{
const BindingFlags bindingAttr = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.GetField | BindingFlags.GetProperty;
return classInstance.GetType().InvokeMember(methodName, bindingAttr, null, classInstance, args);
}
/// <summary>
/// Returns the position of the first display entry whose text equals x, or -1; _displayList must
/// not be null.
/// </summary>
private int _IndexOf(string x)
{
int index = -1;
for (index = 0; index < _displayList.Count(); index++)
{
if (_displayList[index].ToString() == x)
{
return index;
}
}
return -1;
}
}

#endregion BaseSchema

#region CollectionConverter

/// <summary>
/// Lets the value expand to its sub-properties and leaves both conversions to
/// ExpandableObjectConverter.
/// </summary>
public class CollectionConverter : ExpandableObjectConverter
{
public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
{
return base.CanConvertTo(context, destinationType);
}

public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
{
return base.ConvertTo(context, culture, value, destinationType);
}
}

#endregion CollectionConverter

#region CollectionItemConverter

/// <summary>
/// Lets a collection item expand to its sub-properties; ConvertFrom and non-string ConvertTo defer
/// to the base converter.
/// </summary>
public class CollectionItemConverter : ExpandableObjectConverter
{
public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
{
return base.ConvertFrom(context, culture, value);
}

public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
{
if (destinationType == typeof(string))
{
return "ABC";
}
return base.ConvertTo(context, culture, value, destinationType);
}
}

#endregion CollectionItemConverter
}
}
