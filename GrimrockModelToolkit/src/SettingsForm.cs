/*
 * A settings dialog that loads the asset pack folder, the dungeon folder and the background colour
 * from the shared settings when it is built. The user changes them in the form's own controls
 * through folder and colour pickers. Only OK copies them back and saves; Cancel closes and leaves
 * the settings as they were.
 */
using System;
using System.Windows.Forms;
using GrimrockModelToolkit.Properties;

namespace GrimrockModelToolkit
{
    /// <summary>
    /// Edits the asset pack folder, the dungeon folder and the view's background colour; OK saves
    /// them.
    /// </summary>
    public partial class SettingsForm : Form
    {
        public SettingsForm()
        {
            InitializeComponent();
            textBoxAssetPackPath.Text = Settings.Default.AssetPackPath;
            textBoxDungeonPath.Text = Settings.Default.DungeonPath;
            panelBackgroundColor.BackColor = Settings.Default.BackgroundColor;
        }

        private void BrowseFolder(TextBox textBox)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            // The picker opens at the folder already typed. Cancelling the picker leaves the text
            // box as it was.
            dialog.SelectedPath = textBox.Text;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                textBox.Text = dialog.SelectedPath;
            }
        }

        private void buttonAssetPackBrowse_Click(object sender, EventArgs e)
        {
            BrowseFolder(textBoxAssetPackPath);
        }

        private void buttonDungeonBrowse_Click(object sender, EventArgs e)
        {
            BrowseFolder(textBoxDungeonPath);
        }

        private void panelBackgroundColor_MouseClick(object sender, MouseEventArgs e)
        {
            ColorDialog dialog = new ColorDialog();
            // The chosen colour is kept only in the panel's BackColor. It reaches the settings
            // only when OK is pressed.
            dialog.Color = panelBackgroundColor.BackColor;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                panelBackgroundColor.BackColor = dialog.Color;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Settings.Default.AssetPackPath = textBoxAssetPackPath.Text;
            Settings.Default.DungeonPath = textBoxDungeonPath.Text;
            Settings.Default.BackgroundColor = panelBackgroundColor.BackColor;
            // Saving before closing writes the values to disk. Setting DialogResult to OK tells
            // the code that showed the dialog that the settings changed.
            Settings.Default.Save();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
