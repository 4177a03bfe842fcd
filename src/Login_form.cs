/*
 * Runs the login dialog that pairs a licence file with a password and, when every check passes,
 * logs the user in through the licence object held by the main form. The path field can be filled
 * only by the file dialog or with the path loaded at start-up. Login then runs in a fixed order:
 * non-empty path, licence load, password match against the loaded licence, expiry check, account
 * login and authorization change. Each failure shows a message and returns with the dialog still
 * open, so the user can try again.
 */
using System;
using System.Windows.Forms;

namespace Diagnostic_downloader
{
    public partial class Login_form : Form
    {
        private Main_form main_form;
        /// <summary>
        /// True between a key-up and the next key-down, so auto-repeated KeyDown events from a held
        /// key are ignored and Escape acts once per press.
        /// </summary>
        private bool keyReleased = true;

        public Login_form(Main_form main_form)
        {
            InitializeComponent();

            this.main_form = main_form;

            Text = Settings.text_Title_8;
            label_name.Text = Settings.text_login_title;
            labelLicenceFile.Text = Settings.text_licence_file;
            labelPassword.Text = Settings.text_password;
            btnSelectLicence.Text = Settings.text_button_selection;
            btnLogin.Text = Settings.text_button_login;
            btnCancel.Text = Settings.text_button_cancel;

            // The licence read at start-up is offered only if it loaded without error.
            if (main_form.C_Login_form.CorrectLoadedLicence)
            {
                textBoxLicencePath.Text = main_form.LastLicencePath;
            }
            ShowLicenceState();
        }

        /// <summary>
        /// The label reflects only whether a path is present, not whether the file is a valid
        /// licence; that is checked only when logging in.
        /// </summary>
        private void ShowLicenceState()
        {
            if (textBoxLicencePath.Text != "")
            {
                labelLicenceState.Text = Settings.text_licence_state_1;
            }
            else
            {
                labelLicenceState.Text = Settings.text_licence_state_2;
            }
        }

        private void btnSelectLicence_Click(object sender, EventArgs e)
        {
            // Cancelling the file dialog keeps the licence chosen before.
            if (openFileDialogLicence.ShowDialog() == DialogResult.OK)
            {
                textBoxLicencePath.Text = openFileDialogLicence.FileName;
                ShowLicenceState();
            }
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            string licencePath = textBoxLicencePath.Text;

            // An empty path returns before LoadLicence, so the licence buffers from any earlier
            // load are not touched.
            if (licencePath == "")
            {
                MessageBox.Show(Settings.text_Report_3, Settings.text_Title_1, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // This fills the C_Login buffers, and on success saves the path as the last licence.
            if (main_form.C_Login_form.LoadLicence(licencePath, C_Login.LicenceIdentificator, true) != 0)
            {
                MessageBox.Show(Settings.text_Report_1, Settings.text_Title_1, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // This check must follow LoadLicence, because licencePasswordBuff holds the password
            // read from the just-loaded file; any difference, including letter case, fails.
            if (String.Compare(maskedTextBoxPassword.Text, main_form.C_Login_form.licencePasswordBuff) != 0)
            {
                MessageBox.Show(Settings.text_Report_2, Settings.text_Title_1, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // An expired licence returns false after its own message.
            if (!main_form.C_Login_form.WarningForOldLicence(main_form.C_Login_form.licenceEndingDateBuff))
            {
                return;
            }

            main_form.C_Login_form.LoginNewUserAcount();
            // ChangeUID enables the unit tabs even for a level it rejects, so a rejected level
            // clears the user data again and disables the tabs.
            if (!main_form.ChangeUID(User.userAuthorization))
            {
                User.ClearUserInformation();
                main_form.tabControlUnits.Enabled = false;
                MessageBox.Show(Settings.text_Report_1, Settings.text_Title_1, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            main_form.C_Login_form.AfterCorrectLogin();
            // CorrectLogin is set only here, after every check has passed, so an early return
            // leaves it unchanged.
            main_form.C_Login_form.CorrectLogin = true;

            // Setting OK lets the caller of ShowDialog tell success from a close by the Cancel
            // button or Escape, which leave the result other than OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Login_form_KeyDown(object sender, KeyEventArgs e)
        {
            if (keyReleased)
            {
                keyReleased = false;

                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
            }
        }

        private void Login_form_KeyUp(object sender, KeyEventArgs e)
        {
            keyReleased = true;
        }

    }
}
