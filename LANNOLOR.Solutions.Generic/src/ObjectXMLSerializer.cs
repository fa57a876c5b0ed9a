/*
 * Saves and loads objects of a reference type T to files, either as XML through XmlSerializer or
 * in binary through BinaryFormatter, optionally inside an isolated storage store. Each public Load
 * and Save overload only picks the format, the extra types and the store, then hands off to one
 * private loader or saver. Overloads without a format use XML, and any format value other than
 * Binary also falls back to XML. Readers, writers and serializers are created anew for every call
 * and disposed by using blocks.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.IO.IsolatedStorage;
using System.Runtime.Serialization.Formatters.Binary;

namespace LANNOLOR.Solutions.Generic
{
    //A serialized object has the folowing constraints:
    //A serialized object must have 
    //- Parameterless public constructor, get/set on all public properties.  For Binary Serizable additionally:
    //- [Serializable] attribute 
    //See http://msdn.microsoft.com/en-us/library/system.xml.serialization.xmlserializer.aspx for supported types.
    
    /// <summary>
    /// A class for serializing and un-serializing object to and from XML (and binary).
    /// </summary>
    public static class ObjectXMLSerializer<T> where T:class
    {
        public static T Load(string path)
        {
            // A plain path means XML with no extra types, read from the normal file system.
            return _LoadFromDocumentFormat(null, path, null);
        }

        public static T Load(string path, SerializedFormat serializedFormat)
        {
            T serializableObject = default(T);

            switch (serializedFormat)
            {
                case SerializedFormat.Binary:
                    serializableObject = _LoadFromBinaryFormat(path, null);
                    break;                    
                case SerializedFormat.Document:
                default:
                    serializableObject = _LoadFromDocumentFormat(null, path, null);
                    break;
            }
            return serializableObject;
        }

        /// <summary>
        /// Extra types let the XML serializer handle derived or otherwise unknown types that appear
        /// in the object graph.
        /// </summary>
        public static T Load(string path, Type[] extraTypes)
        {
            return _LoadFromDocumentFormat(extraTypes, path, null);
        }

        /// <summary>
        /// The name is resolved inside the given isolated storage store; passing null for the store
        /// behaves the same as the plain path overload.
        /// </summary>
        public static T Load(string fileName, IsolatedStorageFile isolatedStorageDirectory)
        {
            return _LoadFromDocumentFormat(null, fileName, isolatedStorageDirectory);
        }

        public static T Load(string fileName, IsolatedStorageFile isolatedStorageDirectory, SerializedFormat serializedFormat)
        {
            T serializableObject = default(T);

            switch (serializedFormat)
            {
                case SerializedFormat.Binary:
                    serializableObject = _LoadFromBinaryFormat(fileName, isolatedStorageDirectory);
                    break;
                case SerializedFormat.Document:
                default:
                    serializableObject = _LoadFromDocumentFormat(null, fileName, isolatedStorageDirectory);
                    break;
            }
            return serializableObject;
        }

        public static T Load(string fileName, IsolatedStorageFile isolatedStorageDirectory, Type[] extraTypes)
        {
            return _LoadFromDocumentFormat(extraTypes, fileName, isolatedStorageDirectory);
        }

        public static void Save(T serializableObject, string path)
        {
            _SaveToDocumentFormat(serializableObject, null, path, null);
        }

        public static void Save(T serializableObject, string path, SerializedFormat serializedFormat)
        {
            switch (serializedFormat)
            {
                case SerializedFormat.Binary:
                    _SaveToBinaryFormat(serializableObject, path, null);
                    break;
                case SerializedFormat.Document:
                default:
                    _SaveToDocumentFormat(serializableObject, null, path, null);
                    break;
            }
        }

        public static void Save(T serializableObject, string path, Type[] extraTypes)
        {
            _SaveToDocumentFormat(serializableObject, extraTypes, path, null);
        }

        public static void Save(T serializableObject, string fileName, IsolatedStorageFile isolatedStorageDirectory)
        {
            _SaveToDocumentFormat(serializableObject, null, fileName, isolatedStorageDirectory);
        }

        public static void Save(T serializableObject, string fileName, IsolatedStorageFile isolatedStorageDirectory, SerializedFormat serializedFormat)
        {
            switch (serializedFormat)
            {
                case SerializedFormat.Binary:
                    _SaveToBinaryFormat(serializableObject, fileName, isolatedStorageDirectory);
                    break;
                case SerializedFormat.Document:
                default:
                    _SaveToDocumentFormat(serializableObject, null, fileName, isolatedStorageDirectory);
                    break;
            }
        }

        public static void Save(T serializableObject, string fileName, IsolatedStorageFile isolatedStorageDirectory, Type[] extraTypes)
        {
            _SaveToDocumentFormat(serializableObject, extraTypes, fileName, isolatedStorageDirectory);
        }

        private static FileStream _CreateFileStream(IsolatedStorageFile isolatedStorageFolder, string path)
        {
            FileStream fileStream = null;

            if (isolatedStorageFolder == null)
            {
                // OpenOrCreate serves both load and save; loading a missing binary file therefore
                // creates an empty file, and the deserializer then throws on the empty stream.
                fileStream = new FileStream(path, FileMode.OpenOrCreate);
            }
            else
            {
                fileStream = new IsolatedStorageFileStream(path, FileMode.OpenOrCreate, isolatedStorageFolder);
            }
            return fileStream;
        }

        private static T _LoadFromBinaryFormat(string path, IsolatedStorageFile isolatedStorageFolder)
        {
            T serializableObject = default(T);

            using (FileStream fileStream = ObjectXMLSerializer<T>._CreateFileStream(isolatedStorageFolder, path))
            {
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                // The as cast turns a deserialized object of another type into null instead of
                // throwing.
                serializableObject = binaryFormatter.Deserialize(fileStream) as T;
            }
            return serializableObject;
        }

        private static T _LoadFromDocumentFormat(Type[] extraTypes, string path, IsolatedStorageFile isolatedStorageFolder)
        {
            T serializableObject = default(T);

            using (TextReader streamReader = _CreateTextReader(isolatedStorageFolder, path))
            {
                XmlSerializer xmlSerializer = _CreateXmlSerializer(extraTypes);
                // As with binary loading, a document whose root is not a T yields null here rather
                // than an exception from the cast.
                serializableObject = xmlSerializer.Deserialize(streamReader) as T;
            }
            return serializableObject;
        }

        private static TextReader _CreateTextReader(IsolatedStorageFile isolatedStorageFolder, string path)
        {
            TextReader streamReader = null;

            if (isolatedStorageFolder == null)
            {
                // StreamReader detects the encoding from a byte order mark and reads UTF-8
                // otherwise; a missing file throws here.
                streamReader = new StreamReader(path);
            }
            else
            {
                // The isolated storage stream is owned by the reader and is closed when the reader
                // is disposed.
                streamReader = new StreamReader(new IsolatedStorageFileStream(path, FileMode.Open, isolatedStorageFolder));
            }
            return streamReader;
        }

        private static TextWriter _CreateTextWriter(IsolatedStorageFile isolatedStorageFolder, string path)
        {
            TextWriter streamWriter = null;

            if (isolatedStorageFolder == null)
            {
                // A StreamWriter on a path overwrites any existing file, matching FileMode.Create
                // in the isolated storage branch, so XML saves need no truncation.
                streamWriter = new StreamWriter(path);
            }
            else
            {
                streamWriter = new StreamWriter(new IsolatedStorageFileStream(path, FileMode.Create, isolatedStorageFolder));
            }
            return streamWriter;
        }

        /// <summary>
        /// A null extraTypes uses the single-type constructor; any non-null array, even an empty
        /// one, is passed through as it is.
        /// </summary>
        private static XmlSerializer _CreateXmlSerializer(Type[] extraTypes)
        {
            Type type = typeof(T);
            XmlSerializer xmlSerializer = null;
         
            if (extraTypes != null)
            {
                xmlSerializer = new XmlSerializer(type, extraTypes);
            }
            else
            {
                xmlSerializer = new XmlSerializer(type);
            }
            return xmlSerializer;
        }

        private static void _SaveToDocumentFormat(T serializableObject, Type[] extraTypes, string path, IsolatedStorageFile isolatedStorageFolder)
        {
            using (TextWriter streamWriter = _CreateTextWriter(isolatedStorageFolder, path))
            {
                XmlSerializer xmlSerializer = _CreateXmlSerializer(extraTypes);
                xmlSerializer.Serialize(streamWriter, serializableObject);
            }
        }

        private static void _SaveToBinaryFormat(T serializableObject, string path, IsolatedStorageFile isolatedStorageFolder)
        {
            using (FileStream fileStream = _CreateFileStream(isolatedStorageFolder, path))
            {
                // The stream opens an existing file as it is, so it is cut before writing.
                fileStream.SetLength(0);
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                binaryFormatter.Serialize(fileStream, serializableObject);
            }
        }
    }
}
