using System;
using System.Xml;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Allows DSSParameters to be serialized to XmlElements and deserialized from XmlElements.
    /// Serialize and Deserialize are a reflection of each other an must allow the implementing object to get to 
    /// the same state if they are serialized and deserialized in sequence.
    /// </summary>
    public interface IDssSerializable
    {
				/// <summary>
				/// Raised when the object changes so owners can set IsModified.
				/// </summary>
				event EventHandler Modified;

        //checks if an object has been modified.
        bool IsModified { get; set; }
        //deserialize from an XmlElement.
        void Deserialize(System.Xml.XmlElement xmlElement);
        //Serialize to an XmlElement.
        void Serialize(XmlElement xmlElement);
    }
}
