/*
 * Creates real folders and registry keys, recording only the highest ones it had to create, and
 * deletes those trees on Dispose, so content that existed before is left in place. It also locates
 * the stubs/run script, launches the program through it and captures its standard output.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ALMClientCleanup.Tests
{
    // Makes folders and registry keys on this machine as a test asks, and removes all it made.
    public sealed class Machine : IDisposable
    {
        public static readonly string Common = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        public static readonly string Roaming = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        public static readonly string Local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        /// <summary>
        /// Written with braces, unlike CommonDetector.LOADER_CLASS_ID, because the registry key
        /// names carry them.
        /// </summary>
        public const string LoaderClassId = "{FCADE536-93F5-4577-80A3-E7C32FAC4C7D}";

        private readonly List<string> m_folders = new List<string>();
        private readonly List<KeyValuePair<RegistryKey, string>> m_keys = new List<KeyValuePair<RegistryKey, string>>();

        public string Folder(params string[] parts)
        {
            string path = Path.Combine(parts);
            string top = path;
            // Example: for Common\<vendor>\ALM-Client\srv_a with only Common present, top climbs
            // to Common\<vendor>, the highest folder about to be created; a path that already
            // exists stays as top and is not recorded.
            while (!Directory.Exists(Path.GetDirectoryName(top)))
            {
                top = Path.GetDirectoryName(top);
            }
            // Recording must happen before creation, since afterwards top would already exist and
            // be skipped.
            RemovesLater(top);
            Directory.CreateDirectory(path);
            return path;
        }

        // Removes the folder at the end where it is not there yet.
        public void RemovesLater(string folder)
        {
            if (!Directory.Exists(folder))
            {
                m_folders.Add(folder);
            }
        }

        // An ALM deployment under root with its merged-setup_a.ini; no major version leaves the ini out.
        public string Deployment(string root, string tag, string major, string minor, params string[] register)
        {
            string folder = Folder(root, "MellaDor", "ALM-Client", tag);
            if (major != null)
            {
                // Build and debug are fixed, so every deployment with an ini reads as
                // major.minor.0.1372.
                List<string> lines = new List<string> { "[QC]", "Version_Major=" + major, "Version_Minor=" + minor, "Version_Build=0", "Version_Debug=1372", "[Register]" };
                for (int i = 0; i < register.Length; i++)
                {
                    // Entries are numbered from File0 upward under [Register].
                    lines.Add("File" + i + "=" + register[i]);
                }
                File.WriteAllLines(Path.Combine(folder, "merged-setup_a.ini"), lines.ToArray());
            }
            return folder;
        }

        public void Key(RegistryKey hive, string path, string name, string value)
        {
            string top = path;
            // Climbs to the highest missing key on the path, as Folder does for folders, so
            // deleting that one key removes all this call added.
            while (top.Contains(@"\") && !Exists(hive, top.Substring(0, top.LastIndexOf('\\'))))
            {
                top = top.Substring(0, top.LastIndexOf('\\'));
            }
            if (!Exists(hive, top))
            {
                m_keys.Add(new KeyValuePair<RegistryKey, string>(hive, top));
            }
            using (RegistryKey key = hive.CreateSubKey(path))
            {
                // A null name only creates the key; an empty name sets its default value.
                if (name != null)
                {
                    key.SetValue(name, value);
                }
            }
        }

        // Registers the loader class with a file in folder, which makes the deployment there the registered one.
        public void RegisterLoader(string folder)
        {
            string loader = Path.Combine(folder, "loader.dll");
            File.WriteAllText(loader, string.Empty);
            Key(Registry.ClassesRoot, @"CLSID\" + LoaderClassId + @"\InprocServer32", string.Empty, loader);
        }

        public static bool Exists(RegistryKey hive, string path)
        {
            using (RegistryKey key = hive.OpenSubKey(path))
            {
                return key != null;
            }
        }

        // Runs the program as README says (stubs/run) and returns what it printed.
        public static string Run(params string[] args)
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs from the test output folder to the first ancestor that holds stubs;
            // TrimEnd('/') drops a trailing slash so GetDirectoryName moves up a level.
            while (!Directory.Exists(Path.Combine(root, "stubs")))
            {
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            }
            ProcessStartInfo info = new ProcessStartInfo(Path.Combine(root, "stubs", "run"), string.Join(" ", args));
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process process = Process.Start(info))
            {
                // The output is read to the end before WaitForExit, so a full pipe buffer cannot
                // stall the child process.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        public void Dispose()
        {
            foreach (string folder in m_folders)
            {
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
            }
            // Folders go before keys; keys already gone are ignored because throwOnMissingSubKey
            // is false.
            foreach (KeyValuePair<RegistryKey, string> key in m_keys)
            {
                key.Key.DeleteSubKeyTree(key.Value, false);
            }
        }
    }
}
