/*
 * Runs the cleanup tool's main window: once shown it requires an administrator, detects
 * installations through UninstallManager and binds them to the grid. The extended-cleanup radio
 * button ticks every row and locks the grid; clients-only clears the ticks and lets the user
 * choose. Cleanup collects the ticked rows, offers to stop running ALM-Client and iexplore
 * processes, then runs the uninstall on a BackgroundWorker and re-detects when it finishes. The
 * static Instance lets WriteLog send text to the Output tab from any thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Security.Principal;
using System.Windows.Forms;

using ALMUninstaller.Detection;
using ALMUninstaller.Handlers;
using ALMUninstaller.Properties;

namespace ALMUninstaller
{
    public partial class MainForm : Form
    {
        private readonly UninstallManager m_manager;
        /// <summary>
        /// Grid data source, replaced by every detection; null until OnFormShown first runs
        /// StartDetection.
        /// </summary>
        private List<Installation> m_installations;

        /// <summary>
        /// Set by the constructor so the static WriteLog can reach the form; WriteLog needs a
        /// MainForm to exist first.
        /// </summary>
        private static MainForm Instance { get; set; }

        public MainForm()
        {
            InitializeComponent();
            Icon = Resources.Icon;
            Instance = this;

            m_manager = new UninstallManager();
            m_installationsGrid.AutoGenerateColumns = false;
            m_versionLabel.Text += Application.ProductVersion;
        }

        private void OnFormShown(object sender, EventArgs e)
        {
            Text = Application.ProductName;
            // A non-admin user sees the message and the app exits; the return skips detection.
            if (!SystemUtil.IsUserAdmin())
            {
                MessageBox.Show(Resources.UserNotAdminMessage);
                Application.Exit();
                return;
            }
            StartDetection();
            // Must come after StartDetection: it fires OnExtendedCleanupButtonCheckedChanged,
            // which loops over m_installations and would hit null before the first detection.
            m_extendedCleanupRBtn.Checked = true;
        }

        public static void WriteLog(string message)
        {
            Instance.WriteOutput(message);
        }

        private void WriteOutput(string message)
        {
            // Calls from the uninstall worker thread are marshalled to the UI thread; Invoke
            // blocks the caller until the line is appended.
            if(InvokeRequired)
            {
                Invoke(new Action<string>(WriteOutput), message);
                return;
            }

            m_txtOutput.Text += message + Environment.NewLine;
            // Moving the caret to the end and scrolling keeps the newest line visible.
            m_txtOutput.SelectionStart = m_txtOutput.TextLength;
            m_txtOutput.ScrollToCaret();
        }

        private void StartDetection()
        {
            m_installations = m_manager.Detect();
            // Clearing the source first makes the grid rebind and rebuild its rows even if Detect
            // returns the same list object.
            m_installationsGrid.DataSource = null;
            m_installationsGrid.DataSource = m_installations;
        }

        private bool ValidateOpenedProcesses()
        {
            Process[] almClientProcesses = Process.GetProcessesByName("ALM-Client");
            Process[] explorerProcesses = Process.GetProcessesByName("iexplore");

            string almProcessesFormatted = GetFormattedProcessName(almClientProcesses.Length, "ALM-Client");
            string explorerProcessesFormatted = GetFormattedProcessName(explorerProcesses.Length, "iexplore");

            // Asks only if at least one process is running; with 2 ALM-Client and 0 iexplore the
            // message gets "\nALM-Client.exe" and an empty string.
            if (almClientProcesses.Length != 0 || explorerProcesses.Length != 0)
            {
                DialogResult result = MessageBox.Show(
                    String.Format(Resources.ProcessesMustBeStopped, almProcessesFormatted, explorerProcessesFormatted), Text, MessageBoxButtons.YesNo);

                if (result == DialogResult.Yes)
                {
                    KillProcesses(almClientProcesses);
                    KillProcesses(explorerProcesses);
                }
                else
                {
                    // Declining aborts the cleanup; nothing is killed.
                    return false;
                }
            }
            return true;
        }

        private string GetFormattedProcessName(int processCount, string processName)
        {
            return processCount != 0 ? string.Format("\n{0}.exe", processName) : string.Empty;
        }

        private void KillProcesses(IEnumerable<Process> processes)
        {
            foreach (Process process in processes)
            {
                // Skips processes that ended after enumeration; WaitForExit holds until each
                // killed process is gone, so uninstalling starts only after they stop.
                if (!process.HasExited)
                {
                    process.Kill();
                    Logger.Instance.Write("Stopped {0} ({1})", process.ProcessName, process.Id);
                    process.WaitForExit();
                }
            }
        }

        private void OnDoUninstall(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread with the list passed to RunWorkerAsync; the checkbox state
            // chooses the cleanup mode.
            m_manager.Uninstall((List<Installation>)e.Argument, m_extendedCleanupRBtn.Checked);
        }

        /// <summary>
        /// Runs back on the UI thread; exceptions from Uninstall arrive in e.Error and are logged
        /// rather than thrown.
        /// </summary>
        private void OnUninstallCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EnableTab(m_tabMain, true);
            if (e.Error != null)
            {
                Logger.Instance.Write(Resources.UnhandledExeception, e.Error);
            }
            MessageBox.Show(String.Format(Resources.UninstallFinishedMessage, Logger.Instance.LogFile));
            StartDetection();
            // Detection creates fresh rows, so the current mode's tick state is applied to them
            // again.
            UpdateSelectedInstallation(m_extendedCleanupRBtn.Checked);
        }

        private void EnableTab(TabPage tabPage, bool isEnabled)
        {
            tabPage.Enabled = isEnabled;
        }

        private void OnHelpPictureClick(object sender, EventArgs e)
        {
            using (HelpForm helpForm = new HelpForm())
            {
                helpForm.ShowDialog();
            }
        }

        private void OnHelpPictureMouseLeave(object sender, EventArgs e)
        {
            m_helpPicture.Image = Resources.Help32_Normal;
        }

        private void OnHelpPictureMouseEnter(object sender, EventArgs e)
        {
            m_helpPicture.Image = Resources.Help32_Hover;
        }

        private void OnSetLogPathButtonClick(object sender, EventArgs e)
        {
            FolderBrowserDialog logPathSetter = new FolderBrowserDialog();
            // Starts the dialog at the current path; on OK the text box's OnPropertyChanged
            // binding writes Settings.LogPath before Save persists it.
            logPathSetter.SelectedPath = m_logFilePathTxt.Text;
            if (logPathSetter.ShowDialog() == DialogResult.OK)
            {
                m_logFilePathTxt.Text = logPathSetter.SelectedPath;
                Settings.Default.Save();
            }
        }

        private void OnResetLogPathClick(object sender, EventArgs e)
        {
            Settings.Default.LogPath = string.Empty;
            // An empty LogPath is saved, while the box shows Application.StartupPath.
            Settings.Default.Save();
            m_logFilePathTxt.Text = Application.StartupPath;
        }

        private void OnExtendedCleanupButtonCheckedChanged(object sender, EventArgs e)
        {
            UpdateSelectedInstallation(m_extendedCleanupRBtn.Checked);
            m_installationsGrid.ReadOnly = m_extendedCleanupRBtn.Checked;
            // The bound List raises no change events, so the grid is repainted to show the new
            // ticks.
            m_installationsGrid.Refresh();
        }

        private void OnUninstallButtonClick(object sender, EventArgs e)
        {
            List<Installation> installations = m_installations.FindAll(x => x.Selected);

            // Extended cleanup may run with nothing ticked; clients-only needs at least one row.
            if (installations.Count == 0 && !m_extendedCleanupRBtn.Checked)
            {
                MessageBox.Show(Resources.NoInstallationsSelectedWarning);
                return;
            }

            if (!ValidateOpenedProcesses())
            {
                return;
            }

            m_tabControl.SelectTab(m_tabOutput);
            // The main tab stays disabled until OnUninstallCompleted, so rows and buttons can't
            // change during the run.
            EnableTab(m_tabMain, false);

            BackgroundWorker uninstallWorker = new BackgroundWorker();
            uninstallWorker.DoWork += OnDoUninstall;
            uninstallWorker.RunWorkerCompleted += OnUninstallCompleted;
            uninstallWorker.RunWorkerAsync(installations);
        }

        private void OnRefreshButtonClick(object sender, EventArgs e)
        {
            StartDetection();
            UpdateSelectedInstallation(m_extendedCleanupRBtn.Checked);
        }

        private void OnCloseButtonClick(object sender, EventArgs e)
        {
            Close();
        }

        private void UpdateSelectedInstallation(bool isSelected)
        {
            foreach (var installation in m_installations)
            {
                installation.Selected = isSelected;
            }
        }

        private void OnCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits the checkbox at once so CellValueChanged fires on the click, not when the
            // cell loses focus.
            if (m_installationsGrid.CurrentCell is DataGridViewCheckBoxCell)
            {
                m_installationsGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (m_installationsGrid.CurrentCell is DataGridViewCheckBoxCell)
            {
                Installation installation = (Installation)m_installationsGrid.CurrentCell.OwningRow.DataBoundItem;

                // Warns only when a registered installation is ticked, not when it is unticked.
                if (installation.Selected && installation.IsRegistered)
                {
                    MessageBox.Show(Resources.CommonUninstallWarning);
                }
            }
        }
    }
}
