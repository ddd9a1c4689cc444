/*
 * Keeps the artifacts found for one installation in a list, in the order they were added, so
 * callers can count them, test for none and enumerate them.
 */
using System.Collections;
using System.Collections.Generic;

namespace ALMUninstaller.Artifacts
{
    public class ArtifactsContainer : IArtifactsContainer
    {
        private readonly List<IInstallArtifact> m_artifacts = new List<IInstallArtifact>();

        public bool IsEmpty
        {
            get { return m_artifacts.Count == 0; }
        }

        public int Count
        {
            get { return m_artifacts.Count; }
        }

        public void AddArtifact(IInstallArtifact artifact)
        {
            m_artifacts.Add(artifact);
        }

        public IEnumerator<IInstallArtifact> GetEnumerator()
        {
            // The list's own enumerator is returned, so adding an artifact while an enumeration is
            // running makes that enumeration throw InvalidOperationException.
            return m_artifacts.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
