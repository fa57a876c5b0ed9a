using System;
using System.Runtime.InteropServices;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Represents the user32.dll extrenal library.
    /// </summary>
    /// <remarks>Contains wrappers for clipboard functions.</remarks>
    public class User32
    {
        /// <summary>
        /// Adds the specified window to the chain of clipboard viewers. Clipboard viewer windows receive a
        ///  <see cref="WMessages.WM_DRAWCLIPBOARD">WM_DRAWCLIPBOARD</see> message 
        /// whenever the content of the clipboard changes. 
        /// </summary>
        /// <param name="hWnd">A handle to the window to be added to the clipboard viewer chain.</param>
        /// <returns>If the function succeeds, the return value identifies the next window in the clipboard viewer
        /// chain. An application should keep the handle to these clipboard viewers locally but should not change it. 
        /// If an error occurs, the return value is NULL.</returns>
        /// <remarks>When an application calls the <see cref="LANNOLOR.Solutions.Generic.User32.SetClipboardViewer">SetClipboardViewer</see> function, 
        /// the system adds the window that the hWnd parameter identifies to the chain of clipboard viewers. 
        /// The WM_DRAWCLIPBOARD message is passed first to the window whose handle is returned by 
        /// SetClipboardViewer. The application returns the message to the clipboard manager through the 
        /// <see cref="LANNOLOR.Solutions.Generic.User32.SendMessage">SendMessage</see> function.
        /// <para>
        /// To remove the application from the clipboard viewer chain, the 
        /// <see cref="LANNOLOR.Solutions.Generic.User32.ChangeClipboardChain">ChangeClipboardChain</see> function must be called with the handle 
        /// returned by SetClipboardViewer.
        /// </para>
        /// <para>
        /// If an error occurs, an application should call the 
        /// <see cref="LANNOLOR.Solutions.Generic.User32.ChangeClipboardChain">ChangeClipboardChain</see> function to remove the window from the 
        /// chain of viewers.
        /// </para>
        /// </remarks>
        /// <seealso cref="LANNOLOR.Solutions.Generic.User32.ChangeClipboardChain">ChangeClipboardChain</seealso>
        /// <seealso cref="LANNOLOR.Solutions.Generic.WMessages.WM_DRAWCLIPBOARD">WM_DRAWCLIPBOARD Message</seealso>
        /// <seealso cref="LANNOLOR.Solutions.Generic.WMessages.WM_CHANGECBCHAIN">WM_CHANGECBCHAIN Message</seealso>
        /// <seealso cref="LANNOLOR.Solutions.Generic.User32.SendMessage">SendMessage</seealso>
        [DllImport("User32.dll", EntryPoint="SetClipboardViewer", CharSet=CharSet.Auto)]
        public static extern IntPtr SetClipboardViewer(IntPtr hWnd);

        /// <summary>
        /// Removes a specified window from the chain of clipboard viewers.
        /// </summary>
        /// <param name="hWndRemove">A handle to the window to be removed from the clipboard 
        /// viewer chain.</param>
        /// <param name="hWndNewNext">A handle to the window that follows the hWndRemove window in the clipboard viewer
        /// chain.</param>
        /// <remarks>The ChangeClipboardChain function notifies all windows in the clipboard viewer chain that the
        /// hWndRemove window is being removed from it. This notification is sent by passing the 
        /// <see cref="LANNOLOR.Solutions.Generic.WMessages.WM_CHANGECBCHAIN">WM_CHANGECBCHAIN</see> message to the first 
        /// window in the clipboard viewer chain with hWndRemove as the first parameter of the message and hWndNewNext 
        /// as the second parameter. A clipboard viewer window must pass this message to the next window in the chain, 
        /// unless it is the window specified by hWndRemove, in which case the clipboard viewer should save the value 
        /// of the hWndNewNext parameter and return 0.</remarks>
        /// <seealso cref="LANNOLOR.Solutions.Generic.User32.SetClipboardViewer">SetClipboardViewer</seealso>
        /// <seealso cref="LANNOLOR.Solutions.Generic.WMessages.WM_CHANGECBCHAIN">WM_CHANGECBCHAIN</seealso>
        /// <seealso cref="LANNOLOR.Solutions.Generic.WMessages.WM_DESTROYCLIPBOARD">WM_DESTROYCLIPBOARD</seealso>
        /// <seealso cref="LANNOLOR.Solutions.Generic.User32.SendMessage">SendMessage</seealso>
        [DllImport("User32.dll", EntryPoint="ChangeClipboardChain", CharSet=CharSet.Auto)]
        public static extern bool ChangeClipboardChain(IntPtr hWndRemove, IntPtr hWndNewNext);

        /// <summary>
        /// Sends the specified message to a window or windows.
        /// </summary>
        /// <param name="hwnd">A handle to the window whose window procedure is to receive the message.</param>
        /// <param name="wMsg">The message to be send. For a list of system-provided messages, see 
        /// <see cref="LANNOLOR.Solutions.Generic.WMessages">WMessages Class</see>.</param>
        /// <param name="wParam">Specifies which data is passed through the wParam parameter.</param>
        /// <param name="lParam">Specifies which data is passed through the lParam parameter.</param>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        public static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);
    }
}
