using System;
using System.Linq;
using System.Windows.Forms;

using Grim3d;

namespace GMTControls
{
    public partial class GrimMatrixControl : UserControl
    {
        /// <summary>
        /// Default instance, so the boxes start enabled and filled. Edits are written into this
        /// same object in place, so anyone holding the reference sees typed changes directly.
        /// </summary>
        private GrimMat4x3 mValue = new GrimMat4x3();
        public GrimMat4x3 Value
        {
            get { return mValue; }
            set
            {
                // A null value is accepted and leaves all twelve boxes blank and disabled. No
                // change notification is raised, here or when a field is edited.
                mValue = value;
                ValueToInterface();
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public GrimMatrixControl()
        {
            InitializeComponent();
            // Needs the text boxes created by InitializeComponent, so it must come after it.
            ValueToInterface();
        }

        /// <summary>
        /// Place a matrix into the interface
        /// </summary>
        private void ValueToInterface()
        {
            //Disable and wipe all text boxes
            SetTextBoxesEnabled(false);
            ClearTextBoxes();

            //If there is a value present in mValue
            if (mValue != null)
            {
                //Enable text boxes
                SetTextBoxesEnabled(true);

                //Write the transform to the screen
                textBoxAA.Text = mValue.BaseX.X.ToString();
                textBoxBA.Text = mValue.BaseX.Y.ToString();
                textBoxCA.Text = mValue.BaseX.Z.ToString();
                textBoxAB.Text = mValue.BaseY.X.ToString();
                textBoxBB.Text = mValue.BaseY.Y.ToString();
                textBoxCB.Text = mValue.BaseY.Z.ToString();
                textBoxAC.Text = mValue.BaseZ.X.ToString();
                textBoxBC.Text = mValue.BaseZ.Y.ToString();
                textBoxCC.Text = mValue.BaseZ.Z.ToString();
                textBoxAD.Text = mValue.Translation.X.ToString();
                textBoxBD.Text = mValue.Translation.Y.ToString();
                textBoxCD.Text = mValue.Translation.Z.ToString();
            }
        }

        /// <summary>
        /// Read matrix values from text boxes and update mValue
        /// </summary>
        private void InterfaceToValue()
        {
            if (mValue != null)
            {
                // Grid columns A to D are BaseX, BaseY, BaseZ and Translation, and rows A to C are
                // their X, Y and Z components. For example, textBoxBC (row 1, column 2) holds
                // BaseZ.Y. Every Leave re-reads all twelve boxes, so fields that were only
                // displayed are also written back as parsed from their text.
                mValue.BaseX.X = ValueFromTextBox(textBoxAA);
                mValue.BaseX.Y = ValueFromTextBox(textBoxBA);
                mValue.BaseX.Z = ValueFromTextBox(textBoxCA);
                mValue.BaseY.X = ValueFromTextBox(textBoxAB);
                mValue.BaseY.Y = ValueFromTextBox(textBoxBB);
                mValue.BaseY.Z = ValueFromTextBox(textBoxCB);
                mValue.BaseZ.X = ValueFromTextBox(textBoxAC);
                mValue.BaseZ.Y = ValueFromTextBox(textBoxBC);
                mValue.BaseZ.Z = ValueFromTextBox(textBoxCC);
                mValue.Translation.X = ValueFromTextBox(textBoxAD);
                mValue.Translation.Y = ValueFromTextBox(textBoxBD);
                mValue.Translation.Z = ValueFromTextBox(textBoxCD);
            }
        }

        /// <summary>
        /// Reads a text box, converting it's value to a float
        /// </summary>
        /// <param name="textBox">The text box to read from</param>
        /// <returns>A float, defaults to 0.0f</returns>
        private float ValueFromTextBox(TextBox textBox)
        {
            float value = 0.0f;
            // On failure TryParse sets value to 0, so empty or unparseable text becomes 0. Parsing
            // uses the current culture, as ToString does when filling the boxes.
            float.TryParse(textBox.Text, out value);
            return value;
        }

        /// <summary>
        /// Enable or disable all the text boxes
        /// </summary>
        /// <param name="enabled">Whether the text box should be enabled or disabled</param>
        private void SetTextBoxesEnabled(bool enabled)
        {
            textBoxAA.Enabled = enabled;
            textBoxAB.Enabled = enabled;
            textBoxAC.Enabled = enabled;
            textBoxAD.Enabled = enabled;
            textBoxBA.Enabled = enabled;
            textBoxBB.Enabled = enabled;
            textBoxBC.Enabled = enabled;
            textBoxBD.Enabled = enabled;
            textBoxCA.Enabled = enabled;
            textBoxCB.Enabled = enabled;
            textBoxCC.Enabled = enabled;
            textBoxCD.Enabled = enabled;
        }

        /// <summary>
        /// Make all the text boxes blank
        /// </summary>
        private void ClearTextBoxes()
        {
            textBoxAA.Text = "";
            textBoxAB.Text = "";
            textBoxAC.Text = "";
            textBoxAD.Text = "";
            textBoxBA.Text = "";
            textBoxBB.Text = "";
            textBoxBC.Text = "";
            textBoxBD.Text = "";
            textBoxCA.Text = "";
            textBoxCB.Text = "";
            textBoxCC.Text = "";
            textBoxCD.Text = "";
        }

        /// <summary>
        /// Event handler for the text boxes losing focus
        /// Writes all the values from the interface into the matrix
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_Leave(object sender, EventArgs e)
        {
            InterfaceToValue();
        }
    }
}
