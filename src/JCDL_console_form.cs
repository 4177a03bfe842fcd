using System;
using System.Windows.Forms;

namespace Diagnostic_downloader
{
    public partial class JCDL_console_form : Form
    {
        private SSH C_SSH_form;
        private bool keyReleased = true;

        public JCDL_console_form(SSH C_SSH_form)
        {
            InitializeComponent();

            this.C_SSH_form = C_SSH_form;

            label_name.Text = Settings.text_console_title;
            btnRun.Text = Settings.text_button_ok;
            btnClose.Text = Settings.text_close;
            labelExitStatus.Text = Settings.text_state + ": ";
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            string command = textBoxCommand.Text;
            string result = "";
            int exitStatus = 0;

            // Each command runs in a new SSH session, so state such as cd does not carry over.
            if (C_SSH_form.SSHToDoCommand(command, ref result, ref exitStatus))
            {
                // Output that did not end with a new line would join the next command's line.
                if (textBoxOutput.TextLength > 0 && !textBoxOutput.Text.EndsWith("\r\n"))
                {
                    textBoxOutput.AppendText("\r\n");
                }
                // AppendText moves the caret to the end, so the box scrolls to the newest output.
                textBoxOutput.AppendText("> " + command + "\r\n" + result.Replace("\n", "\r\n"));
                labelExitStatus.Text = Settings.text_state + ": " + exitStatus;
            }
            else
            {
                MessageBox.Show(Settings.text_Report_157, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void JCDL_console_form_KeyDown(object sender, KeyEventArgs e)
        {
            // With KeyPreview on, the form sees keys first, and the flag keeps auto-repeated
            // KeyDown from acting again until KeyUp.
            if (keyReleased)
            {
                keyReleased = false;

                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
            }
        }

        private void JCDL_console_form_KeyUp(object sender, KeyEventArgs e)
        {
            keyReleased = true;
        }

    }
}
