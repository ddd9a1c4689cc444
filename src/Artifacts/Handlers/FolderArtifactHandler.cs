/*
 * Deletes the folder of a FolderArtifact; any other argument type fails the cast with
 * InvalidCastException.
 */
using ALMUninstaller.Handlers;

namespace ALMUninstaller.Artifacts.Handlers
{
    public class FolderArtifactHandler : IArtifactHandler
    {
        public void Handle(object artifact)
        {
            FileHandler.DeleteFolder(((FolderArtifact)artifact).Folder);
        }
    }
}
