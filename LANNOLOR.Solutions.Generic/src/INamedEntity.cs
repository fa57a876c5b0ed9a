
/*
 * Entity that adds a readable and writable Name to IEntity.
 */
namespace LANNOLOR.Solutions.Generic
{
    public interface INamedEntity : IEntity
    {
        string Name { get; set; }
    }
}
