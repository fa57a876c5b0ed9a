/*
 * Data transfer object that holds an identifier with a string key and value.
 */
namespace LANNOLOR.Solutions.Generic.Interfaces
{
    public interface IDssAdmin : IDTO
    {
        object Id { get; set; }
        string Key { get; set; }
        string Value { get; set; }

    }
}
