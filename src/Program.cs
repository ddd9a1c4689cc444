/*
 * Starts the uninstaller as a console tool when any argument is given and as a Windows Forms
 * window otherwise; both modes stop for a non-admin user. In console mode it attaches to the
 * parent console or allocates one, takes an optional log folder, and dispatches the first argument
 * to detect installations, uninstall a build version, or clean up every detected installation
 * through UninstallManager. Unhandled exceptions on any thread are logged. The logger is closed at
 * the end of a command-line run or when the GUI exits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ALMUninstaller.Handlers;
using ALMUninstaller.Properties;

namespace ALMUninstaller
{
	static class Program
	{
		/// <summary>
		/// Set to true only on the GUI path, before the admin check; it stays false for
		/// command-line runs.
		/// </summary>
		public static bool IsGuiMode { get; private set; }
		
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		private static void Main(string[] args)
		{
			AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
			Application.ThreadException += ApplicationThreadException;

			// Defaults the log folder to the executable's folder; a valid /logfolderpath: argument
			// replaces it in command-line mode.
			if(string.IsNullOrEmpty(Settings.Default.LogPath))
			{
				Settings.Default.LogPath = Application.StartupPath;
			}

			if (args.Length > 0)
			{
				// -1 attaches to the parent process's console so output reaches the launching
				// shell; if that fails, a new console is allocated.
				if (!Win32.AttachConsole(-1))
				{
					Logger.Instance.Write(@"Could not attach console");
					if (!Win32.AllocConsole())
						Logger.Instance.Write(@"Could not allocate console");
				}

				if (!SystemUtil.IsUserAdmin())
				{
					PrintUserNotAdminMessage();
				}
				else
				{
					RunCommandLine(args);
				}
				Win32.FreeConsole();
			}
			else
			{
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				Application.ApplicationExit += OnApplicationExit;
				IsGuiMode = true;

				if (!SystemUtil.IsUserAdmin())
				{
					MessageBox.Show(Resources.UserNotAdminMessage);
					return;
				}
				Application.Run(new MainForm());
			}
		}

		private static void ApplicationThreadException(object sender, ThreadExceptionEventArgs e)
		{
			Logger.Instance.Write(Resources.UnhandledExeception, e.Exception);
		}

		private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			Logger.Instance.Write(Resources.UnhandledExeception, e.ExceptionObject);
		}

		private static void RunCommandLine(string[] args)
		{
			string tempLogPath;
			if (GetLoggerPathFromArguments(out tempLogPath))
			{
				Settings.Default.LogPath = tempLogPath;
			}
			Console.WriteLine(Resources.UsingPathForLogFile, Settings.Default.LogPath);
			Logger.Instance.Write(@"Log path: {0}", Settings.Default.LogPath);

			UninstallManager uninstallManager = new UninstallManager();

			// Only args[0] selects the command and is compared in lower case; anything else,
			// including /logfolderpath: given first, prints help.
			if (args[0].ToLower() == "/detect")
			{
				List<Detection.Installation> installations = uninstallManager.Detect();
				Logger.Instance.Write(@"Summary:");
				foreach (Detection.Installation installation in installations)
				{
					Logger.Instance.Write(installation.ToString());
				}
				if (installations.Count == 0)
				{
					Logger.Instance.Write(@"No installations were found.");
				}
			}
			else if (args[0].ToLower().StartsWith(@"/version:"))
			{
				// "/version:12.0" splits into "/version" and "12.0"; a bare "/version:" leaves one
				// part and prints help, and "/version:a:b" uses only "a". The version text keeps
				// its original case.
				string[] versionParameters = args[0].Split(new[] {':'}, StringSplitOptions.RemoveEmptyEntries);

				if (versionParameters.Length == 1)
				{
					PrintHelpMessage();
				}
				else
				{
					string buildVersion = versionParameters[1];
					uninstallManager.Uninstall(buildVersion);
				}
			}
			else if(args[0].ToLower() == "/cleanup")
			{
				List<Detection.Installation> installations = uninstallManager.Detect();
				uninstallManager.Uninstall(installations, true);
			}
			else
			{
				PrintHelpMessage();
			}

			// The GUI path closes the logger through OnApplicationExit; this covers the
			// command-line path.
			Logger.Instance.Close();
		}

		/// <summary>
		/// Scans Environment.GetCommandLineArgs rather than Main's args, with a case-sensitive
		/// prefix match; the first matching argument decides, and a folder that does not exist
		/// returns false without looking further.
		/// </summary>
		private static bool GetLoggerPathFromArguments(out string loggerPath)
		{
			const string LogFolderPath = @"/logfolderpath:";

			loggerPath = string.Empty;

			string[] arguments = Environment.GetCommandLineArgs();

			foreach (string arg in arguments)
			{
				if (arg.StartsWith(LogFolderPath) && arg.Length > LogFolderPath.Length)
				{
					string loggerPathArgValue = arg.Substring(LogFolderPath.Length);

					if (string.IsNullOrEmpty(loggerPathArgValue) || !Directory.Exists(loggerPathArgValue))
					{
						return false;
					}

					loggerPath = loggerPathArgValue;
					return true;
				}
			}

			return false;
		}

		private static void PrintUserNotAdminMessage()
		{
			Logger.Instance.Write(Resources.UserNotAdminMessage);
		}

		private static void PrintHelpMessage()
		{
			Logger.Instance.Write(Resources.CommandLineHelp);
		}

		private static void OnApplicationExit(object sender, EventArgs e)
		{
			Logger.Instance.Close();
		}
	}
}
