
/*
 * Entity wrapper that also carries a settable shell reference.
 */
namespace LANNOLOR.Solutions.Generic.Interfaces
{
    public interface IEntityFacade : IEntityWrapper
    {
        IShell Shell { get; set; }
    }
}
