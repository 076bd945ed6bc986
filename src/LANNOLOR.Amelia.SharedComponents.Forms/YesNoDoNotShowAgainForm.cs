/*
 * Shows a fixed-size dialog with a message, a "Do not show again" check box and Yes and No
 * buttons; MessageText fills the label and CheckboxIsChecked reports the check box.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LANNOLOR.Amelia.SharedComponents.Forms
{
    /// <summary>
    /// Asks a yes/no question and offers not to ask again.
    /// </summary>
    public class YesNoDoNotShowAgainForm : Form
    {
        /// <summary>
        /// AutoSize is off, so the label keeps its 360 by 60 area and wraps longer messages inside
        /// it.
        /// </summary>
        private readonly Label _labelMessage = new Label { AutoSize = false, Location = new Point(12, 12), Size = new Size(360, 60) };
        private readonly CheckBox _checkBoxDoNotShowAgain = new CheckBox { Text = "Do not show again", AutoSize = true, Location = new Point(12, 80) };

        public YesNoDoNotShowAgainForm()
        {
            // Each button's DialogResult closes the form with Yes or No when it is shown with
            // ShowDialog.
            var buttonYes = new Button { Text = "Yes", DialogResult = DialogResult.Yes, Location = new Point(216, 108) };
            var buttonNo = new Button { Text = "No", DialogResult = DialogResult.No, Location = new Point(297, 108) };
            Controls.AddRange(new Control[] { _labelMessage, _checkBoxDoNotShowAgain, buttonYes, buttonNo });
            // Enter answers Yes and Escape answers No.
            AcceptButton = buttonYes;
            CancelButton = buttonNo;
            ClientSize = new Size(384, 143);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        public string MessageText
        {
            get { return _labelMessage.Text; }
            set { _labelMessage.Text = value; }
        }

        public bool CheckboxIsChecked
        {
            get { return _checkBoxDoNotShowAgain.Checked; }
        }
    }
}
