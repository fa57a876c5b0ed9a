/*
 * Declares the event handler delegates and argument classes used by control and container events,
 * carrying either a name or a control to the handler.
 */
using System;
using System.ComponentModel;

namespace LANNOLOR.Solutions.Generic
{
    #region Event argument classes

    public delegate void NameEventHandler(object sender, NameEventArgs e);
    public delegate void NameCancelEventHandler(object sender, CancelNameEventArgs e);
    public delegate void CancelControlEventHandler(object sender, CancelControlEventArgs e);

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

    /// <summary>
    /// Inherits the Cancel flag from CancelEventArgs, so a handler can veto the pending action on
    /// the given control by setting it.
    /// </summary>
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
