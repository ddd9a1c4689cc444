/*
 * Contract for an object that processes a single install artifact.
 */
namespace ALMUninstaller.Artifacts.Handlers
{
    public interface IArtifactHandler
    {
        void Handle(object artifact);
    }
}
