/*
 * Marker with no members; handlers are picked by each artifact's concrete type.
 */
namespace ALMUninstaller.Artifacts
{
    public interface IInstallArtifact
    {
    }
}
