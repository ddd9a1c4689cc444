/*
 * Names one folder for FolderArtifactHandler to delete; ToString puts "Folder: " before the path
 * for log lines.
 */
namespace ALMUninstaller.Artifacts
{
    public class FolderArtifact : IInstallArtifact
    {
        public FolderArtifact(string folder)
        {
            Folder = folder;
        }

        public string Folder { get; private set; }

        public override string ToString()
        {
            return "Folder: " + Folder;
        }
    }
}
