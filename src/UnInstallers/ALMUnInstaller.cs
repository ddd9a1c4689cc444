/*
 * Finds the setup ini for an installation by checking each folder artifact in order for
 * merged-setup_a.ini and pairs the first file found with its folder, or returns null when no
 * folder has one.
 */
using System.IO;
using ALMUninstaller.Artifacts;
using ALMUninstaller.Detection;
using ALMUninstaller.Handlers;

namespace ALMUninstaller.UnInstallers
{
	public class ALMUnInstaller : UnInstaller
	{
		protected override SetupIniFile GetSetupIniFile(Installation installation)
		{
			SetupIniFile iniFile = null;

			foreach (IInstallArtifact artifact in installation.Artifacts)
			{
				if (artifact is FolderArtifact)
				{
					string folder = ((FolderArtifact)artifact).Folder;
					string setupFile = Path.Combine(folder, "merged-setup_a.ini");

					if (File.Exists(setupFile))
					{
						iniFile = new SetupIniFile(setupFile, folder);
						break;
					}
				}
			}
			return iniFile;
		}
	}
}
