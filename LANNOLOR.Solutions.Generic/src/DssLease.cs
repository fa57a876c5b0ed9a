using System;
using System.Collections.Generic;
using System.Timers;
using System.IO;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using LANNOLOR.Solutions.Generic.Interfaces;

namespace LANNOLOR.Solutions.Generic
{
	#region DssLease Class

	/// <summary>
	/// Two kinds of lease: a temp-file lease tied to a live process and valid 90 seconds, and an
	/// encrypted lease recorded in workspace settings and valid 600 seconds.
	/// </summary>
	public static class DssLease
	{
		#region Fields

		/// <summary>
		/// Lifetime of a file lease. It is both the delete timer's period and the age limit in
		/// ValidateLease.
		/// </summary>
		const int _leasePeriod = 90; // (sec)

		#endregion
		
		#region Methods

		/// <summary>
		/// Builds a Guid-shaped id whose first part is the local time in hex ticks and whose second
		/// part is the process id in hex, with spaces padded to zeros, e.g. pid 1234 gives 04d2.
		/// </summary>
		public static string CreateLease(IApplication app)
		{
			// Get unique random Guid
			string[] idParts = Guid.NewGuid().ToString().Split('-');
			// Replace second part with the current process id (hex encoded)
			idParts[1] = string.Format("{0,4:X}", Process.GetCurrentProcess().Id);
			// Replace first part with current time in ticks (hex encoded)
			idParts[0] = string.Format("{0,8:X}", DateTime.Now.Ticks);
			// Concatenate parts with '-'
			string lease = (idParts[0] + "-" + idParts[1] + "-" + idParts[2] + "-" + idParts[3] + "-" + idParts[4]).ToLower().Replace(' ', '0');

			// Create the lease file
			string path = Path.Combine(Path.GetTempPath(), lease);
			// Written as user:workspace, and ValidateLease reads back the first two
			// colon-separated parts.
			File.WriteAllText(path, app.ActiveUser + ":" + app.ActiveWorkspace);
			// Create timer to delete the lease file
			Timer timer = new Timer(_leasePeriod * 1000); // Period in miliseconds
			// Fires once, removing the file after the lease period.
			timer.AutoReset = false;
			timer.Elapsed += delegate(object sender, ElapsedEventArgs e)
			{
				// Runs on a thread-pool thread, not the UI thread.
				File.Delete(path);
			};
			// Start timer
			timer.Enabled = true;

			// Return the lease
			return lease;
		}

		// The character sequence '@4E1D@' identifies a server created lease,
		// which is stored in the workspace settings.
		public static string CreateLease2(IApplication app)
		{
			// UTC ticks here, whereas the file lease uses local time.
			long ts = DateTime.UtcNow.Ticks;
			string lease = "@4E1D@";
			// The hex timestamp, user and workspace are joined by colons and encrypted behind the
			// marker.
			lease += Security.Encrypt(string.Format("{0,8:X}", ts) + ":" + app.ActiveUser + ':' + app.ActiveWorkspace);

			IWorkspaceSetting strongLease = app.WorkspaceSettings.CreateNew();
			strongLease.Category = "LANNOLOR.Solutions.Application";
			strongLease.Key = lease;
			// Stores the same ticks in decimal, and ValidateLease2 compares them with the hex
			// value inside the token.
			strongLease.Value = string.Format("{0,8}", ts);
			app.WorkspaceSettings.Add(strongLease);
			return lease;
		}

		/// <summary>
		/// Any exception, such as a malformed id, an exited process or a missing file, yields
		/// false.
		/// </summary>
		internal static bool ValidateLease(IApplication app, string lease, ref string user, ref string workspace)
		{
			try
			{
				string[] parts = lease.Split('-');
				int pid = int.Parse(parts[1], System.Globalization.NumberStyles.HexNumber);
				// Only the exception matters here, so a lease stops being valid once its creating
				// process has exited.
				Process.GetProcessById(pid); // Raises exception if no process
				long timestamp = long.Parse(parts[0], System.Globalization.NumberStyles.HexNumber);
				DateTime pingTime = new DateTime(timestamp);
				// Rejects times in the future and times older than the lease period.
				if (pingTime > DateTime.Now || (DateTime.Now - pingTime).TotalSeconds > _leasePeriod)
					return false;

				// Ensures the lease names a file directly in the temp folder and not a path
				// elsewhere.
				if (lease.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || Path.GetFileName(lease) != lease)
					return false;
				string path = Path.Combine(Path.GetTempPath(), lease);
				string strUser = File.ReadAllText(path);
				string[] arrUser = strUser.Split(':'); // user:workspace
				user = arrUser[0];
				workspace = arrUser[1];
			}
			catch
			{
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Returns 0 on success, 1 when the marker is absent, -1 for a malformed payload, -2
		/// outside 600 seconds, -11 without a matching setting, and -12 when the timestamps differ.
		/// </summary>
		internal static int ValidateLease2(IApplication app, string lease, ref string user, ref string workspace, bool strong)
		{
			// A lease shorter than six characters throws here instead of returning 1.
			if (string.Compare(lease.Substring(0, 6), "@4E1D@") != 0)
				return 1;
			string s = Security.Decrypt(lease.Substring(6));
			// A limit of 3 keeps any further colons inside the workspace part.
			string[] info = s.Split(new char[] { ':' }, 3);
			if (info.Length != 3)
				return -1;
			long timestamp = long.Parse(info[0], System.Globalization.NumberStyles.HexNumber);
			DateTime pingTime = new DateTime(timestamp);
			if (pingTime > DateTime.UtcNow || (DateTime.UtcNow - pingTime).TotalSeconds > 600)
					return -2;

			// The strong lease is validated against the workspace settings
			// and the matching setting is deleted.
			if (strong)
			{
				IList<IWorkspaceSetting> dssSettings = app.WorkspaceSettings.GetWorkspaceSettings("LANNOLOR.Solutions.Application");
				IWorkspaceSetting strongLease = null;
				foreach (IWorkspaceSetting wss in dssSettings)
				{
					if (wss.Key == lease)
					{
						strongLease = wss;
						break;
					}
				}
				if (strongLease == null || string.IsNullOrEmpty(strongLease.Value))
					return -11;
				long serverTimestamp = long.Parse(strongLease.Value);

				// Deleted before the timestamp check, so a strong lease is consumed by its first
				// validation even when that returns -12.
				app.WorkspaceSettings.Delete(strongLease);

				if (timestamp != serverTimestamp)
					return -12;
			}

			// Fill up the user and workspace
			user = info[1];
			workspace = info[2];
			return 0;
		}
		
		#endregion
	}

	#endregion

}
