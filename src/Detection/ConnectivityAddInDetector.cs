/*
 * Reports the shared "ALM Connectivity" vendor folder as one "Connectivity Add-in" installation
 * when it exists, otherwise an empty list.
 */
using System;
using System.Collections.Generic;

namespace ALMUninstaller.Detection
{
    public class ConnectivityAddInDetector : CommonDetector
    {
        public static readonly string Folder = GetVendorFolder(Environment.SpecialFolder.CommonApplicationData, "ALM Connectivity");

        public IList<Installation> Detect()
        {
            return DetectFolder(Folder, "Connectivity Add-in");
        }
    }
}
