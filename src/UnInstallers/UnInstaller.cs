/*
 * Uninstalls an installation in two stages: first it unregisters the COM files listed in its setup
 * ini file, then it passes each artifact to the handler the factory returns for its runtime type.
 * Subclasses decide how the ini file is found. A null result or a failure while finding it skips
 * unregistration but not artifact handling. Each file's unregistration is wrapped in its own try
 * block, so one failure does not stop the rest.
 */
using System;
using ALMUninstaller.Artifacts;
using ALMUninstaller.Artifacts.Handlers;
using ALMUninstaller.Detection;
using ALMUninstaller.Handlers;

namespace ALMUninstaller.UnInstallers
{
	public abstract class UnInstaller : IUnInstaller
	{
		#region IUnInstaller Members

		public void Uninstall(Installation installation)
		{
			HandleCommonInstallation(installation);

			foreach (IInstallArtifact artifact in installation.Artifacts)
			{
				Logger.Instance.Write(@"Handling artifact {0}", artifact);
				// Artifacts whose concrete type has no handler are logged and left as they are.
				IArtifactHandler handler = ArtifactHandlerFactory.GetHandler(artifact.GetType());

				if (handler != null)
				{
					handler.Handle(artifact);
				}
				else
				{
					Logger.Instance.Write(@"Couldn't find a handler for artifact type {0}", artifact.GetType());
				}
			}
		}

		#endregion

		protected abstract SetupIniFile GetSetupIniFile(Installation installation);

		private void HandleCommonInstallation(Installation installation)
		{
			// Installations that are not registered skip the ini lookup entirely.
			if (!installation.IsRegistered)
			{
				return;
			}
			SetupIniFile iniFile = null;

			try
			{
				iniFile = GetSetupIniFile(installation);
			}
			catch (Exception e)
			{
				Logger.Instance.Write(@"Failed to retrieve the setup ini file for installation {0}: {1}", installation.FullName, e);
			}

			if (iniFile != null)
			{
				UnregisterCommonInstallation(iniFile);
			}
		}

		protected virtual void UnregisterCommonInstallation(SetupIniFile iniFile)
		{
			foreach (RegisteredFile registeredFile in iniFile.GetRegisteredFiles())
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
				catch (Exception e)
				{
					Logger.Instance.Write(@"Failed to unregister {0}, error: {1}", registeredFile.FilePath, e);
				}
			}
		}
	}
}
