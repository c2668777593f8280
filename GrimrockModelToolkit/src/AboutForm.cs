/*
 * Shows the about dialog with its label set to the application's product version.
 */
using System.Windows.Forms;

namespace GrimrockModelToolkit
{
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
            labelVersion.Text = "Version " + Application.ProductVersion;
        }
    }
}
