/*
 * Parses an INI-style setup file into sections of key/value pairs, matching names without regard
 * to case. It answers single-value lookups and lists the files under the Register section, joined
 * to a base folder.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ALMUninstaller.Handlers
{
	public class SetupIniFile
	{
		private const string REGISTER_SECTION = @"Register";

		private readonly string m_folder;
		private readonly Dictionary<string, Dictionary<string, string>> m_sections =
			new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

		public SetupIniFile(string setupFile, string folder)
		{
			m_folder = folder;
			Dictionary<string, string> section = null;

			foreach (string rawLine in File.ReadAllLines(setupFile))
			{
				string line = rawLine.Trim();
				// A repeated section header reuses the existing dictionary, so its keys merge with
				// the earlier ones.
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					string name = line.Substring(1, line.Length - 2);
					if (!m_sections.TryGetValue(name, out section))
					{
						section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
						m_sections.Add(name, section);
					}
				}
				else if (section != null && line.Contains("="))
				{
					// Lines before any header or without '=' are skipped. The split is at the
					// first '=', so 'a = b=c' gives key 'a' and value 'b=c'. A repeated key keeps
					// its last value.
					int separator = line.IndexOf('=');
					section[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
				}
			}
		}

		public string GetValue(string sectionName, string key)
		{
			Dictionary<string, string> section;
			string value;
			if (m_sections.TryGetValue(sectionName, out section) && section.TryGetValue(key, out value))
			{
				return value;
			}
			// Returns null when either the section or the key is missing.
			return null;
		}

		public IList<RegisteredFile> GetRegisteredFiles()
		{
			List<RegisteredFile> registeredFiles = new List<RegisteredFile>();
			Dictionary<string, string> section;
			if (m_sections.TryGetValue(REGISTER_SECTION, out section))
			{
				// Only the values are used and the keys are ignored. Path.Combine returns a rooted
				// value unchanged.
				foreach (string file in section.Values)
				{
					registeredFiles.Add(new RegisteredFile(Path.Combine(m_folder, file)));
				}
			}
			return registeredFiles;
		}
	}
}
