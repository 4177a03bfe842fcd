/*
 * Lets the user pick a date, hour and minute and sends them over the SSH session of the remote
 * unit, then reboots it; the unit's own clock, read with the date command, is shown and refreshed
 * by a timer. All remote work goes through the SSH object passed in, which the constructor already
 * uses, so it must be ready before the form is built. On success the form also updates the main
 * form's controls and closes itself.
 */
using System;
using System.Windows.Forms;

namespace Diagnostic_downloader
{
    public partial class Date_form : Form
    {
        private SSH sshForm;
        private Main_form main_form;
        private bool keyReleased = true;

        public Date_form(SSH sshForm, Main_form main_form)
        {
            // Enabling the timer here starts refreshing the unit's clock label every 20 seconds,
            // and GetDateTime fills the label with a first reading before the form is shown.
            InitializeComponent();

            this.main_form = main_form;
            this.sshForm = sshForm;
            timerGetCurrentDateTime.Enabled = true;

            labelDate.Text = Settings.text_jcdl_time;
            labelCurrentDate.Text = GetDateTime();
            labelDateHours.Text = Settings.text_hours;
            labelDateMinutes.Text = Settings.text_minutes;
            label_name.Text = Settings.text_date_title;
            btnSetDateTime.Text = Settings.text_button_set;
            btnCancel.Text = Settings.text_button_cancel;
        }

        /// <summary>
        /// Returns whatever output the SSH date command wrote, or an empty string if it wrote
        /// nothing; the success flag and exit code are ignored.
        /// </summary>
        public string GetDateTime()
        {
            string dateOutput = "";
            int exitCode = 0;
            sshForm.SSHToDoCommand("date", ref dateOutput, ref exitCode);
            return dateOutput;
        }

        private void Date_form_Load(object sender, EventArgs e)
        {
            // Presets the spinners from this machine's UTC clock, not from the unit's clock.
            numericUpDownDateHours.Value = DateTime.UtcNow.Hour;
            numericUpDownDateMinutes.Value = DateTime.UtcNow.Minute;
        }

        private void buttonSetDateTime_Click(object sender, EventArgs e)
        {
            string param = "";
            string result = "";
            int exitCode = 0;

            // Only the start of the selection is used, and the calendar allows just one day to be
            // selected.
            DateTime dateTime = monthCalendar.SelectionRange.Start.Date;

            // Builds a quoted "year.month.day-hour:minute" argument with no zero padding, so hour
            // 9 and minute 7 give "9:7".
            param = "\"" + dateTime.Year + "." + dateTime.Month + "." + dateTime.Day + "-" +
                          numericUpDownDateHours.Value + ":" + numericUpDownDateMinutes.Value + "\"";

            DialogResult answer = MessageBox.Show(Settings.text_Report_160, Settings.text_Title_2, MessageBoxButtons.YesNo, MessageBoxIcon.Information);

            if (answer == DialogResult.Yes)
            {
                bool commandRan;
                string returnDate;

                string commandExecution = "sudo /usr/diagConc/JCDLsettime.sh " + param;
                if (sshForm.SSHToDoCommand(commandExecution, ref result, ref exitCode))
                {
                    commandRan = true;
                }
                else
                {
                    commandRan = false;
                }

                // The clock is read back and the access information rebuilt whether or not the
                // command succeeded, so the label shows the unit's time either way.
                returnDate = GetDateTime();

                labelCurrentDate.Text = returnDate;
                main_form.C_JCDL_form.CreateAccessInformation("TS", main_form.C_SSH_form);

                // On success the unit is rebooted and the main form's controls are reset before
                // this form closes; on failure the form stays open for another try.
                if (commandRan)
                {
                    sshForm.SSHToDoCommand("sudo reboot", ref result, ref exitCode);
                    MessageBox.Show(Settings.text_Report_130 + returnDate, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    main_form.StopCursor();
                    main_form.SetJCDLComponentsAction(true, (int)TextStatusMessage.menu);
                    main_form.SetJCDLComponentsAction(false, (int)TextStatusMessage.jcdlConnect);
                    main_form.SetJCDLComponentsAction(true, 7);
                    Close();
                }
                else
                {
                    MessageBox.Show(Settings.text_Report_131 + returnDate, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void timerGetCurrentDateTime_Tick(object sender, EventArgs e)
        {
            labelCurrentDate.Text = GetDateTime();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Date_form_KeyDown(object sender, KeyEventArgs e)
        {
            // keyReleased lets a held key act only once until KeyUp, and KeyPreview lets Escape
            // close the form even while a child control has focus.
            if (keyReleased)
            {
                keyReleased = false;

                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
            }
        }

        private void Date_form_KeyUp(object sender, KeyEventArgs e)
        {
            keyReleased = true;
        }

    }
}
