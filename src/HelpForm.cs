/*
 * Shows the resource help text read-only; InitializeComponent must run first because it creates
 * m_txtHelp.
 */
using System.Windows.Forms;
using ALMUninstaller.Properties;

namespace ALMUninstaller
{
    public partial class HelpForm : Form
    {
        public HelpForm()
        {
            InitializeComponent();
            Icon = Resources.Icon;
            m_txtHelp.Text = Resources.Help;
        }
    }
}
