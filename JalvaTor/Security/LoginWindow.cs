/*
 * Collects a domain, user name and password and passes them to AccessControl.LogIn when OK is
 * pressed. Only a logon that throws nothing closes the dialog with OK. The shared prevUsers
 * collection feeds the user box's suggestions and gains each new name that logs on.
 */
using System;
using System.Windows.Forms;

namespace JalvaTor.Security
{
    /// <summary>
    /// Asks for domain, user name and password and logs on through AccessControl.LogIn. A failed
    /// logon shows its error and keeps the dialog open, with the session logged out. A user name
    /// that logs on joins the previous users offered next time.
    /// </summary>
    public class LoginWindow : Form
    {
        TextBox textBoxDomain;
        TextBox textBoxUser;
        TextBox textBoxPassword;
        AutoCompleteStringCollection m_PrevUsers;

        public LoginWindow(AutoCompleteStringCollection prevUsers)
        {
            m_PrevUsers = prevUsers;
            InitializeComponent();
        }

        void buttonOK_Click(object sender, EventArgs e)
        {
            bool userMemberOfEVRARIA = false;
            try
            {
                AccessControl.LogIn(textBoxDomain.Text, textBoxUser.Text, textBoxPassword.Text, ref userMemberOfEVRARIA);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning without setting DialogResult keeps the dialog open for another try.
                return;
            }

            // The check keeps the same name from being added twice.
            if (!m_PrevUsers.Contains(textBoxUser.Text))
            {
                m_PrevUsers.Add(textBoxUser.Text);
            }

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The domain starts as the local machine name, and focus starts in the user name box.
        /// </summary>
        void InitializeComponent()
        {
            textBoxDomain = new TextBox { Text = Environment.MachineName };
            textBoxUser = new TextBox { AutoCompleteCustomSource = m_PrevUsers, AutoCompleteMode = AutoCompleteMode.SuggestAppend, AutoCompleteSource = AutoCompleteSource.CustomSource };
            textBoxPassword = new TextBox { UseSystemPasswordChar = true };
            var captions = new[] { "Domain:", "User name:", "Password:" };
            var boxes = new[] { textBoxDomain, textBoxUser, textBoxPassword };
            for (int i = 0; i < boxes.Length; i++)
            {
                Controls.Add(new Label { Text = captions[i], AutoSize = true, Left = 12, Top = 15 + 28 * i });
                boxes[i].SetBounds(90, 12 + 28 * i, 180, 20);
                Controls.Add(boxes[i]);
            }

            var buttonOK = new Button { Text = "OK", Bounds = new System.Drawing.Rectangle(114, 100, 75, 23) };
            var buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new System.Drawing.Rectangle(195, 100, 75, 23) };
            buttonOK.Click += buttonOK_Click;
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(284, 135);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Login";
            ActiveControl = textBoxUser;
        }
    }
}
