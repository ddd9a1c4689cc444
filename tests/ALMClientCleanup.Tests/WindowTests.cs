/*
 * These tests run MainForm on a message loop pumped by hand and read its private controls and
 * lists through reflection. Each test builds installations with Machine, shows the form with
 * ShowMainForm, then drives buttons and radio buttons and checks the resulting grid, selection and
 * folders. CloseMessageBox wraps any action that opens a modal box: a timer closes the box from
 * inside the box's own loop, and whileOpen runs just before that. The cleanup test also calls the
 * private completion handler directly to reach its failure path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ALMUninstaller;
using ALMUninstaller.Detection;
using Xunit;

namespace ALMClientCleanup.Tests
{
    // Runs MainForm as Program does; needs a display (Xvfb where there is none).
    public class WindowTests
    {
        /// <summary>
        /// Reads a non-public instance field by name. A wrong name makes GetField return null and
        /// the call throw, and a wrong T fails the cast.
        /// </summary>
        private static T Field<T>(MainForm form, string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private static MainForm ShowMainForm()
        {
            MainForm form = new MainForm();
            form.Show();
            // No Application.Run is active, so pumping twenty times lets queued messages and
            // start-up handlers run before the caller asserts.
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
            }
            return form;
        }

        // Runs act, which opens a message box, and closes the box as the user would, after whileOpen.
        private static void CloseMessageBox(MainForm form, Action act, Action whileOpen)
        {
            bool closed = false;
            // A Windows Forms timer ticks on this thread, and a modal box's own loop still
            // dispatches its ticks, so the box can be closed while act is blocked inside it.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // Any open form other than the main window is taken to be the box.
                foreach (Form open in Application.OpenForms)
                {
                    if (open != form)
                    {
                        // Stopped first, so a later tick cannot call whileOpen or close anything a
                        // second time.
                        timer.Stop();
                        whileOpen();
                        open.Close();
                        closed = true;
                        break;
                    }
                }
            };
            timer.Start();
            act();
            // If act returns before the box appears, for example when it is shown on worker
            // completion, this keeps pumping for up to 30 seconds. The assertion below fails if no
            // box was ever seen.
            for (DateTime end = DateTime.Now.AddSeconds(30); !closed && DateTime.Now < end; Thread.Sleep(10))
            {
                Application.DoEvents();
            }
            timer.Dispose();
            Assert.True(closed);
        }

        [Fact]
        public void CleanupRemovesTheInstallationsThenSelectsWhatIsLeftAndLogsWhyItFailed()
        {
            // The worker reports back to the window's thread, as it does under Application.Run.
            SynchronizationContext previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            using (Machine machine = new Machine())
            {
                string deployment = machine.Deployment(Machine.Common, "srv_a", "12", "50");
                using (MainForm form = ShowMainForm())
                {
                    // srv_b stands for a deployment that the cleanup could not remove
                    CloseMessageBox(form, Field<Button>(form, "m_btnUninstall").PerformClick,
                        delegate { machine.Deployment(Machine.Common, "srv_b", "11", "0"); });

                    // srv_a was created before cleanup, so cleanup had to remove its folder.
                    Assert.False(Directory.Exists(deployment));
                    // srv_b was created only while the box was open, so it must be the single
                    // installation left, and it must be selected.
                    Installation left = Assert.Single(Field<List<Installation>>(form, "m_installations"));
                    Assert.Equal("srv_b", left.Tag);
                    Assert.True(left.Selected);

                    StringWriter console = new StringWriter();
                    TextWriter standardOutput = Console.Out;
                    Console.SetOut(console);
                    try
                    {
                        // The error argument sends the handler down its failure path without
                        // running a worker.
                        RunWorkerCompletedEventArgs failed = new RunWorkerCompletedEventArgs(null, new IOException("disk is gone"), false);
                        CloseMessageBox(form, delegate
                        {
                            // The sender is passed as null.
                            typeof(MainForm).GetMethod("OnUninstallCompleted", BindingFlags.Instance | BindingFlags.NonPublic)
                                .Invoke(form, new object[] { null, failed });
                        }, delegate { });
                    }
                    finally
                    {
                        Console.SetOut(standardOutput);
                    }
                    // The console text must hold the exception's type and message.
                    Assert.Contains("System.IO.IOException: disk is gone", console.ToString());
                }
            }
            // Restores the context that was active before the test.
            SynchronizationContext.SetSynchronizationContext(previous);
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

                    // Each deployment is one row. Row order is not fixed, so the version text may
                    // be in either row's third cell.
                    Assert.Equal(2, grid.Rows.Count);
                    Assert.Contains("ALM 12.50.0.1372", new[] { grid.Rows[0].Cells[2].Value, grid.Rows[1].Cells[2].Value });
                    // Extended cleanup is the default: the grid is read-only and every
                    // installation is selected.
                    Assert.True(Field<RadioButton>(form, "m_extendedCleanupRBtn").Checked);
                    Assert.True(grid.ReadOnly);
                    Assert.True(installations.TrueForAll(installation => installation.Selected));

                    // Switching to clients-only makes the grid editable and clears every
                    // selection.
                    Field<RadioButton>(form, "m_clientsOnlyCleanupRBtn").Checked = true;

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
                // The settings folder that Reset writes into is passed to machine.RemovesLater.
                machine.RemovesLater(Path.Combine(Machine.Local, "Mono development team"));
                TextBox logPath = Field<TextBox>(form, "m_logFilePathTxt");
                // Set to a path other than the startup folder so that the reset can be seen.
                logPath.Text = "/tmp";

                Field<Button>(form, "m_btnReset").PerformClick();

                Assert.Equal(Application.StartupPath, logPath.Text);
            }
        }
    }
}
