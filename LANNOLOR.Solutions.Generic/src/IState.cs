/*
 * Holds a State and progress-bar visibility, and raises events when the state, the progress or the
 * visibility changes.
 */
using System;

namespace LANNOLOR.Solutions.Generic
{
    public interface IState
    {
        State State { get; set; }
        bool ProgressBarVisible { get; set; }
        event EventHandler<StateChangedEventArgs> StateChanged;
        event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        event EventHandler<ProgressBarVisiblEventArgs>
            ProgressBarVisibleChanged;
    }
}
