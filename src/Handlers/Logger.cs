/*
 * A single shared instance timestamps each message and appends it to a log file under the
 * configured log path. It then echoes the line to the GUI or the console. One writer stays open
 * and is reopened when the path changes. If the file write fails, the error goes to standard error
 * and the echo still happens.
 */
using System;
using System.IO;
using ALMUninstaller.Properties;

namespace ALMUninstaller.Handlers
{
	public class Logger
	{
		private const string LOG_FILE_NAME = @"ALMClientCleanup.log";

		private static readonly Logger m_instance = new Logger();
		private readonly object m_lock = new object();
		private StreamWriter m_writer;
		private string m_writerFile;

		private Logger()
		{
		}

		public static Logger Instance
		{
			get { return m_instance; }
		}

		public string LogFile
		{
			get { return Path.Combine(Settings.Default.LogPath, LOG_FILE_NAME); }
		}

		public void Write(string format, params object[] args)
		{
			// With no args the text is used as is, so braces in a plain message cannot make
			// string.Format throw.
			string message = args.Length > 0 ? string.Format(format, args) : format;
			string line = string.Format(@"{0:yyyy-MM-dd HH:mm:ss} {1}", DateTime.Now, message);

			lock (m_lock)
			{
				try
				{
					GetWriter().WriteLine(line);
				}
				catch (Exception e)
				{
					Console.Error.WriteLine(@"Could not write to log file {0}: {1}", LogFile, e.Message);
				}
			}

			if (Program.IsGuiMode)
			{
				MainForm.WriteLog(line);
			}
			else
			{
				Console.WriteLine(line);
			}
		}

		public void Write(object value)
		{
			Write(@"{0}", value);
		}

		public void Close()
		{
			lock (m_lock)
			{
				if (m_writer != null)
				{
					m_writer.Close();
					m_writer = null;
				}
			}
		}

		private StreamWriter GetWriter()
		{
			string logFile = LogFile;
			if (m_writer == null || m_writerFile != logFile)
			{
				// Close takes m_lock again, which Monitor allows because the calling Write already
				// holds it.
				Close();
				m_writer = new StreamWriter(logFile, true);
				m_writer.AutoFlush = true;
				m_writerFile = logFile;
			}
			return m_writer;
		}
	}
}
