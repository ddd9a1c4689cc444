/*
 * Builds the setup ini from a resource written to a temporary file, paired with the first folder
 * artifact, and unregisters only the listed files that still exist on disk.
 */
using System.IO;
using ALMUninstaller.Artifacts;
using ALMUninstaller.Detection;
using ALMUninstaller.Handlers;
using ALMUninstaller.Properties;

namespace ALMUninstaller.UnInstallers
{
	public class QC10UnInstaller : UnInstaller 
	{
		protected override SetupIniFile GetSetupIniFile(Installation installation)
		{
			foreach (IInstallArtifact artifact in installation.Artifacts)
			{
				if(artifact is FolderArtifact)
				{
					// Only the first folder artifact is used; with none, null is returned and
					// unregistration is skipped.
					string tempSetupFile = SystemUtil.GetTempFileWithContent(Resources.QC10SetupFile);
					return new SetupIniFile(tempSetupFile, ((FolderArtifact) artifact).Folder);
				}
			}
			return null;
		}

		protected override void UnregisterCommonInstallation(SetupIniFile iniFile)
		{
			foreach (RegisteredFile registeredFile in iniFile.GetRegisteredFiles())
			{
				// Unlike the base method, files that no longer exist are skipped without calling
				// the unregister handler.
				if(File.Exists(registeredFile.FilePath))
				{
					try
					{
						Logger.Instance.Write(@"Unregistering {0}", registeredFile.FilePath);
						COMRegistrationHandler.Unregister(registeredFile);
					}
					catch (MissingArtifactException)
					{
						Logger.Instance.Write(@"Artifact was not found or was already removed: {0}", registeredFile.FilePath);
					}
					catch (System.Exception e)
					{
						Logger.Instance.Write(@"Failed to unregister {0}, error: {1}", registeredFile.FilePath, e);
					}
				}
			}
		}
	}
}
