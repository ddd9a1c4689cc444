namespace ALMUninstaller
{
    partial class HelpForm
    {
        private void InitializeComponent()
        {
            this.m_txtHelp = new System.Windows.Forms.TextBox();
            this.m_btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_txtHelp
            // 
            this.m_txtHelp.Location = new System.Drawing.Point(12, 12);
            this.m_txtHelp.Multiline = true;
            this.m_txtHelp.Name = "m_txtHelp";
            this.m_txtHelp.ReadOnly = true;
            this.m_txtHelp.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_txtHelp.Size = new System.Drawing.Size(400, 160);
            this.m_txtHelp.TabIndex = 0;
            // 
            // m_btnOk
            // 
            this.m_btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOk.Location = new System.Drawing.Point(337, 182);
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.Size = new System.Drawing.Size(75, 23);
            this.m_btnOk.TabIndex = 1;
            this.m_btnOk.Text = "OK";
            this.m_btnOk.UseVisualStyleBackColor = true;
            // 
            // HelpForm
            // 
            this.AcceptButton = this.m_btnOk;
            this.ClientSize = new System.Drawing.Size(424, 217);
            this.Controls.Add(this.m_txtHelp);
            this.Controls.Add(this.m_btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HelpForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Help";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox m_txtHelp;
        private System.Windows.Forms.Button m_btnOk;
    }
}
