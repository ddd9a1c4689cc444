/*
 * Reports one "Add-in" installation for each subfolder of the shared ALM-Addins vendor folder, or
 * none when that folder is missing.
 */
using System;
using System.Collections.Generic;

namespace ALMUninstaller.Detection
{
    public class ALMAddinsDetector : CommonDetector
    {
        public static readonly string Folder = GetVendorFolder(Environment.SpecialFolder.CommonApplicationData, "ALM-Addins");

        public IList<Installation> Detect()
        {
            return DetectSubFolders(Folder, "Add-in");
        }
    }
}
