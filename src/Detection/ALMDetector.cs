/*
 * Detects client deployments, one for each subfolder of the ALM-Client vendor folder: first under
 * the all-users data folder, then under the current user's roaming data folder. Each one starts as
 * ProductName plus "Unknown Version". When its merged-setup_a.ini exists, it takes its version and
 * full build name from the ini's QC section.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ALMUninstaller.Handlers;

namespace ALMUninstaller.Detection
{
    public class ALMDetector : CommonDetector, IInstallationDetector
    {
        public static readonly string CommonFolder = GetVendorFolder(Environment.SpecialFolder.CommonApplicationData, "ALM-Client");
        public static readonly string UserFolder = GetVendorFolder(Environment.SpecialFolder.ApplicationData, "ALM-Client");

        public string ProductName
        {
            get { return "ALM"; }
        }

        public string Version
        {
            // The range this detector covers, shown through FullName; the command-line test
            // expects FullName in the "Detecting" line it prints.
            get { return "11.0-12.60"; }
        }

        public string FullName
        {
            get { return ProductName + " " + Version; }
        }

        public IList<Installation> Detect()
        {
            List<Installation> installations = new List<Installation>();
            // Common deployments come before the user's in the result; users is only a label
            // copied into each installation.
            installations.AddRange(DetectDeployments(CommonFolder, Installation.ALL_USERS));
            installations.AddRange(DetectDeployments(UserFolder, Environment.UserName));
            return installations;
        }

        private IList<Installation> DetectDeployments(string root, string users)
        {
            IList<Installation> installations = DetectSubFolders(root, "ALM Client");
            foreach (Installation installation in installations)
            {
                installation.Users = users;
                installation.FullName = ProductName + " " + Installation.UNKNOWN_VERSION;

                // Tag still holds the folder name set by CreateInstallation, so the deployment
                // path can be rebuilt after FullName has been overwritten.
                string folder = Path.Combine(root, installation.Tag);
                string setupFile = Path.Combine(folder, "merged-setup_a.ini");
                if (File.Exists(setupFile))
                {
                    SetupIniFile iniFile = new SetupIniFile(setupFile, folder);
                    // Example: Version_Major 12 and Version_Minor 50 give Version "12.50"; with
                    // Version_Build 0 and Version_Debug 1372, FullName becomes ProductName
                    // followed by "12.50.0.1372".
                    installation.Version = iniFile.GetValue("QC", "Version_Major") + "." + iniFile.GetValue("QC", "Version_Minor");
                    installation.FullName = string.Format("{0} {1}.{2}.{3}", ProductName, installation.Version,
                        iniFile.GetValue("QC", "Version_Build"), iniFile.GetValue("QC", "Version_Debug"));
                }
            }
            return installations;
        }
    }
}
