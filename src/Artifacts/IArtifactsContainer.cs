/*
 * Defines the DllType values and a container contract that enumerates install artifacts, reports
 * emptiness and count, and accepts added artifacts.
 */
using System.Collections;
using System.Collections.Generic;

namespace ALMUninstaller.Artifacts
{
    public enum DllType { Native, Managed }

    public interface IArtifactsContainer : IEnumerable<IInstallArtifact>
    {
        bool IsEmpty { get; }
        int Count { get; }
        void AddArtifact(IInstallArtifact artifact);
    }
}
