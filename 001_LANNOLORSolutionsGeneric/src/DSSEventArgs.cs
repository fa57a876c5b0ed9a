using System;
using System.ComponentModel;

namespace LANNOLOR.Solutions.Generic
{
    #region Event argument classes

    public class NameEventArgs : EventArgs
    {
        private string _name;
        public NameEventArgs(string name)
        {
            _name = name;
        }
        public string Name
        {
            get { return _name; }
        }
    }

    public class CancelControlEventArgs : CancelEventArgs
    {
        private IControl _control;
        public CancelControlEventArgs(IControl control)
        {
            _control = control;
        }
        public IControl Control
        {
            get { return _control; }
        }
    }

    #endregion
}
