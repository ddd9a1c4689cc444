namespace ALMUninstaller
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_headerPicture = new System.Windows.Forms.PictureBox();
            this.m_btnUninstall = new System.Windows.Forms.Button();
            this.m_tabControl = new System.Windows.Forms.TabControl();
            this.m_tabMain = new System.Windows.Forms.TabPage();
            this.m_installationsGrid = new System.Windows.Forms.DataGridView();
            this.m_clmSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.m_clmRegistered = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_clmName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_clmTag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_clmType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_clmUsers = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_mainLowerPanel = new System.Windows.Forms.Panel();
            this.m_btnClose = new System.Windows.Forms.Button();
            this.m_btnRefresh = new System.Windows.Forms.Button();
            this.m_tabOutput = new System.Windows.Forms.TabPage();
            this.m_txtOutput = new System.Windows.Forms.TextBox();
            this.m_headerPanel = new System.Windows.Forms.Panel();
            this.m_helpPicture = new System.Windows.Forms.PictureBox();
            this.m_mainPanel = new System.Windows.Forms.Panel();
            this.m_statusStrip = new System.Windows.Forms.StatusStrip();
            this.m_versionLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_headerLine = new System.Windows.Forms.Panel();
            this.m_backgroundPanel = new System.Windows.Forms.Panel();
            this.m_settingsPanel = new System.Windows.Forms.Panel();
            this.m_logPathGroupBox = new System.Windows.Forms.GroupBox();
            this.m_btnReset = new System.Windows.Forms.Button();
            this.m_btnPath = new System.Windows.Forms.Button();
            this.m_logFilePathTxt = new System.Windows.Forms.TextBox();
            this.m_cleanupTypeGroupBox = new System.Windows.Forms.GroupBox();
            this.m_clientsOnlyCleanupRBtn = new System.Windows.Forms.RadioButton();
            this.m_extendedCleanupRBtn = new System.Windows.Forms.RadioButton();
            this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_headerPicture)).BeginInit();
            this.m_tabControl.SuspendLayout();
            this.m_tabMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_installationsGrid)).BeginInit();
            this.m_mainLowerPanel.SuspendLayout();
            this.m_tabOutput.SuspendLayout();
            this.m_headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_helpPicture)).BeginInit();
            this.m_mainPanel.SuspendLayout();
            this.m_statusStrip.SuspendLayout();
            this.m_backgroundPanel.SuspendLayout();
            this.m_settingsPanel.SuspendLayout();
            this.m_logPathGroupBox.SuspendLayout();
            this.m_cleanupTypeGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_headerPicture
            // 
            this.m_headerPicture.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_headerPicture.Image = global::ALMUninstaller.Properties.Resources.ALM_Cleanup_Title;
            this.m_headerPicture.Location = new System.Drawing.Point(0, 0);
            this.m_headerPicture.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.m_headerPicture.Name = "m_headerPicture";
            this.m_headerPicture.Size = new System.Drawing.Size(281, 57);
            this.m_headerPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_headerPicture.TabIndex = 2;
            this.m_headerPicture.TabStop = false;
            // 
            // m_btnUninstall
            // 
            this.m_btnUninstall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnUninstall.Location = new System.Drawing.Point(288, 6);
            this.m_btnUninstall.Name = "m_btnUninstall";
            this.m_btnUninstall.Size = new System.Drawing.Size(75, 23);
            this.m_btnUninstall.TabIndex = 7;
            this.m_btnUninstall.Text = "Cleanup";
            this.m_btnUninstall.UseVisualStyleBackColor = true;
            this.m_btnUninstall.Click += new System.EventHandler(this.OnUninstallButtonClick);
            // 
            // m_tabControl
            // 
            this.m_tabControl.Controls.Add(this.m_tabMain);
            this.m_tabControl.Controls.Add(this.m_tabOutput);
            this.m_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tabControl.Location = new System.Drawing.Point(3, 3);
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.SelectedIndex = 0;
            this.m_tabControl.Size = new System.Drawing.Size(545, 274);
            this.m_tabControl.TabIndex = 8;
            // 
            // m_tabMain
            // 
            this.m_tabMain.Controls.Add(this.m_installationsGrid);
            this.m_tabMain.Controls.Add(this.m_mainLowerPanel);
            this.m_tabMain.Location = new System.Drawing.Point(4, 22);
            this.m_tabMain.Name = "m_tabMain";
            this.m_tabMain.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.m_tabMain.Size = new System.Drawing.Size(537, 248);
            this.m_tabMain.TabIndex = 0;
            this.m_tabMain.Text = "Installations";
            this.m_tabMain.UseVisualStyleBackColor = true;
            // 
            // m_installationsGrid
            // 
            this.m_installationsGrid.AllowUserToAddRows = false;
            this.m_installationsGrid.AllowUserToDeleteRows = false;
            this.m_installationsGrid.AllowUserToResizeColumns = false;
            this.m_installationsGrid.AllowUserToResizeRows = false;
            this.m_installationsGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.m_installationsGrid.BackgroundColor = System.Drawing.Color.White;
            this.m_installationsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.m_installationsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_clmSelected,
            this.m_clmRegistered,
            this.m_clmName,
            this.m_clmTag,
            this.m_clmType,
            this.m_clmUsers});
            this.m_installationsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_installationsGrid.Location = new System.Drawing.Point(3, 3);
            this.m_installationsGrid.MultiSelect = false;
            this.m_installationsGrid.Name = "m_installationsGrid";
            this.m_installationsGrid.RowHeadersVisible = false;
            this.m_installationsGrid.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.m_installationsGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_installationsGrid.ShowEditingIcon = false;
            this.m_installationsGrid.Size = new System.Drawing.Size(531, 205);
            this.m_installationsGrid.TabIndex = 14;
            this.m_installationsGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellValueChanged);
            this.m_installationsGrid.CurrentCellDirtyStateChanged += new System.EventHandler(this.OnCurrentCellDirtyStateChanged);
            // 
            // m_mainLowerPanel
            // 
            this.m_mainLowerPanel.Controls.Add(this.m_btnClose);
            this.m_mainLowerPanel.Controls.Add(this.m_btnRefresh);
            this.m_mainLowerPanel.Controls.Add(this.m_btnUninstall);
            this.m_mainLowerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_mainLowerPanel.Location = new System.Drawing.Point(3, 208);
            this.m_mainLowerPanel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.m_mainLowerPanel.Name = "m_mainLowerPanel";
            this.m_mainLowerPanel.Size = new System.Drawing.Size(531, 37);
            this.m_mainLowerPanel.TabIndex = 15;
            // 
            // m_btnClose
            // 
            this.m_btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnClose.Location = new System.Drawing.Point(455, 6);
            this.m_btnClose.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(75, 23);
            this.m_btnClose.TabIndex = 12;
            this.m_btnClose.Text = "Close";
            this.m_btnClose.UseVisualStyleBackColor = true;
            this.m_btnClose.Click += new System.EventHandler(this.OnCloseButtonClick);
            // 
            // m_btnRefresh
            // 
            this.m_btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnRefresh.Location = new System.Drawing.Point(372, 6);
            this.m_btnRefresh.Name = "m_btnRefresh";
            this.m_btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.m_btnRefresh.TabIndex = 11;
            this.m_btnRefresh.Text = "Refresh";
            this.m_btnRefresh.UseVisualStyleBackColor = true;
            this.m_btnRefresh.Click += new System.EventHandler(this.OnRefreshButtonClick);
            // 
            // m_tabOutput
            // 
            this.m_tabOutput.Controls.Add(this.m_txtOutput);
            this.m_tabOutput.Location = new System.Drawing.Point(4, 22);
            this.m_tabOutput.Name = "m_tabOutput";
            this.m_tabOutput.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.m_tabOutput.Size = new System.Drawing.Size(477, 245);
            this.m_tabOutput.TabIndex = 1;
            this.m_tabOutput.Text = "Output";
            this.m_tabOutput.UseVisualStyleBackColor = true;
            // 
            // m_txtOutput
            // 
            this.m_txtOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtOutput.Location = new System.Drawing.Point(3, 3);
            this.m_txtOutput.Multiline = true;
            this.m_txtOutput.Name = "m_txtOutput";
            this.m_txtOutput.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_txtOutput.Size = new System.Drawing.Size(471, 239);
            this.m_txtOutput.TabIndex = 5;
            this.m_txtOutput.WordWrap = false;
            // 
            // m_headerPanel
            // 
            this.m_headerPanel.BackColor = System.Drawing.Color.White;
            this.m_headerPanel.Controls.Add(this.m_helpPicture);
            this.m_headerPanel.Controls.Add(this.m_headerPicture);
            this.m_headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_headerPanel.Location = new System.Drawing.Point(0, 0);
            this.m_headerPanel.Name = "m_headerPanel";
            this.m_headerPanel.Size = new System.Drawing.Size(551, 57);
            this.m_headerPanel.TabIndex = 0;
            // 
            // m_helpPicture
            // 
            this.m_helpPicture.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_helpPicture.Image = global::ALMUninstaller.Properties.Resources.Help32_Normal;
            this.m_helpPicture.Location = new System.Drawing.Point(504, 0);
            this.m_helpPicture.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.m_helpPicture.Name = "m_helpPicture";
            this.m_helpPicture.Size = new System.Drawing.Size(47, 46);
            this.m_helpPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.m_helpPicture.TabIndex = 3;
            this.m_helpPicture.TabStop = false;
            this.m_helpPicture.Click += new System.EventHandler(this.OnHelpPictureClick);
            this.m_helpPicture.MouseEnter += new System.EventHandler(this.OnHelpPictureMouseEnter);
            this.m_helpPicture.MouseLeave += new System.EventHandler(this.OnHelpPictureMouseLeave);
            // 
            // m_mainPanel
            // 
            this.m_mainPanel.Controls.Add(this.m_tabControl);
            this.m_mainPanel.Controls.Add(this.m_statusStrip);
            this.m_mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_mainPanel.Location = new System.Drawing.Point(0, 169);
            this.m_mainPanel.Name = "m_mainPanel";
            this.m_mainPanel.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.m_mainPanel.Size = new System.Drawing.Size(551, 299);
            this.m_mainPanel.TabIndex = 3;
            // 
            // m_statusStrip
            // 
            this.m_statusStrip.BackColor = System.Drawing.Color.White;
            this.m_statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_versionLabel});
            this.m_statusStrip.Location = new System.Drawing.Point(3, 277);
            this.m_statusStrip.Name = "m_statusStrip";
            this.m_statusStrip.Padding = new System.Windows.Forms.Padding(1, 0, 10, 0);
            this.m_statusStrip.Size = new System.Drawing.Size(545, 22);
            this.m_statusStrip.TabIndex = 1;
            // 
            // m_versionLabel
            // 
            this.m_versionLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_versionLabel.Name = "m_versionLabel";
            this.m_versionLabel.Size = new System.Drawing.Size(52, 17);
            this.m_versionLabel.Text = "Version: ";
            // 
            // m_headerLine
            // 
            this.m_headerLine.BackColor = System.Drawing.Color.FromArgb(61, 61, 61);
            this.m_headerLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_headerLine.Location = new System.Drawing.Point(0, 46);
            this.m_headerLine.Name = "m_headerLine";
            this.m_headerLine.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.m_headerLine.Size = new System.Drawing.Size(551, 3);
            this.m_headerLine.TabIndex = 3;
            // 
            // m_backgroundPanel
            // 
            this.m_backgroundPanel.Controls.Add(this.m_mainPanel);
            this.m_backgroundPanel.Controls.Add(this.m_settingsPanel);
            this.m_backgroundPanel.Controls.Add(this.m_headerLine);
            this.m_backgroundPanel.Controls.Add(this.m_headerPanel);
            this.m_backgroundPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_backgroundPanel.Location = new System.Drawing.Point(0, 0);
            this.m_backgroundPanel.Name = "m_backgroundPanel";
            this.m_backgroundPanel.Size = new System.Drawing.Size(551, 468);
            this.m_backgroundPanel.TabIndex = 0;
            // 
            // m_settingsPanel
            // 
            this.m_settingsPanel.Controls.Add(this.m_logPathGroupBox);
            this.m_settingsPanel.Controls.Add(this.m_cleanupTypeGroupBox);
            this.m_settingsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_settingsPanel.Location = new System.Drawing.Point(0, 49);
            this.m_settingsPanel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.m_settingsPanel.Name = "m_settingsPanel";
            this.m_settingsPanel.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.m_settingsPanel.Size = new System.Drawing.Size(551, 120);
            this.m_settingsPanel.TabIndex = 9;
            // 
            // m_logPathGroupBox
            // 
            this.m_logPathGroupBox.Controls.Add(this.m_btnReset);
            this.m_logPathGroupBox.Controls.Add(this.m_btnPath);
            this.m_logPathGroupBox.Controls.Add(this.m_logFilePathTxt);
            this.m_logPathGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_logPathGroupBox.Location = new System.Drawing.Point(3, 68);
            this.m_logPathGroupBox.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.m_logPathGroupBox.Name = "m_logPathGroupBox";
            this.m_logPathGroupBox.Size = new System.Drawing.Size(545, 50);
            this.m_logPathGroupBox.TabIndex = 1;
            this.m_logPathGroupBox.TabStop = false;
            this.m_logPathGroupBox.Text = "Log file path";
            // 
            // m_btnReset
            // 
            this.m_btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnReset.Location = new System.Drawing.Point(458, 16);
            this.m_btnReset.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.m_btnReset.Name = "m_btnReset";
            this.m_btnReset.Size = new System.Drawing.Size(76, 22);
            this.m_btnReset.TabIndex = 3;
            this.m_btnReset.Text = "Reset";
            this.m_toolTip.SetToolTip(this.m_btnReset, "Reset the log file location to the default path");
            this.m_btnReset.UseVisualStyleBackColor = true;
            this.m_btnReset.Click += new System.EventHandler(this.OnResetLogPathClick);
            // 
            // m_btnPath
            // 
            this.m_btnPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnPath.Location = new System.Drawing.Point(376, 16);
            this.m_btnPath.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.m_btnPath.Name = "m_btnPath";
            this.m_btnPath.Size = new System.Drawing.Size(76, 22);
            this.m_btnPath.TabIndex = 2;
            this.m_btnPath.Text = "Path";
            this.m_toolTip.SetToolTip(this.m_btnPath, "Select the log file path");
            this.m_btnPath.UseVisualStyleBackColor = true;
            this.m_btnPath.Click += new System.EventHandler(this.OnSetLogPathButtonClick);
            // 
            // m_logFilePathTxt
            // 
            this.m_logFilePathTxt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_logFilePathTxt.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::ALMUninstaller.Properties.Settings.Default, "LogPath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.m_logFilePathTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
            this.m_logFilePathTxt.Location = new System.Drawing.Point(6, 18);
            this.m_logFilePathTxt.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.m_logFilePathTxt.Name = "m_logFilePathTxt";
            this.m_logFilePathTxt.ReadOnly = true;
            this.m_logFilePathTxt.Size = new System.Drawing.Size(363, 19);
            this.m_logFilePathTxt.TabIndex = 1;
            this.m_logFilePathTxt.TabStop = false;
            this.m_logFilePathTxt.Text = global::ALMUninstaller.Properties.Settings.Default.LogPath;
            // 
            // m_cleanupTypeGroupBox
            // 
            this.m_cleanupTypeGroupBox.Controls.Add(this.m_clientsOnlyCleanupRBtn);
            this.m_cleanupTypeGroupBox.Controls.Add(this.m_extendedCleanupRBtn);
            this.m_cleanupTypeGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cleanupTypeGroupBox.Location = new System.Drawing.Point(3, 3);
            this.m_cleanupTypeGroupBox.Name = "m_cleanupTypeGroupBox";
            this.m_cleanupTypeGroupBox.Size = new System.Drawing.Size(545, 65);
            this.m_cleanupTypeGroupBox.TabIndex = 0;
            this.m_cleanupTypeGroupBox.TabStop = false;
            this.m_cleanupTypeGroupBox.Text = "Cleanup Type";
            // 
            // m_clientsOnlyCleanupRBtn
            // 
            this.m_clientsOnlyCleanupRBtn.AutoSize = true;
            this.m_clientsOnlyCleanupRBtn.Location = new System.Drawing.Point(6, 40);
            this.m_clientsOnlyCleanupRBtn.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.m_clientsOnlyCleanupRBtn.Name = "m_clientsOnlyCleanupRBtn";
            this.m_clientsOnlyCleanupRBtn.Size = new System.Drawing.Size(121, 17);
            this.m_clientsOnlyCleanupRBtn.TabIndex = 1;
            this.m_clientsOnlyCleanupRBtn.TabStop = true;
            this.m_clientsOnlyCleanupRBtn.Text = "Remove Clients only";
            this.m_toolTip.SetToolTip(this.m_clientsOnlyCleanupRBtn, "Remove the selected ALM clients");
            this.m_clientsOnlyCleanupRBtn.UseVisualStyleBackColor = true;
            // 
            // m_extendedCleanupRBtn
            // 
            this.m_extendedCleanupRBtn.AutoSize = true;
            this.m_extendedCleanupRBtn.Location = new System.Drawing.Point(5, 18);
            this.m_extendedCleanupRBtn.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.m_extendedCleanupRBtn.Name = "m_extendedCleanupRBtn";
            this.m_extendedCleanupRBtn.Size = new System.Drawing.Size(112, 17);
            this.m_extendedCleanupRBtn.TabIndex = 0;
            this.m_extendedCleanupRBtn.TabStop = true;
            this.m_extendedCleanupRBtn.Text = "Extended Cleanup";
            this.m_toolTip.SetToolTip(this.m_extendedCleanupRBtn, "Completely remove all ALM components and extensions from the system");
            this.m_extendedCleanupRBtn.UseVisualStyleBackColor = true;
            this.m_extendedCleanupRBtn.CheckedChanged += new System.EventHandler(this.OnExtendedCleanupButtonCheckedChanged);
            // 
            // m_clmSelected
            // 
            this.m_clmSelected.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.m_clmSelected.DataPropertyName = "Selected";
            this.m_clmSelected.FalseValue = "false";
            this.m_clmSelected.HeaderText = "";
            this.m_clmSelected.MinimumWidth = 23;
            this.m_clmSelected.Name = "m_clmSelected";
            this.m_clmSelected.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.m_clmSelected.TrueValue = "true";
            this.m_clmSelected.Width = 23;
            // 
            // m_clmRegistered
            // 
            this.m_clmRegistered.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.m_clmRegistered.DataPropertyName = "RegisteredString";
            this.m_clmRegistered.HeaderText = "Registered";
            this.m_clmRegistered.Name = "m_clmRegistered";
            this.m_clmRegistered.ReadOnly = true;
            this.m_clmRegistered.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.m_clmRegistered.Width = 83;
            // 
            // m_clmName
            // 
            this.m_clmName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.m_clmName.DataPropertyName = "FullName";
            this.m_clmName.HeaderText = "Version";
            this.m_clmName.Name = "m_clmName";
            this.m_clmName.ReadOnly = true;
            this.m_clmName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.m_clmName.Width = 67;
            // 
            // m_clmTag
            // 
            this.m_clmTag.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.m_clmTag.DataPropertyName = "Tag";
            this.m_clmTag.FillWeight = 120F;
            this.m_clmTag.HeaderText = "Deployment tag";
            this.m_clmTag.Name = "m_clmTag";
            this.m_clmTag.ReadOnly = true;
            this.m_clmTag.Width = 106;
            // 
            // m_clmType
            // 
            this.m_clmType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.m_clmType.DataPropertyName = "Type";
            this.m_clmType.HeaderText = "Type";
            this.m_clmType.Name = "m_clmType";
            this.m_clmType.ReadOnly = true;
            this.m_clmType.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.m_clmType.Width = 56;
            // 
            // m_clmUsers
            // 
            this.m_clmUsers.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.m_clmUsers.DataPropertyName = "Users";
            this.m_clmUsers.HeaderText = "Scope";
            this.m_clmUsers.Name = "m_clmUsers";
            this.m_clmUsers.ReadOnly = true;
            this.m_clmUsers.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(551, 468);
            this.Controls.Add(this.m_backgroundPanel);
            this.MinimumSize = new System.Drawing.Size(509, 506);
            this.Name = "MainForm";
            this.Text = "ALM Client Cleanup";
            this.Shown += new System.EventHandler(this.OnFormShown);
            ((System.ComponentModel.ISupportInitialize)(this.m_headerPicture)).EndInit();
            this.m_tabControl.ResumeLayout(false);
            this.m_tabMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_installationsGrid)).EndInit();
            this.m_mainLowerPanel.ResumeLayout(false);
            this.m_tabOutput.ResumeLayout(false);
            this.m_tabOutput.PerformLayout();
            this.m_headerPanel.ResumeLayout(false);
            this.m_headerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_helpPicture)).EndInit();
            this.m_mainPanel.ResumeLayout(false);
            this.m_mainPanel.PerformLayout();
            this.m_statusStrip.ResumeLayout(false);
            this.m_statusStrip.PerformLayout();
            this.m_backgroundPanel.ResumeLayout(false);
            this.m_settingsPanel.ResumeLayout(false);
            this.m_logPathGroupBox.ResumeLayout(false);
            this.m_logPathGroupBox.PerformLayout();
            this.m_cleanupTypeGroupBox.ResumeLayout(false);
            this.m_cleanupTypeGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox m_headerPicture;
        private System.Windows.Forms.Button m_btnUninstall;
        private System.Windows.Forms.TabControl m_tabControl;
        private System.Windows.Forms.TabPage m_tabMain;
        private System.Windows.Forms.TabPage m_tabOutput;
        private System.Windows.Forms.Panel m_headerPanel;
        private System.Windows.Forms.Panel m_mainPanel;
        private System.Windows.Forms.TextBox m_txtOutput;
        private System.Windows.Forms.Button m_btnRefresh;
        private System.Windows.Forms.DataGridView m_installationsGrid;
        private System.Windows.Forms.Panel m_headerLine;
        private System.Windows.Forms.Panel m_backgroundPanel;
        private System.Windows.Forms.Panel m_mainLowerPanel;
        private System.Windows.Forms.PictureBox m_helpPicture;
        private System.Windows.Forms.StatusStrip m_statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel m_versionLabel;
        private System.Windows.Forms.Panel m_settingsPanel;
        private System.Windows.Forms.GroupBox m_cleanupTypeGroupBox;
        private System.Windows.Forms.RadioButton m_clientsOnlyCleanupRBtn;
        private System.Windows.Forms.RadioButton m_extendedCleanupRBtn;
        private System.Windows.Forms.GroupBox m_logPathGroupBox;
        private System.Windows.Forms.TextBox m_logFilePathTxt;
        private System.Windows.Forms.Button m_btnPath;
        private System.Windows.Forms.Button m_btnReset;
        private System.Windows.Forms.Button m_btnClose;
        private System.Windows.Forms.DataGridViewCheckBoxColumn m_clmSelected;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_clmRegistered;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_clmName;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_clmTag;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_clmType;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_clmUsers;
        private System.Windows.Forms.ToolTip m_toolTip;
    }
}
