/*
 * Fixed user-facing texts for failed logins. These are const strings, so C# copies them into each
 * assembly that uses them, and changing a text means rebuilding those assemblies too.
 */
namespace LANNOLOR.Solutions.Generic
{
		public struct DSSLoginFailedExceptionMessages
		{
				public const string ServerNameNotIdentified = "Server name could not be identified. Please verify in configuration file and restart application.";
				public const string NetworkNotFound = "Network not available. Please restart application.";
				public const string ServerNotFound = "Database Server not found. Please restart application.";
		}
}
