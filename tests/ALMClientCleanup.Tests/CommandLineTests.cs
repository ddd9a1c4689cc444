/*
 * Runs the program as a separate process with command-line switches and checks its printed text,
 * its log file and what is left on disk. Tests that create folders build them through Machine and
 * dispose it, so those folders are removed afterwards.
 */
using System.IO;
using Xunit;

namespace ALMClientCleanup.Tests
{
    public class CommandLineTests
    {
        [Fact]
        public void DetectPrintsEachInstallationAndLogsIt()
        {
            using (Machine machine = new Machine())
            {
                machine.Deployment(Machine.Common, "srv_a", "12", "50");
                string logFolder = machine.Folder(Path.GetTempPath(), "alm-cleanup-log");

                // The log folder is made through Machine, so the log written there is removed with
                // it.
                string output = Machine.Run("/DETECT", "/logfolderpath:" + logFolder);

                // Version 12.50.0.1372 traces to the ini Machine.Deployment writes: major 12,
                // minor 50, build 0, debug 1372.
                string summary = "ALM 12.50.0.1372, tag: srv_a, type: ALM Client, scope: All users, registered: No";
                Assert.Contains("Detecting ALM 11.0-12.60", output);
                Assert.Contains("Detection finished", output);
                Assert.Contains("Summary:", output);
                Assert.Contains(summary, output);
                Assert.DoesNotContain("No installations were found.", output);
                // Both the console output and the log file must carry the summary line that
                // Installation.ToString produces.
                Assert.Contains(summary, File.ReadAllText(Path.Combine(logFolder, "ALMClientCleanup.log")));
            }
        }

        [Fact]
        public void UnknownCommandOrVersionWithoutNumberPrintsHelpWithAVersionThatUninstallTakes()
        {
            string help = Machine.Run("/FOO");
            Assert.Contains("The following commands are recognized", help);
            // The help's example must be digits.digits followed by a period and whitespace, so the
            // suggested /VERSION value has the form uninstall accepts.
            Assert.Matches(@"e\.g\. /VERSION:\d+\.\d+\.\s", help);
            // A /VERSION switch without a number is treated like an unknown command.
            Assert.Contains("The following commands are recognized", Machine.Run("/VERSION:"));
        }

        [Fact]
        public void VersionUnregistersAndRemovesThatVersionOnly()
        {
            using (Machine machine = new Machine())
            {
                // client.dll is created and gone.dll is not, so one listed file gets unregistered
                // and the other is reported as not found without stopping the uninstall.
                string registered = machine.Deployment(Machine.Common, "srv_a", "12", "50", "client.dll", "gone.dll");
                File.WriteAllText(Path.Combine(registered, "client.dll"), string.Empty);
                machine.RegisterLoader(registered);
                string other = machine.Deployment(Machine.Common, "srv_b", "11", "0");

                string output = Machine.Run("/VERSION:12.50");

                Assert.Contains("regsvr32 /u /s " + Path.Combine(registered, "client.dll"), output);
                Assert.Contains("Artifact was not found or was already removed: " + Path.Combine(registered, "gone.dll"), output);
                Assert.False(Directory.Exists(registered));
                // srv_b holds version 11.0, so selecting 12.50 must leave its folder alone.
                Assert.True(Directory.Exists(other));
            }
        }

        [Fact]
        public void CleanupRemovesEveryInstallation()
        {
            using (Machine machine = new Machine())
            {
                machine.Deployment(Machine.Common, "srv_a", "12", "50");
                machine.Deployment(Machine.Roaming, "mine", null, null);
                machine.Folder(Machine.Common, "Mercury Interactive", "TD2000_80");
                machine.Folder(Machine.Common, "MellaDor", "ALM Connectivity");
                machine.Folder(Machine.Common, "MellaDor", "ALM-Addins", "addin");
                machine.Folder(Machine.Local, "MellaDor", "ALM-Explorer");

                string output = Machine.Run("/CLEANUP");

                Assert.Contains("Cleanup finished", output);
                // A second /DETECT run confirms no detector finds anything left, including the
                // roaming deployment that had no ini.
                Assert.Contains("No installations were found.", Machine.Run("/DETECT"));
                Assert.False(Directory.Exists(Path.Combine(Machine.Common, "MellaDor", "ALM-Addins", "addin")));
                Assert.False(Directory.Exists(Path.Combine(Machine.Local, "MellaDor", "ALM-Explorer")));
            }
        }
    }
}
