using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ALMUninstaller;
using ALMUninstaller.Detection;
using Xunit;

namespace ALMClientCleanup.Tests
{
    // Runs MainForm as Program does; needs a display (Xvfb where there is none).
    public class WindowTests
    {
        private static T Field<T>(MainForm form, string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private static MainForm ShowMainForm()
        {
            MainForm form = new MainForm();
            form.Show();
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
            }
            return form;
        }

        [Fact]
        public void ShownWindowListsInstallationsAndCleanupTypeDecidesTheSelection()
        {
            using (Machine machine = new Machine())
            {
                machine.Deployment(Machine.Common, "srv_a", "12", "50");
                machine.Deployment(Machine.Common, "srv_b", "11", "0");
                using (MainForm form = ShowMainForm())
                {
                    DataGridView grid = Field<DataGridView>(form, "m_installationsGrid");
                    List<Installation> installations = Field<List<Installation>>(form, "m_installations");

                    Assert.Equal(2, grid.Rows.Count);
                    Assert.Contains("ALM 12.50.0.1372", new[] { grid.Rows[0].Cells[2].Value, grid.Rows[1].Cells[2].Value });
                    Assert.True(Field<RadioButton>(form, "m_extendedCleanupRBtn").Checked);
                    Assert.True(grid.ReadOnly);
                    Assert.True(installations.TrueForAll(installation => installation.Selected));

                    Field<RadioButton>(form, "m_clientsOnlyCleanipRBtn").Checked = true;

                    Assert.False(grid.ReadOnly);
                    Assert.True(installations.TrueForAll(installation => !installation.Selected));
                }
            }
        }

        [Fact]
        public void ResetPutsTheLogFolderBackToTheStartupFolder()
        {
            // Reset saves the settings, which Mono keeps in a folder of its own under LocalApplicationData.
            using (Machine machine = new Machine())
            using (MainForm form = ShowMainForm())
            {
                machine.RemovesLater(Path.Combine(Machine.Local, "Mono development team"));
                TextBox logPath = Field<TextBox>(form, "m_logFilePathTxt");
                logPath.Text = "/tmp";

                Field<Button>(form, "m_btnReset").PerformClick();

                Assert.Equal(Application.StartupPath, logPath.Text);
            }
        }
    }
}
