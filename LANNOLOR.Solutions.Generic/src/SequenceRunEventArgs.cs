using System;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Event argument class for sequenceRunevents
    /// </summary>
    public class SequenceRunEventArgs : EventArgs
    {
        private RunOption _sequenceRunOption;

        /// <summary>
        /// Contstructor
        /// </summary>
        /// <param name="sequenceRunOption">The RunOptions in use</param>
        public SequenceRunEventArgs(RunOption sequenceRunOption)
        {
            // The run option is fixed at construction, and with no setter every handler of the
            // event sees the same option.
            _sequenceRunOption = sequenceRunOption;
        }

        /// <summary>
        /// Returns the RunOption in use
        /// </summary>
        public RunOption SequenceRunOption
        {
            get { return _sequenceRunOption; }
        }
    }
}
