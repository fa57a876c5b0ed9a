/*
 * A list of KeyValuePair entries whose ToString shows only its type name.
 */
using System.Collections.Generic;
using System.Xml.Serialization;


namespace LANNOLOR.Solutions.Generic
{
    public class KeyValuePairCollection : List<KeyValuePair>
    {
         public override string ToString()
        {
            return this.GetType().Name;
        }
    }
}
