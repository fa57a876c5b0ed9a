using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;
using System.Collections.Specialized;
using System.Diagnostics;
using System;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Custom DSS trace logging formatter
    /// </summary>
    [ConfigurationElementType(typeof(CustomFormatterData))]
    public class DssTraceFormatter : ILogFormatter
    {
        /// <summary>
        /// To use in case the formatter should show pop up dialogs with exceptions when a log write request occurs.
        /// </summary>
        public static bool ReportExceptions { get { return _reportExceptions; } set { _reportExceptions = value; } }

        /// <summary>
        /// Will log the system parameters (time, ticks etc.). If set to true, results in additional logging
        /// legacy setup log parameters "yes/no"
        /// </summary>
        private bool _logPerformance = false;
        /// <summary>
        /// Use in case the formatter should show pop up dialogs with exceptions when a log write request occurs.
        /// </summary>
        private static bool _reportExceptions = false;

        /// <summary>
        /// The lock is per instance, while the static ReportExceptions switch is shared by every
        /// formatter in the process.
        /// </summary>
        private object _lock = new object();

        /// <summary>
        /// Constructor
        /// </summary>
        public DssTraceFormatter(NameValueCollection nvc)
        {
            string key;
            string value;

            foreach (string s in nvc.AllKeys)
            {
                key = s;
                value = nvc[key];

                // Only the key "performance" with the value "yes" matters, and both are compared
                // case-insensitively. Other keys are ignored.
                if (string.Compare(key, "performance", true) == 0 && string.Compare(value, "yes", true) == 0) _logPerformance = true;
            }
        }

        public string Format(LogEntry log)
        {
            lock (_lock)
            {
                // Time is read when the entry is formatted, not taken from the entry itself.
                string message = string.Empty;

                // First standard data...
                message += "Time: " + System.DateTime.Now.ToString();
                message += "\nMessage: " + log.Message;

                // Then in case additional performance data is requested append this
                if (_logPerformance)
                {
                    message += "\nTicks: " + System.DateTime.Now.Ticks;
                    message += "\nWorking set: " + Process.GetCurrentProcess().WorkingSet64;
                }

                // Show error dialog if necessary
                if (_reportExceptions && log.Message.IndexOf("Exception") != -1)
                {
                    // Triggered when the message contains "Exception", case-sensitively. With no
                    // exception delegate registered in Message, this throws
                    // NotImplementedException out of Format.
                    Message.ShowExceptionDialog(log.Message, null);
                }

                return message;
            }
        }
    }
}
