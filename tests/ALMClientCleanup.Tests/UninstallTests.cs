/*
 * Drives the uninstaller classes in-process rather than through the command line. It covers a full
 * extended uninstall of everything detected, reading merged-setup_a.ini, finding orphaned type
 * libraries, and an artifact with no handler. Each test builds its folders and keys through
 * Machine and removes them on dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ALMUninstaller;
using ALMUninstaller.Artifacts;
using ALMUninstaller.Artifacts.Handlers;
using ALMUninstaller.Detection;
using ALMUninstaller.Handlers;
using ALMUninstaller.UnInstallers;
using Microsoft.Win32;
using Xunit;

namespace ALMClientCleanup.Tests
{
    public class UninstallTests
    {
        /// <summary>
        /// The key LoaderDetector looks for, with the braces Machine.LoaderClassId already carries.
        /// </summary>
        private const string DistributionUnit = @"SOFTWARE\Microsoft\Code Store Database\Distribution Units\" + Machine.LoaderClassId;

        [Fact]
        public void ExtendedCleanupRemovesAddinsExplorerLoaderRegistryKeysAndLeftovers()
        {
            using (Machine machine = new Machine())
            {
                string deployment = machine.Deployment(Machine.Common, "srv_a", "12", "50");
                string addin = machine.Folder(Machine.Common, "MellaDor", "ALM-Addins", "addin");
                string explorer = machine.Folder(Machine.Local, "MellaDor", "ALM-Explorer");
                // This matches LoaderDetector's component folder, so the loader installation gets
                // a folder artifact as well as the key made below.
                string loader = machine.Folder(Machine.Common, "MellaDor", "Components", "Inmic", "QualityCenter_9.2");
                // The ALM-Client root itself must be gone after the deployment under it is
                // removed.
                string leftover = Path.Combine(Machine.Common, "MellaDor", "ALM-Client");
                machine.Key(Registry.LocalMachine, DistributionUnit, null, null);
                machine.Key(Registry.LocalMachine, @"Software\Mercury Interactive\TestDirector\Settings", null, null);
                machine.Key(Registry.CurrentUser, @"Software\Mercury Interactive\TestDirector\Settings", null, null);
                machine.Key(Registry.ClassesRoot, "Spider10.loader", null, null);

                UninstallManager manager = new UninstallManager();
                // Passing true selects the extended uninstall; the asserts below expect the
                // registry keys made above to be gone as well as the folders.
                manager.Uninstall(manager.Detect(), true);

                foreach (string folder in new[] { deployment, addin, explorer, loader, leftover })
                {
                    Assert.False(Directory.Exists(folder), folder);
                }
                Assert.False(Machine.Exists(Registry.LocalMachine, DistributionUnit));
                // The whole parent key must go, not just the Settings subkey that was created.
                Assert.False(Machine.Exists(Registry.LocalMachine, @"Software\Mercury Interactive\TestDirector"));
                Assert.False(Machine.Exists(Registry.CurrentUser, @"Software\Mercury Interactive\TestDirector"));
                Assert.False(Machine.Exists(Registry.ClassesRoot, "Spider10.loader"));
            }
        }

        [Fact]
        public void SetupIniListsRegisteredFilesInItsFolderAndNoneWithoutRegisterSection()
        {
            using (Machine machine = new Machine())
            {
                // Register entries may name a subfolder; "bin/client.dll" is expected back as
                // Path.Combine(folder, "bin/client.dll"), in ini order.
                string folder = machine.Deployment(Path.GetTempPath(), "ini", "12", "50", "bin/client.dll", "loader.dll");
                string setupFile = Path.Combine(folder, "merged-setup_a.ini");

                IList<RegisteredFile> files = new SetupIniFile(setupFile, folder).GetRegisteredFiles();

                Assert.Equal(new[] { Path.Combine(folder, "bin/client.dll"), Path.Combine(folder, "loader.dll") },
                    new[] { files[0].FilePath, files[1].FilePath });
                Assert.Equal("50", new SetupIniFile(setupFile, folder).GetValue("QC", "Version_Minor"));
                // An ini without a [Register] section must give an empty list, not an error.
                File.WriteAllText(setupFile, "[Startup]\nSetupItemName=x\n[QC]\nVersion_Major=10\n");
                Assert.Empty(new SetupIniFile(setupFile, folder).GetRegisteredFiles());
            }
        }

        [Fact]
        public void OnlyTypeLibrariesWhoseFileIsGoneAreLeftovers()
        {
            using (Machine machine = new Machine())
            {
                string typeLibs = @"SOFTWARE\Classes\TypeLib\";
                // Id 1 points at a file that does not exist, so it is a leftover.
                machine.Key(Registry.LocalMachine, typeLibs + @"{0D0D0D0D-0000-0000-0000-000000000001}\1.0\0\win32", string.Empty, "/nonexistent/gone.tlb");
                // Id 2 points through its win64 entry at the test assembly, which exists.
                machine.Key(Registry.LocalMachine, typeLibs + @"{0D0D0D0D-0000-0000-0000-000000000002}\1.0\0\win64", string.Empty, typeof(Machine).Assembly.Location);
                // Id 4 adds a resource index "\3" to the existing assembly path; stripping that
                // index makes it count as present.
                machine.Key(Registry.LocalMachine, typeLibs + @"{0D0D0D0D-0000-0000-0000-000000000004}\1.0\0\win32", string.Empty, typeof(Machine).Assembly.Location + @"\3");

                // Ids are compared in upper case so the check does not depend on the case the
                // registry returns.
                List<string> ids = new List<TypeLibRegistryArtifact>(TypeLibRegistryArtifact.GetTypeLibArtifacts())
                    .ConvertAll(artifact => artifact.TypeLibId.ToUpper());

                Assert.Contains("{0D0D0D0D-0000-0000-0000-000000000001}", ids);
                Assert.DoesNotContain("{0D0D0D0D-0000-0000-0000-000000000002}", ids);
                Assert.DoesNotContain("{0D0D0D0D-0000-0000-0000-000000000004}", ids);
            }
        }

        [Fact]
        public void ArtifactWithoutHandlerIsLoggedAndTheOthersAreStillHandled()
        {
            using (Machine machine = new Machine())
            {
                Installation installation = new Installation("Add-in", "Add-in");
                // No handler is mapped for TypeLibRegistryArtifact, so this artifact takes the
                // missing-handler path.
                installation.Artifacts.AddArtifact(new TypeLibRegistryArtifact("{0D0D0D0D-0000-0000-0000-000000000003}"));
                string folder = machine.Folder(Path.GetTempPath(), "alm-cleanup-addin");
                installation.Artifacts.AddArtifact(new FolderArtifact(folder));
                StringWriter console = new StringWriter();
                TextWriter standardOutput = Console.Out;
                // Console output is captured to check the logged line, and restored in finally so
                // later tests print normally.
                Console.SetOut(console);
                try
                {
                    new DefaultUnInstaller().Uninstall(installation);
                }
                finally
                {
                    Console.SetOut(standardOutput);
                }

                Assert.Null(ArtifactHandlerFactory.GetHandler(typeof(TypeLibRegistryArtifact)));
                Assert.Contains("Couldn't find a handler for artifact type ALMUninstaller.Artifacts.TypeLibRegistryArtifact", console.ToString());
                // The folder artifact added after the unhandled one is still deleted.
                Assert.False(Directory.Exists(folder));
            }
        }
    }
}
