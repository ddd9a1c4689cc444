/*
 * Finds type libraries registered under the local machine's TypeLib key whose file no longer
 * exists, and wraps each such id as an artifact. GetTypeLibArtifacts lists every type-library id
 * and asks IsFileMissing, which walks that id's version subkeys and reads the default value of
 * each locale-0 win32 and win64 entry. Nothing is deleted here; only the list is built.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace ALMUninstaller.Artifacts
{
    public class TypeLibRegistryArtifact : IInstallArtifact
    {
        private const string TYPE_LIB_KEY = @"SOFTWARE\Classes\TypeLib";

        public TypeLibRegistryArtifact(string typeLibId)
        {
            TypeLibId = typeLibId;
        }

        public string TypeLibId { get; private set; }

        public static IList<TypeLibRegistryArtifact> GetTypeLibArtifacts()
        {
            List<TypeLibRegistryArtifact> artifacts = new List<TypeLibRegistryArtifact>();
            using (RegistryKey typeLibKey = Registry.LocalMachine.OpenSubKey(TYPE_LIB_KEY))
            {
                // With no TypeLib key there can be no leftovers, so an empty list comes back
                // rather than null.
                if (typeLibKey == null)
                {
                    return artifacts;
                }

                foreach (string typeLibId in typeLibKey.GetSubKeyNames())
                {
                    if (IsFileMissing(typeLibKey, typeLibId))
                    {
                        artifacts.Add(new TypeLibRegistryArtifact(typeLibId));
                    }
                }
            }
            return artifacts;
        }

        /// <summary>
        /// One version/platform entry naming an absent file is enough, even if other entries of the
        /// same id still point at real files; entries that are missing or have an empty value are
        /// skipped.
        /// </summary>
        private static bool IsFileMissing(RegistryKey typeLibKey, string typeLibId)
        {
            using (RegistryKey idKey = typeLibKey.OpenSubKey(typeLibId))
            {
                foreach (string version in idKey.GetSubKeyNames())
                {
                    foreach (string platform in new[] { "win32", "win64" })
                    {
                        using (RegistryKey fileKey = idKey.OpenSubKey(version + @"\0\" + platform))
                        {
                            string file = fileKey != null ? fileKey.GetValue(string.Empty) as string : null;
                            // a type library kept as a resource of its file is registered as <file>\<index>
                            if (!string.IsNullOrEmpty(file) && !File.Exists(file) && !File.Exists(Regex.Replace(file, @"\\\d+$", string.Empty)))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
    }
}
