/*
 * Exception whose message is "Artifact not found: " followed by the given artifact text.
 */
using System;

namespace ALMUninstaller.Artifacts
{
    public class MissingArtifactException : Exception
    {
        public MissingArtifactException(string artifact)
            : base("Artifact not found: " + artifact)
        {
        }
    }
}
