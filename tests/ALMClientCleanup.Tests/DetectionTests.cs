/*
 * Checks detection end to end against folders and registry keys made by Machine, plus two
 * SystemUtil helpers that compare paths and read a host from a URL.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ALMUninstaller;
using ALMUninstaller.Detection;
using ALMUninstaller.Handlers;
using Microsoft.Win32;
using Xunit;

namespace ALMClientCleanup.Tests
{
    public class DetectionTests
    {
        [Fact]
        public void DetectListsEveryInstallationWithTheRegisteredOneFirst()
        {
            using (Machine machine = new Machine())
            {
                machine.Deployment(Machine.Common, "srv_a", "11", "52");
                // srv_b becomes the registered deployment because the loader class's file is
                // placed in its folder.
                machine.RegisterLoader(machine.Deployment(Machine.Common, "srv_b", "12", "50"));
                // broken has no ini, so it keeps the unknown version.
                machine.Deployment(Machine.Common, "broken", null, null);
                machine.Deployment(Machine.Roaming, "mine", "12", "01");
                machine.Folder(Machine.Common, "Mercury Interactive", "TD2000_80");
                // This codebase URL is where the version 10.0 installation's tag comes from; its
                // host is the tag looked up below.
                machine.Key(Registry.LocalMachine, @"SOFTWARE\Microsoft\Code Store Database\Distribution Units\" + Machine.LoaderClassId + @"\DownloadInformation",
                    "CODEBASE", "http://qcserver:8080/qcbin/Loader.cab");
                machine.Folder(Machine.Common, "MellaDor", "ALM Connectivity");

                List<Installation> installations = new UninstallManager().Detect();

                Dictionary<string, Installation> byTag = new Dictionary<string, Installation>();
                // Dictionary.Add throws on a repeated key, so the test also requires every tag to
                // be unique.
                installations.ForEach(installation => byTag.Add(installation.Tag, installation));
                // Six: srv_a, srv_b, broken and mine from the ALM-Client folders, the version 10.0
                // client and the connectivity add-in.
                Assert.Equal(6, installations.Count);
                // The registered deployment must come first and the connectivity add-in last.
                Assert.Same(byTag["srv_b"], installations[0]);
                Assert.Equal("ALM 12.50.0.1372", installations[0].FullName);
                Assert.Equal("12.50", installations[0].Version);
                Assert.Equal("Yes", installations[0].RegisteredString);
                Assert.Equal("11.52", byTag["srv_a"].Version);
                Assert.Equal("No", byTag["srv_a"].RegisteredString);
                Assert.Equal("Unknown Version", byTag["broken"].Version);
                Assert.Equal("ALM Client", byTag["broken"].Type);
                Assert.Equal("All users", byTag["broken"].Users);
                Assert.Equal(Environment.UserName, byTag["mine"].Users);
                Assert.Equal("12.01", byTag["mine"].Version);
                Assert.Equal("Quality Center 10.0", byTag["qcserver"].FullName);
                Assert.Equal("10.0", byTag["qcserver"].Version);
                Assert.Equal("Quality Center Client", byTag["qcserver"].Type);
                Assert.Equal("Connectivity Add-in", installations[installations.Count - 1].Type);
            }
        }

        [Fact]
        public void LoaderClassWithoutItsFileMakesNoDeploymentTheRegisteredOne()
        {
            using (Machine machine = new Machine())
            {
                machine.Deployment(Machine.Common, "srv_a", "12", "50");
                // The class key exists but has no default value naming a file, so no deployment
                // may be marked registered.
                machine.Key(Registry.ClassesRoot, @"CLSID\" + Machine.LoaderClassId + @"\InprocServer32", null, null);

                Assert.Equal("No", Assert.Single(new UninstallManager().Detect()).RegisteredString);
            }
        }

        [Fact]
        public void PathsCompareWhateverTheCaseOrTrailingSeparatorButNeverWhenEmpty()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Deploy");
            // Matching ignores letter case and a trailing separator, but an empty path never
            // matches, not even another empty one.
            Assert.True(SystemUtil.ArePathsEqual(folder, folder.ToLower() + Path.DirectorySeparatorChar));
            Assert.False(SystemUtil.ArePathsEqual(folder, folder + "2"));
            Assert.False(SystemUtil.ArePathsEqual(folder, string.Empty));
            Assert.False(SystemUtil.ArePathsEqual(string.Empty, string.Empty));
        }

        [Fact]
        public void ServerHostIsEmptyWhereTheCodebaseIsNoUrl()
        {
            Assert.Equal("qcserver", SystemUtil.GetHostFromFullUrl("http://qcserver:8080/qcbin/Loader.cab"));
            // A bare file name has no host, so the result is empty rather than an error.
            Assert.Equal(string.Empty, SystemUtil.GetHostFromFullUrl("Loader.cab"));
        }
    }
}
