/*
 * Holds an item's state as a type plus a free description text, and derives the shown description
 * from both.
 */
using System;

namespace LANNOLOR.Solutions.Generic
{
    #region Structures

    /// <summary>
    /// Used to store the state of an item.
    /// </summary>
    public struct State
    {
        string _description;
        public StateType Type { get; set; }
        public string Description
        {
            get
            {
                // Ready and Closing always show their fixed text and ignore the stored one; other
                // types show the stored text, or Generic.StateType_Running when none was set.
                if (Type == StateType.Ready)
                    return Generic.StateType_Ready;
                else
                    if (Type == StateType.Closing)
                        return Generic.StateType_Closing;
                    else
                        return _description == null ? Generic.StateType_Running : _description;
            }
            set
            {
                _description = value;
            }
        }
    }
    #endregion
}
