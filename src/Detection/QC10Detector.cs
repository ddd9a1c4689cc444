/*
 * Detects the version 10.0 client by its fixed folder under the all-users data folder, giving at
 * most one installation with fixed version and name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ALMUninstaller.Handlers;

namespace ALMUninstaller.Detection
{
    public class QC10Detector : CommonDetector, IInstallationDetector
    {
        public static readonly string Folder = Path.Combine(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Mercury Interactive"), "TD2000_80");

        public string ProductName
        {
            get { return "Quality Center"; }
        }

        public string Version
        {
            get { return "10.0"; }
        }

        public string FullName
        {
            get { return ProductName + " " + Version; }
        }

        public IList<Installation> Detect()
        {
            IList<Installation> installations = DetectFolder(Folder, "Quality Center Client");
            foreach (Installation installation in installations)
            {
                installation.Version = Version;
                installation.FullName = FullName;
                // Unlike the other detectors, the tag comes from the registry instead of the
                // folder name; the detection test expects it to be the server host in the loader's
                // download codebase URL.
                installation.Tag = RegistryHandler.GetQC10Url();
            }
            return installations;
        }
    }
}
