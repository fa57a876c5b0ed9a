// Stand-in for Microsoft Enterprise Library (ExceptionHandling, ExceptionHandling.Logging),
// written from its callers in this tree (DssEntlib.cs); it is not the real library. Members that
// are extension methods in the real library are instance members here.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling
{
    /// <summary>
    /// Applies the current container's exception policies.
    /// </summary>
    public static class ExceptionPolicy
    {
        /// <summary>
        /// Runs the handlers of the first entry matching the exception's type or a base type, and
        /// returns whether the caller should rethrow. An unknown policy is a configuration error.
        /// </summary>
        public static bool HandleException(Exception exceptionToHandle, string policyName)
        {
            if (exceptionToHandle == null)
            {
                throw new ArgumentNullException("exceptionToHandle");
            }
            var container = EnterpriseLibraryContainer.Current;
            List<ExceptionTypeEntry> policy;
            if (policyName == null || !container.ExceptionHandling.Policies.TryGetValue(policyName, out policy))
            {
                throw new ConfigurationErrorsException("The exception policy '" + policyName + "' is not configured.");
            }
            for (var type = exceptionToHandle.GetType(); type != null; type = type.BaseType)
            {
                var entry = policy.Find(e => e.ExceptionType == type);
                if (entry != null)
                {
                    foreach (var handler in entry.Handlers)
                    {
                        handler.HandleException(exceptionToHandle, policyName, container.GetInstance<LogWriter>());
                    }
                    return entry.Rethrow;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// The exception handling section: policies by name.
    /// </summary>
    internal sealed class ExceptionHandlingSettings
    {
        public const string SectionName = "exceptionHandling";

        public ExceptionHandlingSettings()
        {
            Policies = new Dictionary<string, List<ExceptionTypeEntry>>();
        }

        public Dictionary<string, List<ExceptionTypeEntry>> Policies { get; private set; }
    }

    /// <summary>
    /// The handlers of one exception type in a policy, and whether to rethrow after them.
    /// </summary>
    internal sealed class ExceptionTypeEntry
    {
        public ExceptionTypeEntry(Type exceptionType)
        {
            ExceptionType = exceptionType;
            Handlers = new List<LoggingExceptionHandler>();
            Rethrow = true;
        }

        public Type ExceptionType { get; private set; }
        public List<LoggingExceptionHandler> Handlers { get; private set; }
        public bool Rethrow { get; set; }
    }

    /// <summary>
    /// Start of the fluent exception handling setup.
    /// </summary>
    public class ExceptionHandlingSettingsBuilder
    {
        internal ExceptionHandlingSettingsBuilder(ExceptionHandlingSettings settings)
        {
            Settings = settings;
        }

        internal ExceptionHandlingSettings Settings { get; private set; }

        public ExceptionPolicyBuilder GivenPolicyWithName(string name)
        {
            var policy = new List<ExceptionTypeEntry>();
            Settings.Policies[name] = policy;
            return new ExceptionPolicyBuilder(Settings, policy);
        }
    }

    /// <summary>
    /// A policy being configured. It goes on to further policies.
    /// </summary>
    public class ExceptionPolicyBuilder : ExceptionHandlingSettingsBuilder
    {
        private readonly List<ExceptionTypeEntry> _policy;

        internal ExceptionPolicyBuilder(ExceptionHandlingSettings settings, List<ExceptionTypeEntry> policy)
            : base(settings)
        {
            _policy = policy;
        }

        public ExceptionTypeBuilder ForExceptionType<T>() where T : Exception
        {
            var entry = new ExceptionTypeEntry(typeof(T));
            _policy.Add(entry);
            return new ExceptionTypeBuilder(this, entry);
        }
    }

    /// <summary>
    /// The handling of one exception type in a policy.
    /// </summary>
    public class ExceptionTypeBuilder
    {
        private readonly ExceptionPolicyBuilder _policy;
        private readonly ExceptionTypeEntry _entry;

        internal ExceptionTypeBuilder(ExceptionPolicyBuilder policy, ExceptionTypeEntry entry)
        {
            _policy = policy;
            _entry = entry;
        }

        /// <summary>
        /// Logs the exception with Error severity in the category.
        /// </summary>
        public ExceptionTypeBuilder LogToCategory(string categoryName)
        {
            _entry.Handlers.Add(new LoggingExceptionHandler(categoryName));
            return this;
        }

        /// <summary>
        /// HandleException returns true.
        /// </summary>
        public ExceptionPolicyBuilder ThenNotifyRethrow()
        {
            _entry.Rethrow = true;
            return _policy;
        }

        /// <summary>
        /// HandleException returns false.
        /// </summary>
        public ExceptionPolicyBuilder ThenDoNothing()
        {
            _entry.Rethrow = false;
            return _policy;
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Logging
{
    /// <summary>
    /// Writes a handled exception to a log category.
    /// </summary>
    public sealed class LoggingExceptionHandler
    {
        private readonly string _logCategory;

        internal LoggingExceptionHandler(string logCategory)
        {
            _logCategory = logCategory;
        }

        /// <summary>
        /// The message holds the policy, the exception's type and message, inner exceptions and
        /// stack trace.
        /// </summary>
        internal void HandleException(Exception exception, string policyName, LogWriter writer)
        {
            var entry = new LogEntry();
            entry.Message = "Exception of type '" + exception.GetType().FullName + "' handled by policy '"
                + policyName + "'.\n" + exception.ToString();
            entry.Severity = TraceEventType.Error;
            entry.Categories.Add(_logCategory);
            writer.Write(entry);
        }
    }
}
