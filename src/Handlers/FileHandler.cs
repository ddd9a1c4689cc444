/*
 * Deletes single files and whole folder trees, clearing file attributes first. It also sweeps a
 * fixed list of folders taken from the detectors, logging each failure and moving on to the next.
 */
using System;
using System.IO;
using ALMUninstaller.Detection;

namespace ALMUninstaller.Handlers
{
	public static class FileHandler
	{
		public static void DeleteFile(string path)
		{
			// Setting attributes to Normal clears the read-only flag, which would otherwise make
			// File.Delete fail.
			File.SetAttributes(path, FileAttributes.Normal);
			File.Delete(path);
		}

		public static void DeleteFolder(string folder)
		{
			if (!Directory.Exists(folder))
			{
				// A missing folder counts as already removed.
				return;
			}
			Logger.Instance.Write(@"Deleting folder {0}", folder);
			// Files in every subfolder are deleted one by one so their attributes are cleared
			// before the recursive Directory.Delete.
			foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
			{
				DeleteFile(file);
			}
			Directory.Delete(folder, true);
		}

		public static void CleanFolders()
		{
			Logger.Instance.Write(@"Removing leftover folders");
			string[] folders =
				{
					ALMDetector.CommonFolder, ALMDetector.UserFolder, QC10Detector.Folder, ConnectivityAddInDetector.Folder,
					ALMAddinsDetector.Folder, ExplorerDetector.Folder, LoaderDetector.Folder
				};
			foreach (string folder in folders)
			{
				try
				{
					DeleteFolder(folder);
				}
				catch (Exception e)
				{
					Logger.Instance.Write(@"Failed to delete folder {0}: {1}", folder, e);
				}
			}
		}
	}
}
