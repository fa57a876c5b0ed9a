using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Xml;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    ///  Class defining a query object
    ///  A query is a collection of QueryElements
    /// </summary>
    [Serializable()]
    public class Query : IQuery, IComparable<IQuery>, IEnumerable<IQueryElement>, System.Collections.IEnumerable
    {
        private string _displayQuery;
        private DateTime _time;

        private IList<IQueryElement> _queryElements;

        /// <summary>
        /// Constructor
        /// </summary>
        public Query()
        {
            _displayQuery = string.Empty;
            _queryElements = new List<IQueryElement>();
            // Round-tripping through the current culture's string form drops fractions of a
            // second. Time then matches what Serialize writes and Deserialize reads back under the
            // same culture.
            _time = DateTime.Parse(DateTime.Now.ToString(), Thread.CurrentThread.CurrentCulture.DateTimeFormat);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="queryElements">Collection of query elements</param>
        public Query(IList<IQueryElement> queryElements)
        {
            _displayQuery = string.Empty;
            // The list is kept, not copied. Later changes by the caller show up here, and
            // duplicates already in it are not removed.
            _queryElements = queryElements;
            _time = DateTime.Parse(DateTime.Now.ToString(), Thread.CurrentThread.CurrentCulture.DateTimeFormat);
        }

        /// <summary>
        /// Property defining the query date
        /// </summary>
        [DssAttribute]
        public DateTime Time
        {
            get { return _time; }
            set { _time = value; }
        }

        /// <summary>
        /// Property returning the number of contained queryelements
        /// </summary>
        public int Count
        {
            get { return _queryElements.Count; }
        }

        /// <summary>
        /// Indexer to return a specifik queryelement from the collection
        /// </summary>
        /// <param name="index">IndexName in collection</param>
        /// <returns>A queryelemnt object</returns>
        public IQueryElement this[Int32 index]
        {
            get
            {
                // An empty query returns null for any index, while a non-empty one throws for an
                // index out of range.
                if (_queryElements.Count > 0)
                {
                    return _queryElements[index];
                }
                return null;
            }
        }

        /// <summary>
        /// A string description property of the query
        /// </summary>
        [DssAttribute]
        public string Description
        {
            get { return ToString(); }
        }

        /// <summary>
        /// Implementing the comparable interface
        /// </summary>
        /// <param name="other">Another query object</param>
        /// <returns>0 if times are equal, -1 if this query element time is smaller than the other and 1 if it is larger</returns>
        public int CompareTo(IQuery other)
        {
            // An earlier Time compares as greater, so an ascending sort puts the newest query
            // first. A null argument throws ArgumentException.
            if (other != null)
            {
                if (Time < other.Time)
                {
                    return 1;
                }
                else if (Time == other.Time)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                throw new ArgumentException(Properties.Resources.ObjectNotOfQueryType);
            }
        }

        /// <summary>
        /// Methode to add a new query element to the collection
        /// </summary>
        /// <param name="queryElement">The queryelement to add</param>
        public void Add(IQueryElement queryElement)
        {
            // Duplicates, judged by the element's equality, are skipped silently.
            if (!Contains(queryElement))
            {
                _queryElements.Add(queryElement);
            }
        }

        /// <summary>
        /// Methode to remove a specific element from the colleciton
        /// </summary>
        /// <param name="queryElement">The element to remove</param>
        public void Remove(IQueryElement queryElement)
        {
            // Removes only the first equal element.
            if (Contains(queryElement))
            {
                _queryElements.Remove(queryElement);
            }
        }

        /// <summary>
        /// Methode to determine wether the collection contains a certain queryelement
        /// </summary>
        /// <param name="queryElement">The queryelement to look for</param>
        /// <returns>True if element exists in the colleciton else false</returns>
        public bool Contains(IQueryElement queryElement)
        {
            if (_queryElements.Contains(queryElement))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Get enumerator for iteration of the collection       
        /// </summary>
        /// <returns></returns>
        IEnumerator<IQueryElement> IEnumerable<IQueryElement>.GetEnumerator()
        {
            return _queryElements.GetEnumerator();
        }

        /// <summary>
        /// Get enumerator for iteration of the collection       
        /// </summary>
        /// <returns></returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _queryElements.GetEnumerator();
        }

        /// <summary>
        /// String representation of the query
        /// </summary>
        /// <returns>String</returns>
        public override string ToString()
        {
            string retvalue = string.Empty;

            // Example: Name "A", Value 5 and operator Eq give "A:5,". Eq, Between, In and Like add
            // no operator symbol, and the trailing comma stays because Trim only strips
            // whitespace.
            foreach (IQueryElement qe in this)
            {
                string queryOperator = string.Empty;

                if (qe.Operator == QueryOperator.Gt)
                {
                    queryOperator = Utilities.Gt;
                }
                else if (qe.Operator == QueryOperator.Gte)
                {
                    queryOperator = Utilities.Ge;
                }
                else if (qe.Operator == QueryOperator.Lt)
                {
                    queryOperator = Utilities.Lt;
                }
                else if (qe.Operator == QueryOperator.Lte)
                {
                    queryOperator = Utilities.Le;
                }
                else if (qe.Operator == QueryOperator.Neq)
                {
                    queryOperator = Utilities.Neq;
                }


                retvalue += qe.Name + ":" + queryOperator.Trim() + qe.Value + ",";

                // ToString also refreshes _displayQuery, so reading Description updates it as
                // well.
                _displayQuery = retvalue;
            }

            return retvalue.Trim();
        }

        #region ISerializable Members

        /// <summary>
        /// Serialization methode to be used when storing the object in a keyfile. Serialization is done by using reflection
        /// and the DssAttributes attached to the properties.
        /// </summary>
        /// <param name="xmlElement">The corresponding xml element</param>
        public void Serialize(XmlElement xmlElement)
        {
            // Writes every property marked with DssAttribute whose DssSerialize is set, as an
            // attribute named after the property. A null property value throws on ToString.
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this);

            foreach (PropertyDescriptor prop in props)
            {
                Attribute attrib = prop.Attributes[typeof(DssAttributeAttribute)];
                if (attrib != null)
                {
                    DssAttributeAttribute dssAttribute = attrib as DssAttributeAttribute;

                    if (dssAttribute.DssSerialize && dssAttribute.DssAttachedElement != null)
                    {
                        // With an attached element name, the attribute goes onto that child of
                        // xmlElement. If no such child exists, the property is skipped.
                        XmlElement element = xmlElement[dssAttribute.DssAttachedElement];
                        if (element != null)
                            element.SetAttribute(prop.Name, prop.GetValue(this).ToString());
                    }
                    else if (dssAttribute.DssSerialize && dssAttribute.DssAttachedElement == null)
                    {
                        xmlElement.SetAttribute(prop.Name, prop.GetValue(this).ToString());
                    }
                }
            }

            //Now serialize this collection
            if (_queryElements.Count > 0)
            {
                int count = 0;
                foreach (IQueryElement element in _queryElements)
                {
                    // Children are named QueryElement0, QueryElement1 and so on in list order. A
                    // null Value throws.
                    XmlElement queryElement = xmlElement.OwnerDocument.CreateElement("QueryElement" + count.ToString());
                    queryElement.SetAttribute("Name", element.Name);
                    queryElement.SetAttribute("Value", element.Value.ToString());
                    queryElement.SetAttribute("Operator", element.Operator.ToString());

                    xmlElement.AppendChild(queryElement);
                    count++;
                }
            }
        }

        /// <summary>
        /// Deserialization methode to be used when retrieving the object from a keyfile. Deserialization is done by using reflection 
        /// and the DssAttributes attached to the properties.
        /// </summary>
        /// <param name="xmlElement">The corresponding xml element</param>
        public void Deserialize(XmlElement xmlElement)
        {
            // Adds to the elements already held rather than replacing them, and Add drops any
            // element equal to one already present.
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this);

            System.Xml.XmlAttributeCollection ats = xmlElement.Attributes;

            //Deserialized the attributes in the element, which is properties for this class
            foreach (Object attribute in ats)
            {
                XmlAttribute att = (XmlAttribute)attribute;
                // Attributes with no matching property are ignored. Values are converted with
                // Convert.ChangeType under the current culture.
                PropertyDescriptor prop = props[att.Name];
                if (prop != null)
                {
                    object value = Convert.ChangeType(att.Value, prop.PropertyType);
                    prop.SetValue(this, value);
                }
            }

            //Now deserialize this collection            
            foreach (XmlNode fc in xmlElement.ChildNodes)
            {
                // Matched by name prefix only, so the numeric suffix is ignored and elements are
                // read in document order.
                if (fc.Name.StartsWith("QueryElement"))
                {
                    IQueryElement queryElement = new QueryElement();

                    System.Xml.XmlAttributeCollection atc = fc.Attributes;

                    foreach (Object attribute in atc)
                    {
                        XmlAttribute att = (XmlAttribute)attribute;

                        if (att.Name == "Name")
                        {
                            queryElement.Name = att.Value;
                        }
                        else if (att.Name == "Value")
                        {
                            // Value comes back as a string, whatever type was serialized.
                            queryElement.Value = att.Value;
                        }
                        else if (att.Name == "Operator")
                        {
                            // An unrecognised operator string leaves the operator a new
                            // QueryElement starts with.
                            if (att.Value == (QueryOperator.Gt).ToString())
                            {
                                queryElement.Operator = QueryOperator.Gt;
                            }
                            else if (att.Value == (QueryOperator.Gte).ToString())
                            {
                                queryElement.Operator = QueryOperator.Gte;
                            }
                            else if (att.Value == (QueryOperator.Lt).ToString())
                            {
                                queryElement.Operator = QueryOperator.Lt;
                            }
                            else if (att.Value == (QueryOperator.Lte).ToString())
                            {
                                queryElement.Operator = QueryOperator.Lte;
                            }
                            else if (att.Value == (QueryOperator.Neq).ToString())
                            {
                                queryElement.Operator = QueryOperator.Neq;
                            }
                            else if (att.Value == (QueryOperator.Between).ToString())
                            {
                                queryElement.Operator = QueryOperator.Between;
                            }
                            else if (att.Value == (QueryOperator.Eq).ToString())
                            {
                                queryElement.Operator = QueryOperator.Eq;
                            }
                            else if (att.Value == (QueryOperator.In).ToString())
                            {
                                queryElement.Operator = QueryOperator.In;
                            }
                            else if (att.Value == (QueryOperator.Like).ToString())
                            {
                                queryElement.Operator = QueryOperator.Like;
                            }
                        }
                    }

                    //Add the element to this collection
                    Add(queryElement);
                }
            }
        }

        #endregion
    }
}
