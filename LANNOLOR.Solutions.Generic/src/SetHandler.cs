/*
 * Callback type that receives a source object and an untyped value.
 */
namespace LANNOLOR.Solutions.Generic
{
    public delegate void SetHandler(object source, object value);
}
