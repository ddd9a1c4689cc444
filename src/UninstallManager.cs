/*
 * Finds installed products and removes them. Detect runs a fixed list of detectors, moves the
 * installation that owns the common deployment folder to the front, then appends connectivity
 * add-ins. Uninstall routes each installation to the uninstaller mapped to its exact version, or
 * to a default one. A failure in one listed detector, or in one installation's uninstall, is
 * logged and the rest continue. With cleanup on, add-ins are removed first, and explorer and
 * loader leftovers plus registry and folder cleanup follow.
 */
using System;
using System.Collections.Generic;
using ALMUninstaller.Artifacts;
using ALMUninstaller.Detection;
using ALMUninstaller.UnInstallers;
using ALMUninstaller.Handlers;

namespace ALMUninstaller
{
    public class UninstallManager
    {
        List<IInstallationDetector> m_detectors;
        /// <summary>
        /// Keyed by exact version string, so "11.5" would not find the "11.50" entry.
        /// </summary>
        Dictionary<string, IUnInstaller> m_uninstallers;

        public UninstallManager()
        {
            InitializeDetectors();
            InitializeUninstallers();
        }

        private void InitializeUninstallers()
        {
            // Each ALM version gets its own instance; versions absent here fall back to
            // DefaultUnInstaller.
            m_uninstallers = new Dictionary<string, IUnInstaller>
            {
                {"10.0", new QC10UnInstaller()},
                {"11.0", new ALMUnInstaller()},
                {"11.50", new ALMUnInstaller()},
                {"11.51", new ALMUnInstaller()},
                {"11.52", new ALMUnInstaller()},
                {"12.0", new ALMUnInstaller()},
                {"12.01", new ALMUnInstaller()},
                {"12.20", new ALMUnInstaller()},
                {"12.50", new ALMUnInstaller()},
                {"12.60", new ALMUnInstaller()}
            };
        }

        private void InitializeDetectors()
        {
            // The order here sets the order of results in Detect, before the common installation
            // is moved.
            m_detectors = new List<IInstallationDetector>();

            m_detectors.Add(new QC10Detector());
            m_detectors.Add(new ALMDetector());
        }

        /// <summary>
        /// Flags every installation with a folder artifact at the common deployment path as
        /// registered. The break leaves only the inner loop, so if several match, all are flagged
        /// and the last one is moved to the front. Example: matches at indexes 1 and 3 are both
        /// flagged, and the one at index 3 becomes index 0.
        /// </summary>
        void FindCommonInstallation(List<Installation> installations)
        {
            Installation commonInst = null;
            string path = CommonDetector.GetCommonDeploymentPath();
            foreach (var installation in installations)
            {
                foreach (var artifact in installation.Artifacts)
                {
                    if (artifact is FolderArtifact &&
                        SystemUtil.ArePathsEqual(((FolderArtifact)artifact).Folder, path) )
                    {
                        installation.IsRegistered = true;
                        commonInst = installation;
                        break;
                    }
                }
            }

            if (commonInst != null)
            {
                // Removing and reinserting keeps the count unchanged and the other entries in
                // their relative order.
                installations.Remove(commonInst);
                installations.Insert(0, commonInst);
            }
        }


        public List<Installation> Detect()
        {
            List<Installation> installations = new List<Installation>();
            foreach (var detector in m_detectors)
            {
                installations.AddRange(DetectInstallation(detector));
            }

            // Runs before the connectivity add-ins are appended, so those are never checked or
            // moved to the front.
            FindCommonInstallation(installations);

            ConnectivityAddInDetector conDetector = new ConnectivityAddInDetector();
            installations.AddRange(conDetector.Detect());

            Logger.Instance.Write("Detection finished");

            return installations;
        }

        private List<Installation> DetectInstallation(IInstallationDetector detector)
        {
            // If the detector throws, its results are dropped and an empty list is returned, so
            // the remaining detectors still run.
            List<Installation> installations = new List<Installation>();
            try
            {
                Logger.Instance.Write("Detecting {0} {1}", detector.ProductName, detector.Version);
                installations.AddRange(detector.Detect());
            }
            catch (Exception ex)
            {
                Logger.Instance.Write("Detection failed: {0}", ex);
            }
            return installations;
        }
        
        public void Uninstall(List<Installation> installations, bool cleanup)
        {
            Logger.Instance.Write("Uninstall started");

            if (cleanup)
            {
                CleanupBefore();
            }

            Uninstall(installations);
            
            if (cleanup)
            {
                CleanupAfter();
            }
            Logger.Instance.Write("Uninstall finished");
            
        }

        public void Uninstall(string version)
        {
            Logger.Instance.Write("Uninstall started for version: " + version);
            // Runs full detection, including connectivity add-ins, and keeps only installations
            // whose version string matches exactly.
            IList<Installation> installations = Detect();
            IList<Installation> sameVersion = new List<Installation>();
            foreach (var inst in installations)
            {
                if(inst.Version == version)
                {
                    sameVersion.Add(inst);
                }
            }
            // With no match the list is empty and nothing is removed, but both log lines are still
            // written.
            Uninstall(sameVersion);

            Logger.Instance.Write("Uninstall finished");
        }

        private void Uninstall(IList<Installation> installations)
        {
            // One default instance serves every unmapped installation in this call.
            DefaultUnInstaller defaultUninstaller = new DefaultUnInstaller();

            foreach (Installation installation in installations)
            {
                IUnInstaller uninstaller;
                // The unknown-version marker is never looked up. Example: "12.60" uses
                // ALMUnInstaller, while "12.55" uses the default.
                if (installation.Version != Installation.UNKNOWN_VERSION && m_uninstallers.TryGetValue(installation.Version, out uninstaller))
                {
                    Uninstall(installation, uninstaller);
                }
                else
                {
                    Logger.Instance.Write("Using generic uninstaller.");
                    if (!String.IsNullOrEmpty(installation.Version))
                    {
                        Logger.Instance.Write("Product version: {0}", installation.Version);
                    }
                    Uninstall(installation, defaultUninstaller);
                }
            }
        }
        
        /// <summary>
        /// Add-ins go through the same version routing as the main installations.
        /// </summary>
        private void CleanupBefore()
        {
            ALMAddinsDetector detector = new ALMAddinsDetector();
            Uninstall(detector.Detect());
        }

        private void CleanupAfter()
        {
            Logger.Instance.Write("Cleanup started");

            List<Installation> installations = new List<Installation>();

            ExplorerDetector detectorExpl = new ExplorerDetector();
            installations.AddRange(detectorExpl.Detect());

            LoaderDetector detectorLoader = new LoaderDetector();
            installations.AddRange(detectorLoader.Detect());

            // Explorer and loader leftovers are uninstalled before the registry and folders are
            // cleaned.
            Uninstall(installations);

            RegistryHandler.CleanRegistry();
            FileHandler.CleanFolders();

            Logger.Instance.Write("Cleanup finished");
        }

        /// <summary>
        /// Catches every exception, so one failing installation does not stop the loop in the
        /// caller.
        /// </summary>
        private void Uninstall(Installation installation, IUnInstaller uninstaller)
        {
            try
            {
                Logger.Instance.Write("Uninstalling {0}", installation.FullName);
                uninstaller.Uninstall(installation);
            }
            catch (Exception ex)
            {
                Logger.Instance.Write("Failed to uninstall {0}: {1}", installation.FullName, ex);
            }
        }
    }
}
