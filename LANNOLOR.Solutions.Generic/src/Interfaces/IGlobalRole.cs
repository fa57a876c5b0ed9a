/*
 * Named data transfer object that links a role identifier to a user identifier.
 */
namespace LANNOLOR.Solutions.Generic.Interfaces
{
    public interface IGlobalRole : IDTO, INamedEntity
    {
        object Id { get; set; }
        object UserId { get; set; }
    }
}
