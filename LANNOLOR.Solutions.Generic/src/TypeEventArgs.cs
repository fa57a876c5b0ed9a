/*
 * Event arguments carrying a single Type, fixed at construction and exposed read-only.
 */
using System;

namespace LANNOLOR.Solutions.Generic
{
    public class TypeEventArgs : EventArgs
    {
        private Type _type;

        public TypeEventArgs(Type type)
        {
            _type = type;
        }

        public Type Type
        {
            get { return _type; }
        }
    }
    
}
