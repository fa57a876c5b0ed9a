/*
 * Checks that Message routes each dialog call to the delegate the host registered for it, passing
 * the arguments through and returning that delegate's result. Each test runs in its own domain,
 * since the delegates are static. The second test covers the fallbacks: an information dialog with
 * no delegate is written to the trace log, while other dialogs throw NotImplementedException.
 */
using System;
using System.IO;
using LANNOLOR.Solutions.Generic;
using Xunit;

namespace LANNOLOR.Tests
{
    /// <summary>
    /// The delegates are process-wide, so each test registers them in its own domain.
    /// </summary>
    public class MessageTests
    {
        [Fact]
        public void EachDialogGoesToTheRegisteredDelegate()
        {
            Isolated.Run(() =>
            {
                // Each delegate appends a tagged record, so one string shows which delegates ran
                // and in what order.
                var shown = "";
                Message.ShowWarningDelegate = (m, c) => { shown += "warning:" + m + c + ";"; return DialogResult.OK; };
                Message.ShowConfirmationDelegate = (m, c) => { shown += "confirm:" + m + c + ";"; return DialogResult.Yes; };
                // The overload with an extra number has its own delegate, and the number follows
                // its tag: c, 3 and 2 give confirm2:c3.
                Message.ShowOverloadedConfirmationDelegate = (m, c, b) => { shown += "confirm" + b + ":" + m + c + ";"; return DialogResult.No; };
                Message.ShowUserInputErrorDelegate = (m, c) => { shown += "input:" + m + c + ";"; return DialogResult.Retry; };
                // The custom dialog returns an int, the delegate's chosen option, rather than a
                // DialogResult. The options are joined with / in the record.
                Message.ShowCustomMessageDelegate = (m, t, o) => { shown += "custom:" + m + t + string.Join("/", o) + ";"; return 1; };
                Message.ShowInformationDelegate = (m, c) => shown += "information:" + m + c + ";";
                Message.ShowSystemErrorDelegate = (m, s) => shown += "error:" + m + s + ";";
                Message.ShowExceptionDelegate = (m, e) => shown += "exception:" + m + e.Message + ";";

                Assert.Equal(DialogResult.OK, Message.ShowWarningDialog("a", "1"));
                Assert.Equal(DialogResult.Yes, Message.ShowConfirmationDialog("b", "2"));
                Assert.Equal(DialogResult.No, Message.ShowConfirmationDialog("c", "3", 2));
                Assert.Equal(DialogResult.Retry, Message.ShowUserInputErrorDialog("d", "4"));
                Assert.Equal(1, Message.ShowCustomMessageDialog("e", "5", new[] { "x", "y" }));
                Message.ShowInformationDialog("f", "6");
                Message.ShowSystemErrorDialog("g", "7");
                Message.ShowExceptionDialog("h", new Exception("8"));
                Assert.Equal("warning:a1;confirm:b2;confirm2:c3;input:d4;custom:e5x/y;information:f6;error:g7;exception:h8;", shown);
            });
        }

        [Fact]
        public void WithoutDelegatesInformationIsLoggedAndTheOthersThrow()
        {
            Isolated.Run(() =>
            {
                // Logging is set up first, so the fallback for the information dialog has a trace
                // file that can be read back.
                var trace = Isolated.InitializeLog();
                Message.ShowInformationDialog("information without a dialog", "caption");
                Assert.Contains("Message: information without a dialog", File.ReadAllText(trace));
                // Only the overload's own delegate serves it.
                Message.ShowConfirmationDelegate = (m, c) => DialogResult.Yes;
                // The two-argument confirmation delegate is set, yet the three-argument overload
                // still throws.
                Assert.Throws<NotImplementedException>(() => Message.ShowConfirmationDialog("m", "c", 1));
                Assert.Throws<NotImplementedException>(() => Message.ShowSystemErrorDialog("m", "s"));
            });
        }
    }
}
