/*
 * Unregisters a COM file by running the system regsvr32 silently with /u. A missing file raises
 * MissingArtifactException, and a nonzero exit code raises a generic exception.
 */
using System;
using System.Diagnostics;
using System.IO;
using ALMUninstaller.Artifacts;

namespace ALMUninstaller.Handlers
{
	public static class COMRegistrationHandler
	{
		public static void Unregister(RegisteredFile registeredFile)
		{
			if (!File.Exists(registeredFile.FilePath))
			{
				throw new MissingArtifactException(registeredFile.FilePath);
			}

			ProcessStartInfo startInfo = new ProcessStartInfo(
				Path.Combine(Environment.SystemDirectory, @"regsvr32.exe"),
				string.Format(@"/u /s ""{0}""", registeredFile.FilePath));
			startInfo.UseShellExecute = false;

			using (Process process = Process.Start(startInfo))
			{
				// Blocks until regsvr32 finishes so that its exit code can be read, because a
				// nonzero code means unregistration failed.
				process.WaitForExit();
				if (process.ExitCode != 0)
				{
					throw new Exception(string.Format(@"regsvr32 exited with code {0}", process.ExitCode));
				}
			}
		}
	}
}
