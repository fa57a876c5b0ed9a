#region

using System;
using System.Diagnostics;
using System.Security;

#endregion

namespace LANNOLOR.Solutions.Generic
{
/// <summary>
/// Class for working with the Windows Event Log.
/// </summary>
public static class DssEventLog
{
/// <summary>
/// Creates an information event in the Event Log.
/// </summary>
/// <param name="informationmessage"><see cref="String"/> Information message of the event.</param>
public static void CreateInformationEvent(string informationmessage)
{
try
{
string informationSourceName = Generic.SourceName;
if (_CheckEventSource(informationSourceName))
{
EventLog e = new EventLog { Source = informationSourceName };

informationmessage =
"***************\n" +
Generic.Information +
"\n***************\n\n" +
informationmessage +
"\n\n\n**********\n" +
Generic.User +
"\n**********\n\n" +
Environment.UserDomainName + @"\" +
Environment.UserName +
"\n";

// Event ids 1, 2 and 3 tell information, warning and error entries apart; the category is always
// 0.
e.WriteEntry(
informationmessage,
EventLogEntryType.Information, 1, (Int16)0);
e.Dispose();
}
else
{
// When the source was missing, _CheckEventSource has just created it and returned false, so this
// call re-enters. The entry is written only on a call where the source already exists.
CreateInformationEvent(informationmessage);
}
}
catch
{
// Any exception, including one from the write itself, ends in a dialog and is not rethrown, so the
// caller never sees it.
Message.ShowSystemErrorDialog(Generic.InvalidOperationExceptionErrorMessage,
Generic.InvalidOperationExceptionCaption);
}
}

/// <summary>
/// Creates a warning event in the Event Log.
/// </summary>
/// <param name="warningmessage"><see cref="String"/> Warning message of the event.</param>
public static void CreateWarningEvent(string warningmessage)
{
try
{
string warningSourceName = Generic.WarningSourceName;
if (_CheckEventSource(warningSourceName))
{
// Create an instance of EventLog
EventLog e = new EventLog { Source = warningSourceName };

warningmessage =
"***************\n" +
Generic.Warning +
"\n***************\n\n" +
warningmessage +
"\n\n\n**********\n" +
Generic.User +
"\n**********\n\n" +
Environment.UserDomainName + @"\" +
Environment.UserName +
"\n";

e.WriteEntry(
warningmessage,
EventLogEntryType.Warning, 2, (Int16)0);
e.Dispose();

}
else
{
CreateWarningEvent(warningmessage);
}
}
catch
{
Message.ShowWarningDialog(Generic.InvalidOperationExceptionErrorMessage,
Generic.InvalidOperationExceptionCaption);
}
}

/// <summary>
/// Creates a system error event in the Event Log.
/// </summary>
/// <param name="errormessage"><see cref="String"/> Error message of the event.</param>
/// <param name="stacktrace"><see cref="String"/> The stacktrace of the error event.</param>
/// <param name="reinvokesteps">The steps to the error, to make it occur again.</param>
public static void CreateSystemErrorEvent(string errormessage, string stacktrace, string reinvokesteps)
{
try
{
string systemErrorSourceName = Generic.SystemErrorSourceName;
if (_CheckEventSource(systemErrorSourceName))
{
// Create an instance of EventLog
EventLog e = new EventLog { Source = systemErrorSourceName };

errormessage =
"***************\n" +
Generic.SystemError +
"\n***************\n\n" +
errormessage +
"\n\n\n**********\n" +
Generic.User +
"\n**********\n\n" +
Environment.UserDomainName + @"\" +
Environment.UserName +
"\n\n\n***************\n" +
Generic.StackTrace +
"\n***************\n\n" +
stacktrace +
"\n\n\n******************************\n" +
Generic.StepsToReinvoke +
"\n******************************\n\n" +
reinvokesteps +
"\n";

e.WriteEntry(
errormessage,
EventLogEntryType.Error, 3, (Int16)0);
e.Dispose();

}
else
{
CreateSystemErrorEvent(errormessage, stacktrace, reinvokesteps);
}
}
catch
{
Message.ShowWarningDialog(Generic.InvalidOperationExceptionErrorMessage,
Generic.InvalidOperationExceptionCaption);
}
}

/// <summary>
/// Check the local Event Log for the applications source.
/// </summary>
/// <param name="source"><see cref="String"/> Name of the event source.</param>
/// <returns>True if the correct EventSource exist.</returns>
private static bool _CheckEventSource(string source)
{
try
{
// SourceExists and CreateEventSource can need administrative rights; a SecurityException is caught
// below.
if (!EventLog.SourceExists(source))
{
//An event log source should not be created and immediately used.
//There is a latency time to enable the source, it should be created
//prior to executing the application that uses the source.
EventLog.CreateEventSource(source, Generic.EventLogSource);
Console.WriteLine(Generic.CreatedEventSource, source);
Console.WriteLine(Generic.ExitingEventSource, source);
// false tells the caller the source is new and has not been used yet.
return false;
}
return true;
}
catch (SecurityException)
{
Message.ShowWarningDialog(string.Format(Generic.SecurityExceptionErrorMessage, "\n"),
Generic.SecurityExceptionErrorCaption);
// After the dialog, true is returned, so the caller writes the entry once and does not re-enter;
// a write that fails shows its own dialog.
return true;
}
}
}
}
