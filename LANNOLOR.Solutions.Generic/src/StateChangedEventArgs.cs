using System;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Event argument class for state changed events
    /// </summary>
    public class StateChangedEventArgs : EventArgs
    {
        private State _state;

        /// <summary>
        /// Contstructor
        /// </summary>
        /// <param name="state">The state</param>
        public StateChangedEventArgs(State state)
        {
            // The state is captured at construction, and State is read-only, so every handler sees
            // the same value.
            _state = state;
        }

        /// <summary>
        /// Returns the state
        /// </summary>
        public State State
        {
            get { return _state; }
        }
    }
}
