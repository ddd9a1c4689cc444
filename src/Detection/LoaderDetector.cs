/*
 * Builds at most one "Loader" installation from two independent signs: the loader's component
 * folder and its distribution-unit key under the local machine hive. Each sign found adds its own
 * artifact. An installation with neither sign is dropped, so the result is then empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ALMUninstaller.Artifacts;
using Microsoft.Win32;

namespace ALMUninstaller.Detection
{
    public class LoaderDetector : CommonDetector
    {
        public static readonly string Folder = Path.Combine(Path.Combine(
            GetVendorFolder(Environment.SpecialFolder.CommonApplicationData, "Components"), "Inmic"), "QualityCenter_9.2");

        public const string DISTRIBUTION_UNIT_KEY =
            @"SOFTWARE\Microsoft\Code Store Database\Distribution Units\{" + LOADER_CLASS_ID + "}";

        public IList<Installation> Detect()
        {
            Installation installation = new Installation("Loader", "Loader");
            if (Directory.Exists(Folder))
            {
                installation.Artifacts.AddArtifact(new FolderArtifact(Folder));
            }
            // Only the key's existence matters; nothing is read from it, and OpenSubKey returns
            // null when it is absent.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(DISTRIBUTION_UNIT_KEY))
            {
                if (key != null)
                {
                    installation.Artifacts.AddArtifact(new LoaderArtifact(LOADER_CLASS_ID));
                }
            }

            List<Installation> installations = new List<Installation>();
            if (!installation.Artifacts.IsEmpty)
            {
                installations.Add(installation);
            }
            return installations;
        }
    }
}
