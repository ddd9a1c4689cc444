/*
 * Contract for a detector that returns found installations and describes its product, version and
 * full name.
 */
using System;
using System.Collections.Generic;

namespace ALMUninstaller.Detection
{
    public interface IInstallationDetector
    {
        IList<Installation> Detect();
        String ProductName { get; }
        String Version { get; }
        String FullName { get; }
    }
}
