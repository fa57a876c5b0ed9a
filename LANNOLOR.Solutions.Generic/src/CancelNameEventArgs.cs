/*
 * Cancelable event arguments carrying a name; handlers can set Cancel, while the name stays
 * read-only.
 */
using System.ComponentModel;

namespace LANNOLOR.Solutions.Generic
{
    public class CancelNameEventArgs : CancelEventArgs
    {
        private string _name;

        public CancelNameEventArgs(string name)
        {
            _name = name;
        }

        public string Name
        {
            get { return _name; }
        }
    }
}
