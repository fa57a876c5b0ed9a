using System;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Interface for an object to support self-management of persistence.
    /// </summary>
    public interface ISelfPersistable
    {
        /// <summary>
        /// Each operation returns a bool for success instead of throwing.
        /// </summary>
        bool Create();
        bool Update();
        bool Delete();
        /// <summary>
        /// Fires when IsModified flips.
        /// </summary>
        event EventHandler IsModifiedChanged;
        bool IsModified { get; }
    }
}
