/*
 * Routes user-facing dialogs through static delegates that the host application assigns, and draws
 * no UI itself. Each Show method checks its matching delegate property and, when one is set,
 * forwards its arguments and returns the handler's result. Without a delegate, every method except
 * ShowInformationDialog throws NotImplementedException. ShowInformationDialog writes the message
 * through DssEntlib.LogWrite instead. The delegates live in static fields with no locking, so one
 * assignment serves every caller in the process until it is replaced, and a host should set them
 * before any dialog is requested.
 */
using System;
using System.Windows.Forms;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    ///     Wrapper class for showing message outside of a web application.
    /// </summary>
    public static class Message
    {
        #region Delegate definitions

        /// <summary>
        /// Two-argument confirmation handler; the three-argument ShowConfirmationDialog uses the
        /// separate overloaded type below, so each must be assigned on its own.
        /// </summary>
        public delegate DialogResult ShowConfirmationDelegateType(string Message, string Caption);

        /// <summary>
        /// Receives the option labels and returns an int that ShowCustomMessageDialog hands back
        /// unchanged to its caller.
        /// </summary>
        public delegate int ShowCustomMessageDelegateType(string ErrorMessage, string Title, string[] options);

        /// <summary>
        /// The exception may be null: DssTraceFormatter.Format passes null along with only the log
        /// message text.
        /// </summary>
        public delegate void ShowExceptionDelegateType(string message, Exception exception);

        public delegate void ShowInformationDelegateType(string Message, string Caption);

        /// <summary>
        /// Used only by the three-argument ShowConfirmationDialog, which passes defaultButton
        /// through unchanged.
        /// </summary>
        public delegate DialogResult ShowOverloadedConfirmationDelegateType(string Message, string Caption, int defaultButton);

        /// <summary>
        /// Takes the error text and stack trace as plain strings rather than an Exception object.
        /// </summary>
        public delegate void ShowSystemErrorDelegateType(string ErrorMessage, string StackTrace);

        public delegate DialogResult ShowUserInputErrorDelegateType(string Message, string Caption);

        public delegate DialogResult ShowWarningDelegateType(string Message, string Caption);

        #endregion

        /// <summary>
        /// Backing fields for the public delegate properties; a null field means no host handler is
        /// installed.
        /// </summary>
        private static ShowWarningDelegateType _delegateWarning;
        private static ShowConfirmationDelegateType _delegateConfirmation;
        private static ShowOverloadedConfirmationDelegateType _delegateOverloadedConfirmation;
        private static ShowUserInputErrorDelegateType _delegateUserInputError;
        private static ShowSystemErrorDelegateType _delegateSystemError;
        private static ShowCustomMessageDelegateType _delegateCustomMessage;
        private static ShowInformationDelegateType _delegateInformation;
        private static ShowExceptionDelegateType _delegateException;


        /// <summary>
        /// Returns the handler's int as is; with no handler this throws NotImplementedException
        /// rather than returning a default choice.
        /// </summary>
        public static int ShowCustomMessageDialog(string errormessage, string title, string[] options)
        {
            if (ShowCustomMessageDelegate != null)
            {
                return ShowCustomMessageDelegate(errormessage, title, options);
            }
            throw new NotImplementedException();
        }


        /// <summary>
        ///     Shows a warning message.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="caption"></param>
        public static DialogResult ShowWarningDialog(string message, string caption)
        {
            // Returns the handler's DialogResult directly; with no handler the method throws, so
            // the caller gets no result at all.
            if (ShowWarningDelegate != null)
            {
                return ShowWarningDelegate(message, caption);
            }
            throw new NotImplementedException();
        }


        /// <summary>
        ///     Shows a confirmation dialog with YES and NO buttons.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="caption"></param>
        public static DialogResult ShowConfirmationDialog(string message, string caption)
        {
            // Only ShowConfirmationDelegate is consulted here; an assigned
            // ShowOverloadedConfirmationDelegate does not make this overload work.
            if (ShowConfirmationDelegate != null)
            {
                return ShowConfirmationDelegate(message, caption);
            }
            throw new NotImplementedException();
        }


        /// <summary>
        ///     Shows a confirmation dialog with YES and NO buttons.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="caption"></param>
        public static DialogResult ShowConfirmationDialog(string message, string caption, int defaultButton)
        {
            if (ShowOverloadedConfirmationDelegate != null)
            {
                return ShowOverloadedConfirmationDelegate(message, caption, defaultButton);
            }
            throw new NotImplementedException();
        }


        /// <summary>
        ///     Shows an information message.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="caption"></param>
        public static void ShowInformationDialog(string message, string caption)
        {
            // The one dialog with a fallback: with no handler the message is written to the log,
            // and the caption is dropped.
            if (ShowInformationDelegate != null)
            {
                ShowInformationDelegate(message, caption);
            }
            else
            {
                DssEntlib.LogWrite(message);
            }
        }


        /// <summary>
        ///     Shows a user input error message.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="caption"></param>
        public static DialogResult ShowUserInputErrorDialog(string message, string caption)
        {
            // Same pattern as the warning dialog: the handler's DialogResult is returned,
            // otherwise NotImplementedException.
            if (ShowUserInputErrorDelegate != null)
            {
                return ShowUserInputErrorDelegate(message, caption);
            }
            throw new NotImplementedException();
        }


        /// <summary>
        ///     Shows a system error message.
        /// </summary>
        /// <param name="errormessage"></param>
        /// <param name="stacktrace"></param>
        public static void ShowSystemErrorDialog(string errormessage, string stacktrace)
        {
            if (ShowSystemErrorDelegate != null)
            {
                ShowSystemErrorDelegate(errormessage, stacktrace);
            }
            else
            {
                throw new NotImplementedException();
            }
        }


        /// <summary>
        ///     Shows an exception.
        /// </summary>
        /// <param name="message"></param>
        public static void ShowExceptionDialog(string message, Exception exception)
        {
            // DssTraceFormatter.Format calls this while holding its lock when ReportExceptions is
            // set and the message contains "Exception"; with no handler, that formatting call
            // throws.
            if (ShowExceptionDelegate != null)
            {
                ShowExceptionDelegate(message, exception);
            }
            else
            {
                throw new NotImplementedException();
            }
        }


        /// <summary>
        ///     custom MessageBox event
        /// </summary>
        public static ShowWarningDelegateType ShowWarningDelegate
        {
            // Assigning null removes the handler, after which ShowWarningDialog throws again.
            get { return _delegateWarning; }
            set { _delegateWarning = value; }
        }


        /// <summary>
        ///     custom MessageBox event [for Yes/No cases]
        /// </summary>
        public static ShowConfirmationDelegateType ShowConfirmationDelegate
        {
            get { return _delegateConfirmation; }
            set { _delegateConfirmation = value; }
        }


        /// <summary>
        ///     custom MessageBox event [for Yes/No cases]
        /// </summary>
        public static ShowOverloadedConfirmationDelegateType ShowOverloadedConfirmationDelegate
        {
            get { return _delegateOverloadedConfirmation; }
            set { _delegateOverloadedConfirmation = value; }
        }

        /// <summary>
        ///     custom MessageBox event
        /// </summary>
        public static ShowUserInputErrorDelegateType ShowUserInputErrorDelegate
        {
            get { return _delegateUserInputError; }
            set { _delegateUserInputError = value; }
        }


        /// <summary>
        ///     custom MessageBox event
        /// </summary>
        public static ShowSystemErrorDelegateType ShowSystemErrorDelegate
        {
            get { return _delegateSystemError; }
            set { _delegateSystemError = value; }
        }


        /// <summary>
        ///     custom MessageBox event
        /// </summary>
        public static ShowCustomMessageDelegateType ShowCustomMessageDelegate
        {
            get { return _delegateCustomMessage; }
            set { _delegateCustomMessage = value; }
        }


        /// <summary>
        ///     custom MessageBox event
        /// </summary>
        public static ShowInformationDelegateType ShowInformationDelegate
        {
            get { return _delegateInformation; }
            // The field is static, so replacing this delegate changes the behavior of every later
            // ShowInformationDialog call in the process.
            set { _delegateInformation = value; }
        }


        /// <summary>
        ///     custom MessageBox event
        /// </summary>
        public static ShowExceptionDelegateType ShowExceptionDelegate
        {
            get { return _delegateException; }
            set { _delegateException = value; }
        }
    }
}
