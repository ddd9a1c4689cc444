/*
 * Supplies no setup ini file, so the base uninstaller skips COM unregistration and only handles
 * artifacts.
 */
using ALMUninstaller.Detection;
using ALMUninstaller.Handlers;
using ALMUninstaller.UnInstallers;

namespace ALMUninstaller.UnInstallers
{
	public class DefaultUnInstaller : UnInstaller
	{
		protected override SetupIniFile GetSetupIniFile(Installation installation)
		{
			return null;
		}
	}
}
