namespace LANNOLOR.Solutions.Generic
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.IO;
    using System.Security;
    using System.Xml;
    using System.Xml.Serialization;
    
    /// <summary>
    /// Wrapped Dictionary, which can be XML Serialized.
    /// </summary>
    [XmlRoot("sd")]
    public class SerializableDictionary
    {
        /// <summary>
        /// Backing store. Values are stored as given; only the KeysAndValues property reshapes them
        /// for XML.
        /// </summary>
        Dictionary<string, object> _dict = new Dictionary<string, object>();

        /// <summary>
        /// Add element by key
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void Add(string key, object value)
        {
            _dict.Add(key, value);
        }

        /// <summary>
        /// Check existance of element by key.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool Contains(string key)
        {
            return _dict.ContainsKey(key);
        }

        /// <summary>
        /// Get element by key.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public object this[string key]
        {
            get
            {
                return _dict[key];
            }
        }

        /// <summary>
        /// XmlSerializer sees only this property, so it alone decides what reaches the XML. Every
        /// value type stored here must be serializable as an object, or listed through XmlInclude
        /// on KeyAndValue.
        /// </summary>
        [XmlArrayItem("kv")]
        [XmlArray("kvs")]
        /// <summary>
        /// XmlSerializer appoints to serialize&deserialize the elements.
        /// </summary>
        public KeyAndValue[] KeysAndValues
        {
            get
            {
                // Flattens the dictionary into one list. Byte arrays become one KeyAndBinaryValue.
                // Other arrays become a "key..Count" entry followed by one "key..i" entry per
                // element. Example: "a" holding int[] {5, 7} becomes "a..Count"=2, "a..0"=5,
                // "a..1"=7.
                List<KeyAndValue> kvList = new List<KeyAndValue>();
                foreach (KeyValuePair<string, object> kvp in _dict)
                {
                    // Checked before the general Array case because byte[] is also an Array.
                    // Without it a byte array would be split into one entry per byte.
                    if (kvp.Value is byte[])
                    {
                        kvList.Add(new KeyAndBinaryValue() { Key = kvp.Key, BinaryValue = (byte[])kvp.Value });
                    }
                    else if (kvp.Value is Array)
                    {
                        Array arr = kvp.Value as Array;
                        // The count entry must come before the elements. The setter reads it first
                        // to size the array.
                        kvList.Add(new KeyAndValue() { Key = string.Format("{0}..Count", kvp.Key), Value = arr.Length });
                        int i = 0;
                        foreach (var v in arr)
                        {
                            kvList.Add(new KeyAndValue() { Key = string.Format("{0}..{1}", kvp.Key, i++), Value = v });
                        }
                    }
                    else
                    {
                        kvList.Add(new KeyAndValue() { Key = kvp.Key, Value = kvp.Value });
                    }
                }
                return kvList.ToArray();
            }
            set
            {
                // The setter rebuilds the dictionary from scratch. It depends on the getter's
                // order: a count entry, then element 0, then the remaining elements of that array
                // with nothing else between them.
                _dict.Clear();
                if (value != null)
                {
                    // Array-rebuild state. arrKey is non-null only while the elements of one array
                    // are still being read.
                    int count = -1;
                    string arrKey = null;
                    Array arr = null;
                    int index = 0;
                    foreach(var kv in value)
                    {
                        if (kv is KeyAndBinaryValue)
                        {
                            _dict.Add(kv.Key, ((KeyAndBinaryValue)kv).BinaryValue);
                        }
                        else if (kv.Key.EndsWith("..Count"))
                        {
                            // A plain key that happens to end with "..Count" is also taken as an
                            // array header here.
                            count = (int)kv.Value;
                            arrKey = kv.Key.Replace("..Count", string.Empty);
                            // An empty array has no element to take a type from, so it comes back
                            // as an empty object array.
                            if (count == 0)
                                _dict.Add(arrKey, new object[0]);
                        }
                        else if(arrKey!=null && kv.Key==string.Format("{0}..0", arrKey))
                        {
                            // The element type comes from the runtime type of element 0, object when it
                            // is null. Example: "a..0" read back as int gives an int[] of length count.
                            arr = Array.CreateInstance(kv.Value == null ? typeof(object) : kv.Value.GetType(), count);
                            _dict.Add(arrKey, arr);
                            // index runs from 0 up to count. Elements are placed in the order they
                            // appear, not by the number in their key.
                            arr.SetValue(kv.Value, index++);
                        }
                        else if (arrKey != null && kv.Key.StartsWith(string.Format("{0}..", arrKey)))
                        {
                            // An element that the array's type cannot hold turns it into an object array.
                            if (kv.Value != null && !arr.GetType().GetElementType().IsInstanceOfType(kv.Value))
                            {
                                Array objects = new object[count];
                                Array.Copy(arr, objects, index);
                                _dict[arrKey] = arr = objects;
                            }
                            arr.SetValue(kv.Value, index++);
                        }
                        else
                        {
                            _dict.Add(kv.Key, kv.Value);
                        }
                        // Once count elements have been placed, the array state is reset so later
                        // keys are treated as plain entries again. A zero count resets straight
                        // after the header.
                        if (arrKey != null && index == count)
                        {
                            count = -1;
                            arrKey = null;
                            arr = null;
                            index = 0;
                        }    
                    }
                    
                }
            }
        }

        /// <summary>
        /// Serialize the SerializableDictionary to xml string.
        /// </summary>
        /// <returns></returns>
        public byte[] GetBytes()
        {
            XmlSerializer ser = new XmlSerializer(typeof(SerializableDictionary));
            using (MemoryStream stream = new MemoryStream())
            {
                // Serializes through KeysAndValues, so arrays are flattened as described there.
                ser.Serialize(stream, this);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Serialize the SerializableDictionary to XML file.
        /// </summary>
        /// <param name="filePath"></param>
        public void SerializeToFile(string filePath)
        {
            XmlSerializer ser = new XmlSerializer(typeof(SerializableDictionary));
            // FileMode.Create truncates an existing file before writing.
            using (FileStream stream = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite))
            {
                ser.Serialize(stream, this);
            }
        }

        /// <summary>
        /// Deserialize the file to a SerializableDictionary
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static SerializableDictionary DeserializeFromFile(string filePath)
        {
            XmlSerializer ser = new XmlSerializer(typeof(SerializableDictionary));
            // The file is only read; a missing one throws.
            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                stream.Position = 0;
                return (SerializableDictionary)ser.Deserialize(stream);
            }
        }

        /// <summary>
        /// Deserialize the xml bytes to SerializableDictionary
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static SerializableDictionary FromBytes(byte[] bytes)
        {
            XmlSerializer ser = new XmlSerializer(typeof(SerializableDictionary));
            // Reads from the given array without copying it. Malformed XML throws from
            // Deserialize.
            using (MemoryStream stream = new MemoryStream(bytes))
            {
                stream.Position = 0;
                return (SerializableDictionary)ser.Deserialize(stream);
            }
        }

        /// <summary>
        /// The key and value.
        /// </summary>
        [XmlInclude(typeof(KeyAndBinaryValue))]
        public class KeyAndValue
        {
            string _key;
            object _value;

            /// <summary>
            /// The key
            /// </summary>
            [XmlElement("k")]
            public string Key { get { return _key; } set { _key = value; } }

            /// <summary>
            /// The value
            /// </summary>
            [XmlElement("v")]
            public object Value { get { return _value; } set { _value = value; } }
        }

        /// <summary>
        /// The special key and value of byte arrary.
        /// </summary>
        public class KeyAndBinaryValue : KeyAndValue
        {
            byte[] _binaryValue;

            /// <summary>
            /// The value of byte arrary.
            /// </summary>
            [XmlElement("bv")]
            public byte[] BinaryValue { get { return _binaryValue; } set { _binaryValue = value; } }
        }
    }
}
