/*
 * Writes the public properties of one wrapped object into an XML element and reads them back,
 * using the component model's property descriptors to find properties by name. Serialize turns
 * properties marked with DssElementAttribute into child elements and those marked with
 * DssAttributeAttribute into attributes, converting each value to text through
 * _SafeConvertToString. Deserialize walks the attributes and child nodes of an element, matches
 * each name to a property, and hands the text to _CustomTypeConverter, which rebuilds the value
 * from the property's type. The text forms chosen when writing (invariant numbers and dates,
 * Base64 PNG bitmaps, "|"-joined font styles) are the forms the reader expects, so the two halves
 * must be changed together.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.IO;
using System.Drawing;
using System.Text;
using System.Globalization;

namespace LANNOLOR.Solutions.Generic
{
    public class DssSerializer
    {
        /// <summary>
        /// The target object: Serialize reads its property values and every conversion in
        /// Deserialize writes back into it. It is set once, by the constructor.
        /// </summary>
        private object _obj;

        /// <summary>
        /// Parses textValue into the type of the given property and assigns the result to _obj.
        /// Enums are matched first, then the property type's full name picks a case, and types not
        /// listed fall through to the default case. Exceptions from Enum.Parse, new Uri, new Guid,
        /// Convert and int.Parse are not caught here and reach the caller, while the TryParse-based
        /// cases fall back to the type's default value instead.
        /// </summary>
        private void _CustomTypeConverter(string textValue, PropertyDescriptor property)
        {
            // Set by the floating-point, decimal and date cases when the current culture already
            // parses and reproduces the text exactly, so that the invariant re-parse is skipped;
            // the Double[] case uses it as a guard before filling its array.
            bool isConvertException = false;
            //Custom type converter
            if (property.PropertyType.IsEnum)
            {
                //Support enum...
                Type enumType = property.PropertyType;
                // Matching is case-insensitive, so "red" and "Red" both find a member. Serialize
                // writes enums through ToString, which gives a member name or, for combined flags,
                // names joined by ", ", and Enum.Parse accepts both forms. An unknown name throws
                // ArgumentException.
                System.Enum e = (System.Enum)Enum.Parse(enumType, textValue, true);
                property.SetValue(_obj, e);
            }
            else
            {
                // The switch keys on the exact full type name, so a nullable of one of these
                // types, such as a nullable double, does not hit these cases and goes to the
                // default branch.
                switch (property.PropertyType.ToString())
                {
                    case "System.Uri":
                        {
                            //Support for instantiating the url.
                            Uri url = new Uri(textValue);
                            // new Uri throws UriFormatException for malformed or relative text.
                            property.SetValue(_obj, url);
                            break;
                        }
                    case "System.Drawing.Font":
                        {
                            //Support for instantiating the font.
                            StringBuilder fontStringBuilder = new StringBuilder(textValue);
                            string name = string.Empty;
                            string style = string.Empty;
                            double size = 0;
                            GraphicsUnit units = GraphicsUnit.Pixel;
                            // The text is the form written by _SafeConvertToString, such as
                            // "[Font: Name=Arial, Size=8.25, ..., Style=Bold| Italic]". Stripping
                            // the prefix and the closing bracket leaves comma-separated Key=Value
                            // pairs.
                            fontStringBuilder = fontStringBuilder.Replace("[Font: ", string.Empty);
                            fontStringBuilder = fontStringBuilder.Replace("]", string.Empty);
                            string fontString = fontStringBuilder.ToString();
                            // Each part keeps the space that followed its comma, for example "
                            // Style=Bold| Italic". Keys are trimmed below, but values are not,
                            // which is why style names are trimmed again later.
                            string[] properties = fontString.Split(',');
                            foreach (string fontProperty in properties)
                            {
                                string[] propertyValue = fontProperty.Split('=');
                                propertyValue[0] = propertyValue[0].Trim();
                                // Unrecognized keys are ignored. A missing key leaves the default
                                // set above: an empty name, size 0 or pixel units.
                                switch (propertyValue[0])
                                {
                                    case "Name":
                                        {
                                            name = propertyValue[1];
                                            break;
                                        }
                                    case "Size":
                                        {
                                            // Uses the invariant culture to match Serialize, which
                                            // rewrites the size with a "." separator, so 8.25
                                            // reads back as 8.25 under any culture.
                                            size = Convert.ToDouble(propertyValue[1], CultureInfo.InvariantCulture);
                                            break;
                                        }
                                    case "Units":
                                        {
                                            // Enum.Parse accepts either a GraphicsUnit name or its
                                            // numeric value as text.
                                            units = (GraphicsUnit)Enum.Parse(typeof(GraphicsUnit), propertyValue[1], true);
                                            break;
                                        }
                                    case "GdiCharSet":
                                        {
                                            byte gdiCharSet = Convert.ToByte(propertyValue[1]);
                                            break;
                                        }
                                    case "GdiVerticalFont":
                                        {
                                            bool gdiVerticalFont = Convert.ToBoolean(propertyValue[1]);
                                            break;
                                        }
                                    case "Style":
                                        {
                                            style = propertyValue[1];
                                            break;
                                        }
                                }
                            }
                            // The font is built without a style. Each style flag is then applied
                            // in turn, and each one creates a new Font whose style ORs that flag
                            // into the current style.
                            Font font = new Font(name, (float)size, units);
                            // Example: "Bold| Italic" splits into "Bold" and " Italic". After
                            // trimming, the loop makes a Bold font and then a Bold|Italic one.
                            // Empty entries from doubled separators are dropped.
                            string[] styles = style.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            foreach (string s in styles)
                            {
                                // Every step creates a replacement Font, and the one it replaces
                                // is disposed, so only the final font stays alive and goes to the
                                // property. "Regular" also creates a new font with an unchanged
                                // style, and the old one is disposed in the same way.
                                Font previous = font;
                                switch (s.Trim())
                                {
                                    case "Bold":
                                        {
                                            font = new Font(font, FontStyle.Bold | font.Style);
                                            break;
                                        }
                                    case "Italic":
                                        {
                                            font = new Font(font, FontStyle.Italic | font.Style);
                                            break;
                                        }
                                    case "Regular":
                                        {
                                            font = new Font(font, font.Style);
                                            break;
                                        }
                                    case "Underline":
                                        {
                                            font = new Font(font, FontStyle.Underline | font.Style);
                                            break;
                                        }
                                    case "Strikeout":
                                        {
                                            font = new Font(font, FontStyle.Strikeout | font.Style);
                                            break;
                                        }
                                }
                                if (previous != font)
                                    previous.Dispose();
                            }
                            property.SetValue(_obj, font);
                            break;
                        }
                    case "System.Drawing.Color":
                        {
                            //Support for instantiating the colors.
                            StringBuilder colorStringBuilder = new StringBuilder(textValue);
                            colorStringBuilder = colorStringBuilder.Replace("Color [", string.Empty);
                            colorStringBuilder = colorStringBuilder.Replace("]", string.Empty);
                            string colorString = colorStringBuilder.ToString();
                            // Components not found in the text keep these starting values.
                            int a = 255;
                            int r = 255;
                            int g = 192;
                            int b = 255;
                            // Text from Color.ToString has the form "Color [Red]" or "Color
                            // [A=255, R=10, G=20, B=30]". Once the prefix and bracket are removed,
                            // the parts are split on ','.
                            string[] properties = colorString.Split(',');
                            foreach (string colorProperty in properties)
                            {
                                string[] propertyValue = colorProperty.Split('=');
                                if (propertyValue.Length == 1)
                                {
                                    // A part with no '=' is a named color, such as "Red" from
                                    // "Color [Red]". A name that Color.FromName does not recognize
                                    // as known or system assigns an empty Color instead.
                                    Color color = Color.FromName(propertyValue[0]);
                                    if (color.IsKnownColor || color.IsSystemColor)
                                    {
                                        property.SetValue(_obj, color);
                                    }
                                    else
                                    {
                                        Color noncolor = new Color();
                                        property.SetValue(_obj, noncolor);
                                    }
                                }
                                else
                                {
                                    // Keys are trimmed. Values go to Convert.ToInt32, which
                                    // accepts surrounding spaces.
                                    propertyValue[0] = propertyValue[0].Trim();
                                    switch (propertyValue[0])
                                    {
                                        case "A":
                                            {
                                                a = Convert.ToInt32(propertyValue[1]);
                                                break;
                                            }
                                        case "R":
                                            {
                                                r = Convert.ToInt32(propertyValue[1]);
                                                break;
                                            }
                                        case "G":
                                            {
                                                g = Convert.ToInt32(propertyValue[1]);
                                                break;
                                            }
                                        case "B":
                                            {
                                                b = Convert.ToInt32(propertyValue[1]);
                                                break;
                                            }
                                    }

                                    // The color is rebuilt and assigned after every pair, so the
                                    // last assignment holds every component read. With "A=255,
                                    // R=10, G=20, B=30", the final call is FromArgb(255, 10, 20,
                                    // 30). FromArgb throws if a component is outside 0 to 255.
                                    Color clr = Color.FromArgb(a, r, g, b);
                                    property.SetValue(_obj, clr);
                                }
                            }
                            break;
                        }
                    case "System.Boolean":
                        {
                            // Convert.ToBoolean accepts "True" or "False" in any letter case,
                            // which is the text bool.ToString writes.
                            object obj = Convert.ToBoolean(textValue);
                            property.SetValue(_obj, obj);
                            break;
                        }
                    case "System.Double":
                        {
                            double dblValue;
                            // Two-step parse: a current-culture result is kept only if formatting
                            // it back gives the identical text; otherwise the text is read as
                            // invariant. Example, under a culture with "," decimals and "."
                            // grouping: "1.5" parses to 15, which prints as "15", so the text is
                            // read again as invariant and gives 1.5.
                            if (double.TryParse(textValue, out dblValue))
                            {
                                if (textValue == dblValue.ToString())
                                    isConvertException = true;
                            }
                            if (isConvertException == false)
                            {
                                // If this parse also fails, dblValue is 0, and 0 is assigned.
                                double.TryParse(textValue, NumberStyles.Any, CultureInfo.InvariantCulture, out dblValue);
                            }
                            property.SetValue(_obj, dblValue);
                            break;
                        }
                    case "System.Single":
                        {
                            float fltValue;
                            // Same two-step scheme as the Double case, with float.
                            if (float.TryParse(textValue, out fltValue))
                            {
                                if (textValue == fltValue.ToString())
                                    isConvertException = true;
                            }
                            if (isConvertException == false)
                            {
                                float.TryParse(textValue, NumberStyles.Any, CultureInfo.InvariantCulture, out fltValue);
                            }
                            property.SetValue(_obj, fltValue);
                            break;
                        }
                    case "System.Decimal":
                        {
                            decimal decValue;
                            // Same two-step scheme as the Double case, with decimal.
                            if (decimal.TryParse(textValue, out decValue))
                            {
                                if (textValue == decValue.ToString())
                                    isConvertException = true;
                            }
                            if (isConvertException == false)
                            {
                                decimal.TryParse(textValue, NumberStyles.Any, CultureInfo.InvariantCulture, out decValue);
                            }
                            property.SetValue(_obj, decValue);
                            break;
                        }
                    case "System.DateTime":
                        {
                            DateTime dtmValue;
                            // Serialize writes the invariant form; text in that form is read as
                            // invariant even where the current culture reads it too.
                            DateTime invariantValue;
                            // True when the text is exactly what Serialize would write for the
                            // value it parses to under the invariant culture.
                            bool isInvariantText = DateTime.TryParse(textValue, CultureInfo.InvariantCulture, DateTimeStyles.None, out invariantValue)
                                && textValue == invariantValue.ToString(CultureInfo.InvariantCulture);
                            if (DateTime.TryParse(textValue, out dtmValue))
                            {
                                // The current-culture value is kept only when it reproduces the
                                // text and the text is not already in invariant form. Every other
                                // case, including text that neither culture reads, ends with the
                                // invariant parse, and a failure there leaves DateTime.MinValue.
                                if (textValue == dtmValue.ToString() && !isInvariantText)
                                    isConvertException = true;
                            }
                            if (isConvertException == false)
                            {
                                DateTime.TryParse(textValue, CultureInfo.InvariantCulture, DateTimeStyles.None, out dtmValue);
                            }
                            property.SetValue(_obj, dtmValue);
                            break;
                        }
                    case "System.TimeSpan":
                        {
                            TimeSpan tspValue;
                            // Text that does not parse leaves TimeSpan.Zero.
                            TimeSpan.TryParse(textValue, out tspValue);
                            property.SetValue(_obj, tspValue);
                            break;
                        }
                    case "System.String[]":
                        {
                            // This reverses the string.Join in _SafeConvertToString. An empty text
                            // gives a one-element array holding an empty string.
                            string[] strings = textValue.Split(',');
                            // The split result is already a string[], the only type that reaches
                            // this case, so ChangeType returns it as it is.
                            object obj = Convert.ChangeType(strings, property.PropertyType);
                            property.SetValue(_obj, obj);
                            break;
                        }
                    case "System.Double[]":
                        {
                            double[] dblValues = null;
                            // Null or empty text assigns null rather than an empty array.
                            if (!string.IsNullOrEmpty(textValue))
                            {
                                string[] values = textValue.Split(",".ToCharArray());
                                if ((null == values) || (values.Length <= 0))
                                {
                                    isConvertException = true;
                                }
                                if (isConvertException == false)
                                {
                                    dblValues = new double[values.Length];
                                    for (int i = 0; i < values.Length; i++)
                                    {
                                        // Each element is read with the invariant culture to match
                                        // the "." separators written by Serialize. A blank element
                                        // throws FormatException.
                                        dblValues[i] = Convert.ToDouble(values[i], CultureInfo.InvariantCulture);
                                    }
                                }
                            }
                            property.SetValue(_obj, dblValues);
                        }
                        break;
                    case "System.Guid":
                        {
                            // Throws FormatException when the text is not in a GUID format.
                            System.Guid guid = new Guid(textValue);
                            property.SetValue(_obj, guid);
                            break;
                        }
                    case "System.Drawing.Bitmap":
                        {
                            Bitmap bitmap = null;
                            if (!string.IsNullOrEmpty(textValue))
                            {
                                // Reverses the Base64-encoded PNG written by _SafeConvertToString.
                                // Empty text assigns null.
                                byte[] bytes = Convert.FromBase64String(textValue);
                                // The bitmap reads from its stream as long as it lives, so it stays open.
                                MemoryStream ms = new MemoryStream(bytes);
                                bitmap = new Bitmap(ms);
                            }
                            property.SetValue(_obj, bitmap);
                            break;
                        }
                    case "System.Drawing.Size":
                        {
                            Size size = new Size();
                            if (!string.IsNullOrEmpty(textValue))
                            {
                                // Reads Size.ToString text such as "{Width=10, Height=20}".
                                // Removing the labels and braces leaves "10, 20", and int.Parse
                                // ignores the space. Text that does not split into exactly two
                                // parts leaves a zero size.
                                string txtSize = textValue.Replace("Width=", string.Empty);
                                txtSize = txtSize.Replace("Height=", string.Empty);
                                txtSize = txtSize.Replace("{", string.Empty);
                                txtSize = txtSize.Replace("}", string.Empty);
                                string[] sizes = txtSize.Split(',');
                                if (sizes.Length == 2)
                                {
                                    size.Width = int.Parse(sizes[0]);
                                    size.Height = int.Parse(sizes[1]);
                                }
                            }
                            property.SetValue(_obj, size);
                        }
                        break;
                    case "System.Drawing.Point":
                        {
                            Point point = new Point();
                            if (!string.IsNullOrEmpty(textValue))
                            {
                                // Same approach as the Size case, for Point.ToString text such as
                                // "{X=3, Y=4}", which gives X 3 and Y 4.
                                string txtP = textValue.Replace("X=", string.Empty);
                                txtP = txtP.Replace("Y=", string.Empty);
                                txtP = txtP.Replace("{", string.Empty);
                                txtP = txtP.Replace("}", string.Empty);
                                string[] points = txtP.Split(',');
                                if (points.Length == 2)
                                {
                                    point.X = int.Parse(points[0]);
                                    point.Y = int.Parse(points[1]);
                                }
                            }
                            property.SetValue(_obj, point);
                        }
                        break;
                    default:
                        {
                            // Nullable properties go through the descriptor's converter with the
                            // invariant culture. If no converter can read strings, the property is
                            // left unchanged.
                            if (Nullable.GetUnderlyingType(property.PropertyType) != null)
                            {
                                TypeConverter converter = property.Converter;
                                if (converter != null && converter.CanConvertFrom(typeof(string)))
                                {
                                    object value = converter.ConvertFrom(null, CultureInfo.InvariantCulture, textValue);
                                    property.SetValue(_obj, value);
                                }
                            }
                            else
                            {
                                //Support custom value types (structs and classes),
                                //and any nullables.
                                try
                                {
                                    // Convert.ChangeType handles IConvertible targets such as int
                                    // or long. It throws InvalidCastException when no such
                                    // conversion exists, and the text then goes to the type
                                    // converter below, which uses its default culture. A
                                    // FormatException from badly formed text is not caught.
                                    object value = Convert.ChangeType(textValue, property.PropertyType);
                                    property.SetValue(_obj, value);
                                }
                                catch (InvalidCastException)
                                {
                                    TypeConverter convert = property.Converter;
                                    // If the converter cannot read strings either, the property
                                    // keeps its current value.
                                    if (convert != null && convert.CanConvertFrom(typeof(string)))
                                    {
                                        object defaultValue = property.GetValue(_obj);
                                        object value = convert.ConvertFrom(textValue);
                                        property.SetValue(_obj, value);
                                    }
                                }
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Creates a new instance of a DssSerializer class
        /// </summary>
        public DssSerializer(object obj)
        {
            this._obj = obj;
        }

        /// <summary>
        /// Serializes the current object to XML
        /// </summary>
        public void Serialize(XmlElement xmlElement)
        {
            // Properties come from TypeDescriptor, so a target that implements
            // ICustomTypeDescriptor, such as DynamicAttributesType, supplies its own property
            // list.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(_obj);

            //element first, so that attributes, of the element can be set
            foreach (object obj in properties)
            {
                PropertyDescriptor property = ((PropertyDescriptor)obj);
                Attribute attribute = property.Attributes[typeof(DssElementAttribute)];

                // Properties whose value is null are skipped. Nothing is written for them, and
                // Deserialize leaves them as they are.
                if (null != attribute && null != property.GetValue(_obj))
                {
                    DssElementAttribute dssElementAttribute = (attribute as DssElementAttribute);

                    if (dssElementAttribute.DssSerialize)
                    {
                        // The element is named after the property, which is how Deserialize
                        // matches it back. It is created through OwnerDocument because a child
                        // node must come from the same XmlDocument.
                        XmlElement propertyNode = xmlElement.OwnerDocument.CreateElement(property.Name);

                        propertyNode.InnerText = _SafeConvertToString(property);
                        xmlElement.AppendChild(propertyNode);
                    }
                }
            }

            // Attributes are written in a second pass so that any element an attribute attaches to
            // already exists.
            foreach (object obj in properties)
            {
                PropertyDescriptor property = ((PropertyDescriptor)obj);
                Attribute attribute = property.Attributes[typeof(DssAttributeAttribute)];
                if (null != attribute && null != property.GetValue(_obj))
                {
                    DssAttributeAttribute dssAttributeAttribute = (attribute as DssAttributeAttribute);
                    if (dssAttributeAttribute.DssSerialize)
                    {
                        // xmlElement[name] returns the first child element with that name. If the
                        // first pass wrote no such element, for example because that property was
                        // null, the attribute is dropped.
                        if (null != dssAttributeAttribute.DssAttachedElement)
                        {
                            //search the element we need to attach the attribute to
                            XmlElement nodeElement = xmlElement[dssAttributeAttribute.DssAttachedElement];
                            if (nodeElement != null)
                            {
                                nodeElement.SetAttribute(property.Name, _SafeConvertToString(property));
                            }
                        }
                        else
                        {
                            xmlElement.SetAttribute(property.Name, _SafeConvertToString(property));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns a property value into the text that _CustomTypeConverter reads back. Numbers and
        /// dates use the invariant culture, so the output does not depend on the machine's culture.
        /// </summary>
        private string _SafeConvertToString(PropertyDescriptor property)
        {
            object obj = property.GetValue(_obj);
            if (obj == null)
            {
                return string.Empty;
            }
            else if (obj is Bitmap)
            {
                Bitmap bmp = (Bitmap)obj;
                using (MemoryStream ms = new MemoryStream())
                {
                    // The image is saved as PNG and Base64-encoded so it fits in XML text, and the
                    // reader decodes it with Convert.FromBase64String.
                    bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
            else if (obj is Font)
            {
                Font font = (Font)obj;
                string fontString = font.ToString();
                // Font.ToString formats the size with the current culture, and this swaps that
                // text for the invariant form. For example, "Size=8,25," becomes "Size=8.25,"
                // under a culture with "," decimals. The search string is built with the same
                // current-culture formatting, so it matches.
                fontString = fontString.Replace("Size=" + font.Size + ",", "Size=" + font.Size.ToString(CultureInfo.InvariantCulture) + ",");
                // Style flags print as "Bold, Italic". Commas would clash with the pair separator,
                // so they become "|", and the style pair is inserted before the closing "]".
                string style = font.Style.ToString().Replace(",", "|");
                style = ", Style=" + style;
                fontString = fontString.Insert(fontString.Length - 1, style);
                return fontString;
            }
            else if (obj is float)
            {
                return ((float)obj).ToString(CultureInfo.InvariantCulture);
            }
            else if (obj is double)
            {
                return ((double)obj).ToString(CultureInfo.InvariantCulture);
            }
            else if (obj is decimal)
            {
                return ((decimal)obj).ToString(CultureInfo.InvariantCulture);
            }
            else if (obj is DateTime)
            {
                return ((DateTime)obj).ToString(CultureInfo.InvariantCulture);
            }
            else if (obj is string[])
            {
                // Joined with ',' for the String[] case of _CustomTypeConverter.
                return string.Join(",", (string[])obj);
            }
            else if (obj is double[])
            {
                string str = string.Empty;
                if (null != obj)
                {
                    double[] array = obj as double[];
                    foreach (double item in array)
                    {
                        // Example: {1.5, 2} builds "1.5,2,", and the trailing comma is trimmed to
                        // give "1.5,2".
                        str += item.ToString(CultureInfo.InvariantCulture) + ",";
                    }
                    str = str.Trim(",".ToCharArray());
                }
                return str;
            }
            else
            {
                // Every other value, including enums, Guid, Size, Point, Color and Uri, uses its
                // own ToString, which is the form the reader parses.
                return obj.ToString();
            }
        }

        /// <summary>
        /// Reads back what Serialize wrote: first the element's own attributes, then each child
        /// node whose name matches a property, then the attributes on that child, which hold the
        /// values attached through DssAttachedElement. Names are matched case-sensitively, and
        /// names with no matching property are ignored.
        /// </summary>
        public void Deserialize(XmlElement xmlElement)
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(_obj);
            XmlAttributeCollection attributes = xmlElement.Attributes;

            //Deserialize attributes
            foreach (object obj in attributes)
            {
                XmlAttribute xmlAttribute = (XmlAttribute)obj;
                // The name indexer returns null for a name that matches no property.
                PropertyDescriptor propertyDescriptor = properties[xmlAttribute.Name];

                if (propertyDescriptor != null)
                {
                    _CustomTypeConverter(xmlAttribute.Value, propertyDescriptor);
                }
            }

            //Deserialize elements
            foreach (XmlNode xmlNode in xmlElement.ChildNodes)
            {
                // Text and comment nodes have names such as "#text", which do not match property
                // names.
                PropertyDescriptor propertyDescriptor = properties[xmlNode.Name];

                if (propertyDescriptor != null)
                {
                    // When a name appears both as an attribute and as a child element, the element
                    // is read later, so its value wins.
                    _CustomTypeConverter(xmlNode.InnerText, propertyDescriptor);

                    //check for any xmlAttributes for the given property	
                    XmlAttributeCollection propertyAttributes = xmlNode.Attributes;
                    foreach (object obj in propertyAttributes)
                    {
                        XmlAttribute xmlAttribute = (XmlAttribute)obj;
                        // The lookup searches the whole property list, not only properties tied to
                        // this child element.
                        propertyDescriptor = properties[xmlAttribute.Name];
                        if (propertyDescriptor != null)
                        {
                            _CustomTypeConverter(xmlAttribute.Value, propertyDescriptor);
                        }
                    }
                }
            }
        }
    }
}
