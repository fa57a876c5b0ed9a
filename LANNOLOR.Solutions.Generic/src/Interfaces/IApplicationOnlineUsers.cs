/*
 * Exposes the list of online user names, with events for changes to that list and for logoff
 * warnings.
 */
using System;
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic.Interfaces
{
    public interface IApplicationOnlineUsers
    {
        List<string> OnlineUsers { get; }
        event EventHandler<NameEventArgs> OnlineUsersChanged;

        event EventHandler<NameEventArgs> WarnUsersToLogoff;
    }
}
