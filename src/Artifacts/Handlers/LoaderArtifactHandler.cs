/*
 * Hands a LoaderArtifact's class id to RegistryHandler.RemoveDamagedLoader; any other argument
 * type fails the cast.
 */
using ALMUninstaller.Handlers;

namespace ALMUninstaller.Artifacts.Handlers
{
    public class LoaderArtifactHandler : IArtifactHandler
    {
        public void Handle(object artifact)
        {
            RegistryHandler.RemoveDamagedLoader(((LoaderArtifact)artifact).ClassId);
        }
    }
}
