/*
 * Small Windows helpers: an administrator-role check, writing text to a new temp file, comparing
 * paths without regard to case, and taking the host from a URL.
 */
using System;
using System.IO;
using System.Security.Principal;

namespace ALMUninstaller.Handlers
{
	public static class SystemUtil
	{
		public static bool IsUserAdmin()
		{
			return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
		}

		public static string GetTempFileWithContent(string content)
		{
			string tempFile = Path.GetTempFileName();
			File.WriteAllText(tempFile, content);
			return tempFile;
		}

		public static bool ArePathsEqual(string firstPath, string secondPath)
		{
			// A null or empty path never compares equal, not even to another empty one.
			if (string.IsNullOrEmpty(firstPath) || string.IsNullOrEmpty(secondPath))
			{
				return false;
			}
			return string.Equals(NormalizePath(firstPath), NormalizePath(secondPath), StringComparison.OrdinalIgnoreCase);
		}

		private static string NormalizePath(string path)
		{
			// Paths are made absolute and lose trailing separators, so C:\A\ and c:\a compare
			// equal.
			return Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
		}

		public static string GetHostFromFullUrl(string url)
		{
			Uri uri;
			// A relative or malformed URL gives an empty string instead of throwing.
			return Uri.TryCreate(url, UriKind.Absolute, out uri) ? uri.Host : string.Empty;
		}
	}
}
