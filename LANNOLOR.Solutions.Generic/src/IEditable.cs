/*
 * Object with Save and Load and a modified flag; IsModifiedChanged is its change event.
 */
using System;

namespace LANNOLOR.Solutions.Generic
{
    public interface IEditable
    {
    		event EventHandler IsModifiedChanged;
    		bool IsModified { get; }

				void Save();
				void Load();
    }
}
