
/*
 * Tool list that also saves and loads a separate list of persisted tools.
 */
namespace LANNOLOR.Solutions.Generic
{
    public interface IToolListPersist : IToolList
    {
        IToolList PersistedTools { get; }
        void SavePersistedTools();
        void LoadPersistedTools();
    }
}
