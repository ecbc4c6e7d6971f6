/*
 * Shows a modal message with an optional system icon and a row of buttons built from a
 * MessageBoxButtons value, and returns the DialogResult of the button pressed, much like a
 * standard message box. Callers set Message, Buttons, MessageIcon and ShowDontAskAgain before
 * ShowDialog, because OnLoad builds the whole layout from them when the form loads. DontAskAgain
 * reads the check box after the dialog closes. ShowOperatorInputDialog and ShowExceptionMessage
 * create, show and dispose the dialog in one call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace JalvaTor
{
    /// <summary>
    /// The program's message box: a message with an icon and the buttons asked for, and on request
    /// a "Don't ask again" box whose state DontAskAgain gives after the dialog closes.
    /// </summary>
    public class OperatorInputDialog : Form
    {
        /// <summary>
        /// A field rather than a local in OnLoad, so DontAskAgain can read its state once the
        /// dialog has closed.
        /// </summary>
        private readonly CheckBox checkBoxDontAskAgain = new CheckBox();

        public OperatorInputDialog()
        {
            Text = Application.ProductName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // With nothing set by the caller, the dialog shows a single OK button and no icon.
            Buttons = MessageBoxButtons.OK;
            MessageIcon = MessageBoxIcon.None;
        }

        public string Message { get; set; }
        public MessageBoxButtons Buttons { get; set; }
        public MessageBoxIcon MessageIcon { get; set; }
        public bool ShowDontAskAgain { get; set; }
        public bool DontAskAgain { get { return checkBoxDontAskAgain.Checked; } }

        public static DialogResult ShowOperatorInputDialog(MessageBoxButtons buttons, MessageBoxIcon icon, string message)
        {
            // The dialog is disposed before this returns and only the result comes back, so a
            // caller that needs DontAskAgain must create and show the dialog itself.
            using (OperatorInputDialog dlg = new OperatorInputDialog() { Buttons = buttons, MessageIcon = icon, Message = message })
            {
                return dlg.ShowDialog();
            }
        }

        public static void ShowExceptionMessage(Exception ex)
        {
            ShowOperatorInputDialog(MessageBoxButtons.OK, MessageBoxIcon.Error, ex.Message);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Column 0 holds the icon; column 1 holds the message, the check box and the buttons
            // in rows 0 to 2.
            TableLayoutPanel table = new TableLayoutPanel() { AutoSize = true, ColumnCount = 2, Padding = new Padding(10) };
            Icon icon = IconOf(MessageIcon);
            if (icon != null)
            {
                table.Controls.Add(new PictureBox() { Image = icon.ToBitmap(), Size = icon.Size }, 0, 0);
            }
            // A maximum width of 400 with height 0 wraps long messages at 400 pixels and lets the
            // label grow downwards without limit.
            table.Controls.Add(new Label() { Text = Message, AutoSize = true, MaximumSize = new Size(400, 0), Margin = new Padding(10) }, 1, 0);
            checkBoxDontAskAgain.Text = "Don't ask again";
            checkBoxDontAskAgain.AutoSize = true;
            // The check box always takes row 1 and is only hidden when ShowDontAskAgain is false.
            checkBoxDontAskAgain.Visible = ShowDontAskAgain;
            table.Controls.Add(checkBoxDontAskAgain, 1, 1);
            FlowLayoutPanel buttons = new FlowLayoutPanel() { AutoSize = true, WrapContents = false, Anchor = AnchorStyles.Right };
            foreach (DialogResult result in ResultsOf(Buttons))
            {
                // The caption is the enum name, for example "Yes" or "Retry".
                Button button = new Button() { Text = result.ToString(), DialogResult = result };
                buttons.Controls.Add(button);
                // The first button becomes the Enter key's button, so Enter picks OK, Yes, Abort
                // or Retry.
                if (AcceptButton == null)
                {
                    AcceptButton = button;
                }
                // Escape goes to Cancel when the set has one, otherwise to No. For YesNoCancel, No
                // is taken first and then replaced by Cancel. AbortRetryIgnore and OK set no
                // CancelButton.
                if (result == DialogResult.Cancel || (result == DialogResult.No && CancelButton == null))
                {
                    CancelButton = button;
                }
            }
            table.Controls.Add(buttons, 1, 2);
            Controls.Add(table);
            // Called after the controls are built, so Load handlers see the finished layout.
            base.OnLoad(e);
        }

        private static Icon IconOf(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error: return SystemIcons.Error;
                case MessageBoxIcon.Question: return SystemIcons.Question;
                case MessageBoxIcon.Warning: return SystemIcons.Warning;
                case MessageBoxIcon.Information: return SystemIcons.Information;
                // Aliases such as Hand, Stop, Exclamation and Asterisk share the values of the
                // cases above and match them; None and other values give no picture.
                default: return null;
            }
        }

        private static IEnumerable<DialogResult> ResultsOf(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Retry, DialogResult.Cancel };
                // OK and any other value give a single OK button.
                default: return new[] { DialogResult.OK };
            }
        }
    }
}
