/*
 * Reports the current user's local ALM-Explorer vendor folder as one "Explorer" installation when
 * it exists, otherwise nothing.
 */
using System;
using System.Collections.Generic;

namespace ALMUninstaller.Detection
{
    public class ExplorerDetector : CommonDetector
    {
        public static readonly string Folder = GetVendorFolder(Environment.SpecialFolder.LocalApplicationData, "ALM-Explorer");

        public IList<Installation> Detect()
        {
            return DetectFolder(Folder, "Explorer");
        }
    }
}
