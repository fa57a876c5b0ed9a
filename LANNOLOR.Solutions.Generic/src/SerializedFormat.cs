/*
 * Serialization format choice: Binary, the default zero value, or Document.
 */
namespace LANNOLOR.Solutions.Generic
{
    public enum SerializedFormat
    {
        Binary,
        Document
    }
}
