/*
 * Contract for removing one detected installation.
 */
using ALMUninstaller.Detection;
using ALMUninstaller.Handlers;

namespace ALMUninstaller.UnInstallers
{
    public interface IUnInstaller
    {
        void Uninstall(Installation installation);
    }
}
