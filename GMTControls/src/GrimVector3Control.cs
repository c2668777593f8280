using System;
using Grim3d;
using System.Linq;
using System.Windows.Forms;

namespace GMTControls
{
    public partial class GrimVector3Control : UserControl
    {
        public event EventHandler ValueChangedEvent;

        /// <summary>
        /// Default instance, so the boxes start enabled and showing its components.
        /// </summary>
        private GrimVec3 mValue = new GrimVec3();
        public GrimVec3 Value
        {
            get { return mValue; }
            set
            {
                mValue = value;
                // Raised before the boxes are refreshed, so a handler reading the text sees the
                // old values. Raised on every set, including null or the same object.
                OnValueChangedEvent(new EventArgs());
                ValueToInterface();
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public GrimVector3Control()
        {
            InitializeComponent();
            ValueToInterface();
        }

        /// <summary>
        /// Takes the value from the vector and places it in the interface
        /// </summary>
        private void ValueToInterface()
        {
            //Disable and wipe all text boxes
            textBoxX.Enabled = false;
            textBoxY.Enabled = false;
            textBoxZ.Enabled = false;
            textBoxX.Text = "";
            textBoxY.Text = "";
            textBoxZ.Text = "";

            //If there is a value present in mValue
            if (mValue != null)
            {
                //Enable text boxes
                textBoxX.Enabled = true;
                textBoxY.Enabled = true;
                textBoxZ.Enabled = true;

                //Write the value to the screen
                textBoxX.Text = mValue.X.ToString();
                textBoxY.Text = mValue.Y.ToString();
                textBoxZ.Text = mValue.Z.ToString();
            }
        }

        /// <summary>
        /// Event handler for the X value losing changing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxX_Leave(object sender, EventArgs e)
        {
            float value = 0.0f;
            // Blank or whitespace text, like unparseable text, leaves the value at 0.
            if (!string.IsNullOrWhiteSpace(textBoxX.Text))
            {
                float.TryParse(textBoxX.Text, out value);
            }

            mValue.X = value;
            // Raised on every leave, even when the number did not change.
            OnValueChangedEvent(new EventArgs());
            // Rewrites the box with the stored number, so invalid input is shown as 0.
            textBoxX.Text = mValue.X.ToString();
        }

        /// <summary>
        /// Event handler for the Y value losing changing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxY_Leave(object sender, EventArgs e)
        {
            float value = 0.0f;
            if (!string.IsNullOrWhiteSpace(textBoxY.Text))
            {
                float.TryParse(textBoxY.Text, out value);
            }

            mValue.Y = value;
            OnValueChangedEvent(new EventArgs());
            textBoxY.Text = mValue.Y.ToString();
        }

        /// <summary>
        /// Event handler for the Z value losing changing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxZ_Leave(object sender, EventArgs e)
        {
            float value = 0.0f;
            if (!string.IsNullOrWhiteSpace(textBoxZ.Text))
            {
                float.TryParse(textBoxZ.Text, out value);
            }

            mValue.Z = value;
            OnValueChangedEvent(new EventArgs());
            textBoxZ.Text = mValue.Z.ToString();
        }

        protected virtual void OnValueChangedEvent(EventArgs e)
        {
            // Copied to a local so a listener unsubscribing between the null check and the call
            // cannot leave it null.
            EventHandler handler = ValueChangedEvent;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
