/*
 * Declares kernel32 console functions so the process can attach to a parent console, create a new
 * one, or release it.
 */
using System.Runtime.InteropServices;

namespace ALMUninstaller.Handlers
{
	public static class Win32
	{
		[DllImport("kernel32.dll")]
		public static extern bool AttachConsole(int processId);

		[DllImport("kernel32.dll")]
		public static extern bool AllocConsole();

		[DllImport("kernel32.dll")]
		public static extern bool FreeConsole();
	}
}
