/*
 * Shared helpers for the detectors. They build vendor folder paths under a special folder, turn
 * each folder found into an Installation that carries a FolderArtifact for it, and find the folder
 * of the file registered for the loader class.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ALMUninstaller.Artifacts;
using ALMUninstaller.Handlers;

namespace ALMUninstaller.Detection
{
    public class CommonDetector
    {
        /// <summary>
        /// Kept without braces; LoaderDetector adds them when it builds the distribution-unit key
        /// path.
        /// </summary>
        public const string LOADER_CLASS_ID = "FCADE536-93F5-4577-80A3-E7C32FAC4C7D";
        private const string VENDOR_FOLDER = "MellaDor";

        public static string GetCommonDeploymentPath()
        {
            string loaderFile = RegistryHandler.GetCLSIDPath(LOADER_CLASS_ID);
            // Example: a loader file registered at D:\deploy\srv_b\loader.dll gives
            // D:\deploy\srv_b, which the detection test expects to mark srv_b as registered; no
            // registered file gives an empty string.
            return string.IsNullOrEmpty(loaderFile) ? string.Empty : Path.GetDirectoryName(loaderFile);
        }

        protected static string GetVendorFolder(Environment.SpecialFolder root, string folder)
        {
            return Path.Combine(Path.Combine(Environment.GetFolderPath(root), VENDOR_FOLDER), folder);
        }

        protected static Installation CreateInstallation(string folder, string type)
        {
            Installation installation = new Installation(Path.GetFileName(folder), type);
            // Tag keeps the folder name, so detectors can overwrite FullName and still find the
            // folder.
            installation.Tag = installation.FullName;
            installation.Artifacts.AddArtifact(new FolderArtifact(folder));
            return installation;
        }

        protected static IList<Installation> DetectFolder(string folder, string type)
        {
            List<Installation> installations = new List<Installation>();
            if (Directory.Exists(folder))
            {
                installations.Add(CreateInstallation(folder, type));
            }
            return installations;
        }

        protected static IList<Installation> DetectSubFolders(string root, string type)
        {
            List<Installation> installations = new List<Installation>();
            if (Directory.Exists(root))
            {
                // Only direct subfolders count, each one becoming an installation; files in root
                // are ignored, and a missing root yields an empty list.
                foreach (string folder in Directory.GetDirectories(root))
                {
                    installations.Add(CreateInstallation(folder, type));
                }
            }
            return installations;
        }
    }
}
