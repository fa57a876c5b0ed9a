/*
 * Immutable pair of a property name and an optional index object; the name-only constructor leaves
 * the index null, and default(Property) leaves both fields null.
 */
using System;

namespace LANNOLOR.Solutions.Generic
{
    public struct Property
    {
        private readonly object _index;
        private readonly string _name;

        public Property(string name)
        {
            _name = name;
            _index = null;
        }

        public Property(string name, object index): this(name)
        {
            _index = index;
        }

        public object Index
        {
            get { return _index; }
        }

        public string Name
        {
            get { return _name; }
        }
    }
}
