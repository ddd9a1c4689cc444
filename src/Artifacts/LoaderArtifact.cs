/*
 * Holds a loader class id to clean from the registry; ToString puts "Loader: " before the id.
 */
namespace ALMUninstaller.Artifacts
{
    public class LoaderArtifact : IInstallArtifact
    {
        public LoaderArtifact(string classId)
        {
            ClassId = classId;
        }

        public string ClassId { get; private set; }

        public override string ToString()
        {
            return "Loader: " + ClassId;
        }
    }
}
