/*
 * Removes a fixed set of application registry keys, including COM class, AppID, type library and
 * prog id registrations, plus one loader file, and offers lookups of a download URL and of COM
 * class registrations. CleanRegistry runs the clean-up steps in a fixed order. Each step builds
 * key paths relative to a hive, often by expanding one identifier into its native and Wow6432Node
 * variants, and hands each path to a per-hive delete routine. That routine opens the key and, when
 * it exists, passes it to DeleteKey, which reopens the parent as writable and deletes the whole
 * subtree. Missing keys are skipped, and failures inside DeleteKey are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using ALMUninstaller.Artifacts;
using ALMUninstaller.Detection;
using ALMUninstaller.Properties;
using Microsoft.Win32;

namespace ALMUninstaller.Handlers
{
	public class RegistryHandler
	{
		#region Constants

		/// <summary>
		/// Per-user virtualized copies of machine keys, as written under a user's
		/// Classes\VirtualStore; the second path covers the 32-bit view.
		/// </summary>
		private const string VIRTUAL_TEST_DIRECTOR_KEY = @"Software\Classes\VirtualStore\MACHINE\SOFTWARE\Mercury Interactive\TestDirector";
		private const string VIRTUAL_TEST_DIRECTOR_X64_KEY = @"Software\Classes\VirtualStore\MACHINE\SOFTWARE\Wow6432Node\Mercury Interactive\TestDirector";
		private const string TEST_DIRECTOR_KEY = @"Software\Mercury Interactive\TestDirector";
		private const string FRAMEWORK_KEY = @"Software\Mercury Interactive\FRAMEWORK";
		private const string OTA_KEY = @"Software\Mercury Interactive\OTA";

		#endregion

		/// <summary>
		/// Only DeleteKey and the loader file delete catch exceptions, so an exception from
		/// OpenSubKey or GetSubKeyNames in any step stops the steps after it.
		/// </summary>
		public static void CleanRegistry()
		{
			Logger.Instance.Write(@"Removing local machine registry keys");
			CleanLocalMachine();

			Logger.Instance.Write(@"Removing current user registry keys");
			CleanCurrentUser();

			Logger.Instance.Write(@"Removing virtual local machine keys");
			CleanUserVirtualKeys();

			Logger.Instance.Write(@"Removing Loader Class");
			RemoveIEAddon();

			CleanTypeLibLeftovers();

			CleanWexeCtrl();
			CleanTDProtocolHandler();
			CleanFlashBackPlayer();
			CleanComWrapperRemoteAgent();

			Logger.Instance.Write(@"Done cleaning");
		}

		#region Helpers

		/// <summary>
		/// Expands a prog id into three hive-relative paths, e.g. "TD" gives SOFTWARE\Classes\TD,
		/// SOFTWARE\Classes\Wow6432Node\TD and SOFTWARE\Wow6432Node\Classes\TD; two callers cast
		/// the result to List, which holds because a List is built here.
		/// </summary>
		private static IEnumerable<string> GetRegistryPathsForProgId(string progId)
		{
			List<string> registryPaths = new List<string>();
            
			registryPaths.Add(@"SOFTWARE\Classes\" + progId);
			registryPaths.Add(@"SOFTWARE\Classes\Wow6432Node\" + progId);
			registryPaths.Add(@"SOFTWARE\Wow6432Node\Classes\" + progId);
            
			return registryPaths;
		}

		/// <summary>
		/// Concatenates the three paths of each prog id in input order, so n ids yield 3n paths and
		/// an empty input yields an empty list.
		/// </summary>
		private static IEnumerable<string> GetRegistryPathsForMultiProgIds(IEnumerable<string> progIds)
		{
			List<string> result = new List<string>();
			foreach (string progId in progIds)
			{
				result.AddRange(GetRegistryPathsForProgId(progId));
			}
			return result;
		}

		/// <summary>
		/// Same three-way expansion under CLSID; the id is appended exactly as given, so callers
		/// include the braces.
		/// </summary>
		private static IEnumerable<string> GetRegistryPathsForClassId(string classId)
		{
			List<string> registryPaths = new List<string>();
            
			registryPaths.Add(@"SOFTWARE\Classes\CLSID\" + classId);
			registryPaths.Add(@"SOFTWARE\Classes\Wow6432Node\CLSID\" + classId);
			registryPaths.Add(@"SOFTWARE\Wow6432Node\Classes\CLSID\" + classId);

			return registryPaths;
		}

		private static IEnumerable<string> GetRegistryPathsForAppId(string appId)
		{
			List<string> registryPaths = new List<string>();
            
			registryPaths.Add(@"SOFTWARE\Classes\AppID\" + appId);
			registryPaths.Add(@"SOFTWARE\Classes\Wow6432Node\AppID\" + appId);
			registryPaths.Add(@"SOFTWARE\Wow6432Node\Classes\AppID\" + appId);

			return registryPaths;
		}

		private static IEnumerable<string> GetRegistryPathsForTypeLibId(string typeLibId)
		{
			List<string> registryPaths = new List<string>();
            
			registryPaths.Add(@"SOFTWARE\Classes\TypeLib\" + typeLibId);
			registryPaths.Add(@"SOFTWARE\Classes\Wow6432Node\TypeLib\" + typeLibId);
			registryPaths.Add(@"SOFTWARE\Wow6432Node\Classes\TypeLib\" + typeLibId);

			return registryPaths;
		}

		/// <summary>
		/// Opens the path under HKEY_LOCAL_MACHINE as writable and deletes it with its subtree when
		/// it exists; a missing key leaves only the search log line.
		/// </summary>
		private static void DeleteRegPathLocalMachine(string regPath)
		{
			Logger.Instance.Write(@"Searching: {0}", Registry.LocalMachine + @"\" + regPath);
			RegistryKey localMachineKey = Registry.LocalMachine.OpenSubKey(regPath, RegistryKeyPermissionCheck.ReadWriteSubTree);
			if(localMachineKey != null)
			{
				DeleteKey(localMachineKey);
			}
		}

		private static void DeleteRegPathCurrentUser(string regPath)
		{
			Logger.Instance.Write(@"Searching: {0}", Registry.CurrentUser + @"\" + regPath);
			RegistryKey currentUserKey = Registry.CurrentUser.OpenSubKey(regPath, RegistryKeyPermissionCheck.ReadWriteSubTree);
			if(currentUserKey != null)
			{
				DeleteKey(currentUserKey);
			}
		}

		/// <summary>
		/// Joins the HKEY_USERS subkey and the path with a backslash, e.g. user key U and path P
		/// open U\P.
		/// </summary>
		private static void DeleteRegPathUsers(string userKey, string regPath)
		{
			Logger.Instance.Write(@"Searching: {0}", Registry.Users + "\\" + userKey + @"\" + regPath);
			RegistryKey usersKey = Registry.Users.OpenSubKey(userKey + @"\" + regPath, RegistryKeyPermissionCheck.ReadWriteSubTree);
			if(usersKey != null)
			{
				DeleteKey(usersKey);
			}
		}

		/// <summary>
		/// Repeats the delete under every subkey listed under HKEY_USERS at call time.
		/// </summary>
		private static void DeleteRegPathAllUsers(string registryPath)
		{
			foreach (string userKey in Registry.Users.GetSubKeyNames())
			{
				DeleteRegPathUsers(userKey, registryPath);
			}
		}

		#endregion

		private static void CleanLocalMachine()
		{
			List<string> registryPathsToDelete = new List<string>();

			registryPathsToDelete.Add(TEST_DIRECTOR_KEY);
			registryPathsToDelete.Add(OTA_KEY);
			registryPathsToDelete.Add(FRAMEWORK_KEY);
            
			// Wipe out LocalMachine TD-related registry keys
			registryPathsToDelete.ForEach(DeleteRegPathLocalMachine);
		}

		private static void CleanCurrentUser()
		{
			List<string> regKeysToDelete = new List<string>();

			regKeysToDelete.Add(VIRTUAL_TEST_DIRECTOR_KEY);
			regKeysToDelete.Add(VIRTUAL_TEST_DIRECTOR_X64_KEY);
			regKeysToDelete.Add(TEST_DIRECTOR_KEY);
            
			regKeysToDelete.ForEach(DeleteRegPathCurrentUser);
		}

		/// <summary>
		/// Same three paths as CleanCurrentUser but under every HKEY_USERS subkey, so with U
		/// subkeys it tries 3U paths.
		/// </summary>
		private static void CleanUserVirtualKeys()
		{
			List<string> regKeysToDelete = new List<string>();

			regKeysToDelete.Add(VIRTUAL_TEST_DIRECTOR_KEY);
			regKeysToDelete.Add(VIRTUAL_TEST_DIRECTOR_X64_KEY);
			regKeysToDelete.Add(TEST_DIRECTOR_KEY);
            
			foreach (string userKey in Registry.Users.GetSubKeyNames())
			{
				foreach (string regKeyToDelete in regKeysToDelete)
				{
					DeleteRegPathUsers(userKey, regKeyToDelete);
				}
			}
		}

		private static void CleanTypeLibLeftovers()
		{
			Logger.Instance.Write(@"Removing missing TypeLib references");
			List<string> registryPathsToDelete = new List<string>();

			// Wipe out old TypeLib references
			foreach (TypeLibRegistryArtifact typeLibRegistryArtifact in TypeLibRegistryArtifact.GetTypeLibArtifacts())
			{
				// Each type library id reported by the artifacts becomes three machine paths.
				registryPathsToDelete.AddRange(GetRegistryPathsForTypeLibId(typeLibRegistryArtifact.TypeLibId));
			}
			registryPathsToDelete.ForEach(DeleteRegPathLocalMachine);
		}

		private static void CleanWexeCtrl()
		{
			Logger.Instance.Write(@"Removing registry for wexectrl.exe component.");
			List<string> progIdsToDelete = new List<string>();

			// Wipe out LocalMachine progIds
			progIdsToDelete.Add("WEXECTRL.ExecController");
			progIdsToDelete.Add("WEXECTRL.ExecController.9");
			progIdsToDelete.Add("wexectrl80.ExecController");

			List<string> registryPathsToDelete = new List<string>();
			// One GUID names both the CLSID and the AppID key; with the type library id and three
			// prog ids this gives 3 + 3 + 3 + 9 = 18 machine paths.
			registryPathsToDelete.AddRange(GetRegistryPathsForClassId("{F9A09099-1CF7-4965-8616-A5E69288BA8A}"));
			registryPathsToDelete.AddRange(GetRegistryPathsForAppId("{F9A09099-1CF7-4965-8616-A5E69288BA8A}"));
			registryPathsToDelete.AddRange(GetRegistryPathsForTypeLibId("{2C5380E4-5F82-42F3-84A8-272FB303D172}"));
			registryPathsToDelete.AddRange(GetRegistryPathsForMultiProgIds(progIdsToDelete));
			registryPathsToDelete.ForEach(DeleteRegPathLocalMachine);
		}

		private static void CleanTDProtocolHandler()
		{
			Logger.Instance.Write(@"Removing TDProtocolHandler references");

			// Wipe out any possible handlers
			List<string> registryPathsToDelete = (List<string>)GetRegistryPathsForMultiProgIds(new List<string> { "TD", "TDS", "TestDirector" });
			registryPathsToDelete.ForEach(DeleteRegPathAllUsers);
			registryPathsToDelete.ForEach(DeleteRegPathLocalMachine);
			registryPathsToDelete.ForEach(DeleteRegPathCurrentUser);
		}

		private static void CleanFlashBackPlayer()
		{
			Logger.Instance.Write(@"Removing BB FlashBack Player references");

			// Wipe out any possible handlers
			List<string> registryPathsToDelete = (List<string>)GetRegistryPathsForProgId("BB FlashBack Player.Document");
			registryPathsToDelete.ForEach(DeleteRegPathAllUsers);
			registryPathsToDelete.ForEach(DeleteRegPathLocalMachine);
			registryPathsToDelete.ForEach(DeleteRegPathCurrentUser);
		}

		private static void CleanComWrapperRemoteAgent()
		{
			Logger.Instance.Write(@"Removing ComWrapperRemoteAgent");
			// These paths are relative to HKEY_CLASSES_ROOT.
			List<string> registryPathsToDelete = new List<string>
			                                     	{
			                                     		@"COM+ Remote Agent",
			                                     		@"Wow6432Node\CLSID\{A62189F6-0853-42FE-A9F1-C46430A03971}",
			                                     		@"IXVEVO.ALM.QC.UI.Modules.BPT.ComWrapperRemoteAgent.Core.ComWrapperRemoteAgent",
			                                     		@"IXVEVO.ALM.QC.UI.Modules.BPT.ComWrapperRemoteAgent.Core.Program",
			                                     		@"IXVEVO.ALM.QC.UI.Modules.BPT.ComWrapperRemoteAgent.Core.SupportRunIterationsHandledByAgent",
			                                     	};
			foreach (string registryPath in registryPathsToDelete)
			{
				Logger.Instance.Write(@"Searching: {0}", Registry.ClassesRoot + @"\" + registryPath);
				// Opened read-only because DeleteKey deletes through a writable handle on the
				// parent, not through this handle.
				RegistryKey registryKey = Registry.ClassesRoot.OpenSubKey(registryPath);
				if (registryKey != null)
				{
					DeleteKey(registryKey);
				}
			}
		}

		private static void RemoveIEAddon()
		{
			Logger.Instance.Write(@"Removing Internet Explorer Loader addon");
			// Remove label
			RegistryKey spider10LoaderKey = Registry.ClassesRoot.OpenSubKey("Spider10.loader");
			if (spider10LoaderKey != null)
			{
				DeleteKey(spider10LoaderKey);
			}

			// Remove label
			RegistryKey spider10Loader1Key = Registry.ClassesRoot.OpenSubKey("Spider10.loader.1");
			if (spider10Loader1Key != null)
			{
				DeleteKey(spider10Loader1Key);
			}

			// Remove dll
			string path = GetCLSIDPath(CommonDetector.LOADER_CLASS_ID);

			// Only access denial is caught and logged; any other exception from the file delete
			// propagates out of this method.
			if (!string.IsNullOrEmpty(path) && System.IO.File.Exists(path))
			{
				try
				{
					Logger.Instance.Write(@"Deleting Loader addon files");
					FileHandler.DeleteFile(path);
				}
				catch (UnauthorizedAccessException)
				{
					Logger.Instance.Write(@"Unable to delete Loader. Please make sure all browser windows are closed and try again.");
				}
			}
			else
			{
				Logger.Instance.Write(@"Could not find loader class files.");
			}

			// Remove registration
			RegistryKey registryKey = GetClsidKey(CommonDetector.LOADER_CLASS_ID);
			if (registryKey != null)
			{
				DeleteKey(registryKey);
			}
		}

		/// <summary>
		/// Returns the host part of the CODEBASE value under the distribution unit's
		/// DownloadInformation key, as produced by SystemUtil.GetHostFromFullUrl. The result is an
		/// empty string when the key or value is missing or empty.
		/// </summary>
		public static string GetQC10Url()
		{
			string url = string.Empty;

			string regPath = LoaderDetector.DISTRIBUTION_UNIT_KEY + @"\DownloadInformation";
			RegistryKey key = Registry.LocalMachine.OpenSubKey(regPath);
			if (key != null)
			{
				string retrievedUrl = (string)key.GetValue(@"CODEBASE");

				if (!string.IsNullOrEmpty(retrievedUrl))
				{
					url = SystemUtil.GetHostFromFullUrl(retrievedUrl);
				}
				key.Close();
			}

			return url;
		}

		/// <summary>
		/// Takes a CLSID without braces and returns the default value of its InprocServer32 key,
		/// preferring the Wow6432Node entry; a missing key and an unset default value both give an
		/// empty string.
		/// </summary>
		public static string GetCLSIDPath(string clsid)
		{
			// Check current machine for 32 bit and 64 bit entries
			using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"Wow6432Node\CLSID\{" + clsid + "}\\InprocServer32") ??
				Registry.ClassesRoot.OpenSubKey(@"CLSID\{" + clsid + "}\\InprocServer32"))
			{
				return (key != null ? key.GetValue(string.Empty, string.Empty).ToString() : string.Empty);
			}
		}

		/// <summary>
		/// Returns a read-only handle, Wow6432Node first, or null when neither key exists; the
		/// caller owns the handle, and RemoveIEAddon passes it to DeleteKey, which closes it.
		/// </summary>
		public static RegistryKey GetClsidKey(string clsid)
		{
			return Registry.ClassesRoot.OpenSubKey(@"Wow6432Node\CLSID\{" + clsid + @"}") ??
				Registry.ClassesRoot.OpenSubKey(@"CLSID\{" + clsid + "}");
		}

		/// <summary>
		/// Takes the text between the first and last backslash, e.g.
		/// HKEY_LOCAL_MACHINE\SOFTWARE\A\B gives SOFTWARE\A\ and reopens it writable on the
		/// matching hive; for a key directly under a hive the subkey text is empty.
		/// </summary>
		private static RegistryKey GetParent(RegistryKey key)
		{
			int start = key.Name.IndexOf(@"\");
			int end = key.Name.LastIndexOf(@"\");
			string subKey = key.Name.Substring(start + 1, end - start);

			return GetHive(key).OpenSubKey(subKey, RegistryKeyPermissionCheck.ReadWriteSubTree);
		}

		/// <summary>
		/// Maps the first segment of the key name to its static hive; any other name yields null,
		/// and a name without a backslash makes Substring throw, either of which ends up in
		/// DeleteKey's catch.
		/// </summary>
		private static RegistryKey GetHive(RegistryKey key)
		{
			int end = key.Name.IndexOf(@"\");
			string hiveName = key.Name.Substring(0, end);
			switch (hiveName)
			{
				case "HKEY_CURRENT_USER":
					return Registry.CurrentUser;
				case "HKEY_USERS":
					return Registry.Users;
				case "HKEY_LOCAL_MACHINE":
					return Registry.LocalMachine;
				case "HKEY_CLASSES_ROOT":
					return Registry.ClassesRoot;
			}
			return null;
		}

		/// <summary>
		/// A RegistryKey cannot delete itself, so the key is deleted by name from a writable
		/// parent. This method takes ownership of the handle and closes it in every case. Any
		/// exception is logged and swallowed, so one failed delete does not stop the others.
		/// </summary>
		private static void DeleteKey(RegistryKey key)
		{
			try
			{
				Logger.Instance.Write(@"Deleting {0}", key);
				// E.g. HKEY_LOCAL_MACHINE\SOFTWARE\A\B: the text from the last backslash is \B,
				// and trimming gives B.
				string subKeyName = key.Name.Substring(key.Name.LastIndexOf('\\')).Trim('\\');
				Logger.Instance.Write(@"Sub key name: {0}", subKeyName);
				using (RegistryKey parent = GetParent(key))
				{
					parent.DeleteSubKeyTree(subKeyName);
				}
			}
			catch (Exception e)
			{
				Logger.Instance.Write(e);
			}
			finally
			{
				key.Close();
			}
		}

		/// <summary>
		/// Deletes the braced classId subkey under the Distribution Units key only after checking
		/// that it exists, since DeleteSubKeyTree throws for a missing subkey.
		/// </summary>
		public static void RemoveDamagedLoader(string classId)
		{
			RegistryKey rootKey =
				Registry.LocalMachine.OpenSubKey(
					@"SOFTWARE\Microsoft\Code Store Database\Distribution Units", RegistryKeyPermissionCheck.ReadWriteSubTree);
			if (rootKey != null)
			{
				string cabClassId = "{" + classId + "}";
				RegistryKey cabKey = rootKey.OpenSubKey(cabClassId);
				if (cabKey != null)
				{
					cabKey.Close();
					Logger.Instance.Write(@"Removing loader leftovers from registry");
					rootKey.DeleteSubKeyTree(cabClassId);
				}
				rootKey.Close();
			}
		}
	}
}
