/*
 * Event argument types that hand a single control or data-series member to handlers, and a
 * class-level attribute listing output types. The data-series arguments derive from
 * CancelEventArgs, so a handler can set Cancel.
 */
namespace LANNOLOR.Solutions.Generic
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.ComponentModel;

    public class ControlEventArgs : EventArgs
    {
        private IControl _control;

        public ControlEventArgs(IControl control)
        {
            this._control = control;
        }

        public IControl Control
        {
            get { return this._control; }
        }
    }

    public class CancelDataSeriesMemberEventArgs : CancelEventArgs
    {
        private IDataSeriesMember _member;

        public CancelDataSeriesMemberEventArgs(IDataSeriesMember member)
        {
            this._member = member;
        }

        public IDataSeriesMember DataSeriesMember
        {
            get { return this._member; }
        }
    }


    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class TypeOfOutputAttribute : Attribute
    {
        private IList<Type> _typeOfOutput;

        public TypeOfOutputAttribute(Type[] typeofOutput)
        {
            // Copies the array into a new list, so later changes to the caller's array do not
            // reach the attribute; a null array makes the foreach throw.
            _typeOfOutput = new List<Type>();
            foreach (Type type in typeofOutput)
                _typeOfOutput.Add(type);
        }

        public IList<Type> TypeofOutput
        {
            get { return _typeOfOutput; }
        }

    }
}
