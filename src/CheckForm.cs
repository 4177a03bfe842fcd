/*
 * Shows the state of a remote unit in a dialog: whether each listed process is running, whether
 * each listed file exists under /usr/diagConc, and the text of archPrepare.log. All remote access
 * goes through the two objects passed to the constructor, and the form calls them again on load
 * and on every refresh. The display texts come from Settings. Escape closes the form, at most once
 * per key press.
 */
using System;
using System.Windows.Forms;

namespace Diagnostic_downloader
{
    public partial class CheckForm : Form
    {
        private SSH C_SSH_form;
        private JCDL C_JCDL_form;
        /// <summary>
        /// Cleared on the first KeyDown and set again on KeyUp, so auto-repeated KeyDown events
        /// from a held key are ignored until it is released.
        /// </summary>
        private bool keyReleased = true;

        /// <summary>
        /// Names are checked one by one with CheckProcess, and the array order is the row order in
        /// the list.
        /// </summary>
        private static readonly string[] processes = { "DiagConc", "refresher.sh", "flashDownloader", "archivePrepare" };

        // All of them are looked up in /usr/diagConc on the unit.
        private static readonly string[] files = { "archiveInfo.xml", "archiveInfo.xml.sig", "archiveAccess.xml",
            "archiveAccess.xml.sig", "archive.bin", "archivePrepare", "archPrepare.log", "flashDownloader", "DiagConc",
            "JCDLsettime.sh", "LED_blink.sh", "klic1.priv.PEM", "klic1.publ" };

        public CheckForm(SSH C_SSH_form, JCDL C_JCDL_form)
        {
            InitializeComponent();

            this.C_SSH_form = C_SSH_form;
            this.C_JCDL_form = C_JCDL_form;

            label_name.Text = Settings.text_check_title;
            labelProcess.Text = Settings.text_process;
            labelFiles.Text = Settings.text_files;
            labelCheck.Text = Settings.text_check;
            columnHeaderProcessName.Text = Settings.text_name;
            columnHeaderProcessState.Text = Settings.text_state;
            columnHeaderFileName.Text = Settings.text_name;
            columnHeaderFileState.Text = Settings.text_state;
            btnRefresh.Text = Settings.text_button_refresh;
            btnClose.Text = Settings.text_close;
        }

        /// <summary>
        /// Both lists are cleared before they are refilled, so a refresh does not add duplicate
        /// rows. Each row costs one remote call: 4 process checks, 13 file checks, then one
        /// command.
        /// </summary>
        private void ShowUnitState()
        {
            listViewProcess.Items.Clear();
            foreach (string process in processes)
            {
                ListViewItem item = new ListViewItem(process);
                item.SubItems.Add(C_JCDL_form.CheckProcess(process, C_SSH_form) ? Settings.text_run : Settings.text_stoped);
                listViewProcess.Items.Add(item);
            }

            listViewFiles.Items.Clear();
            foreach (string file in files)
            {
                ListViewItem item = new ListViewItem(file);
                // SFTPExist also answers false when the SFTP connection is not open.
                item.SubItems.Add(C_SSH_form.SFTPExist("/usr/diagConc/" + file, C_SSH_form.jcdlSftpClient) ? Settings.text_yes : Settings.text_no);
                listViewFiles.Items.Add(item);
            }

            string text = "";
            int exitStatus = 0;
            // A failed command leaves text empty, so the box is cleared.
            C_SSH_form.SSHToDoCommand("cat /usr/diagConc/archPrepare.log", ref text, ref exitStatus);
            // The log has Unix line ends, and the TextBox breaks lines only on \r\n, so "a\nb"
            // becomes "a\r\nb".
            textBoxLog.Text = text.Replace("\n", "\r\n");
        }

        private void CheckForm_Load(object sender, EventArgs e)
        {
            ShowUnitState();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            ShowUnitState();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void CheckForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (keyReleased)
            {
                // Any key clears the flag, not just Escape. If another key is held down, a press
                // of Escape is ignored until that key is released.
                keyReleased = false;

                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
            }
        }

        private void CheckForm_KeyUp(object sender, KeyEventArgs e)
        {
            keyReleased = true;
        }

    }
}
