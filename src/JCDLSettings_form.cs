/*
 * Shows and edits the four SSH connection values (ip, port, user, key path) kept under
 * /sddvzUsersFile/JCDLSSH in the user XML document the caller passes in. On load those nodes are
 * copied into the text boxes. Setting pushes the typed values through SSH.SSHSaveSettings and
 * writes them back to sddvzuser.xml. Restoring defaults reads the values from the configuration
 * XML document, applies them the same way and then calls C_Login.SaveNewHashCode. Failures are
 * logged to bug_list.xml through BugList and shown in message boxes, and the form and each text
 * box and button share one flag so Escape closes the form once per key press.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
using System.Management;

namespace Diagnostic_downloader
{
    public partial class JCDLSettings_form : Form
    {
        SSH sshClass;
        /// <summary>
        /// Stored by reference, so edits made here change the caller's XmlDocument in memory even
        /// when the later Save fails.
        /// </summary>
        private XmlDocument XUserFile;
        /// <summary>
        /// Read only: the source of the defaults in SetDefaultSettings and the argument handed to
        /// SaveNewHashCode.
        /// </summary>
        private XmlDocument xConfFile;
        /// <summary>
        /// Used only by SetDefaultSettings.
        /// </summary>
        C_Login loginClass;

        // promenne pro spravne nacteni udalosti 
        bool keyReleased = true;

        /// <summary>
        /// The references are stored before InitializeComponent, and the Load handler reads
        /// XUserFile, so it must not be null when the form is shown.
        /// </summary>
        public JCDLSettings_form(SSH sshClass, C_Login loginClass, XmlDocument usersFile, XmlDocument confFile)
        {
            this.sshClass = sshClass;
            this.loginClass = loginClass;
            this.XUserFile = usersFile;
            xConfFile = confFile;
            InitializeComponent();
        }

        #region button click

        /// <summary>
        /// Closes without writing anything; text box edits reach the XML only through
        /// SetNewSettings or SetDefaultSettings.
        /// </summary>
        private void btnCancelSettingsJCDL_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The port text must parse as a whole number, else the settings are refused. The device
        /// settings go through SSHSaveSettings first, and the user XML file is changed and saved
        /// only when that returns true, so a refused value never reaches sddvzuser.xml.
        /// </summary>
        private void SetNewSettings(object sender, EventArgs e)
        {
            Int32 port;
            // pokus o zapis do souboru 
            if (Int32.TryParse(textBoxPortJCDL.Text, out port) && sshClass.SSHSaveSettings(textBoxIPJCDL.Text, port, 
                textBoxUserJCDL.Text, textBoxKeyPathJCDL.Text))
            {
                // SSHSaveSettings has already returned true here, so a failure inside this block
                // leaves the new values accepted by sshClass but not written to the file.
                try
                {
                    // pokus o zapis do XML - SSH
                    XUserFile.SelectSingleNode("/sddvzUsersFile/JCDLSSH/ip").InnerText = textBoxIPJCDL.Text;
                    // The box text is stored as typed, not the parsed number; TryParse accepts
                    // surrounding spaces by default, so " 22" is accepted as 22 but saved as "
                    // 22".
                    XUserFile.SelectSingleNode("/sddvzUsersFile/JCDLSSH/port").InnerText = textBoxPortJCDL.Text;
                    XUserFile.SelectSingleNode("/sddvzUsersFile/JCDLSSH/user").InnerText = textBoxUserJCDL.Text;
                    XUserFile.SelectSingleNode("/sddvzUsersFile/JCDLSSH/key").InnerText = textBoxKeyPathJCDL.Text;
                    // If any node above is missing, its InnerText access throws before this Save,
                    // and the nodes already assigned stay changed in memory only.
                    XUserFile.Save(Settings.dataPath + @"\sddvzuser.xml");

                    MessageBox.Show(Settings.text_Report_153, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch
                {
                    // Captures the current frame with file information for the bug log.
                    StackTrace stackTrace = new StackTrace(new StackFrame(true));
                    BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", stackTrace, true, true, "Error in save SSH settings");
                    MessageBox.Show(Settings.text_Report_152, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                // Shown both for a port that does not parse and for SSHSaveSettings returning
                // false; the user cannot tell the two apart.
                MessageBox.Show(Settings.text_Report_151, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// Replaces the designer's fixed label texts with the Settings strings, then fills the
        /// boxes from the user XML.
        /// </summary>
        private void JCDLSettings_form_Load(object sender, EventArgs e)
        {
            #region nastaveni - popisky 

            btnCancelSettingsJCDL.Text = Settings.text_close;
            btnSetDefSettingsJCDL.Text = Settings.text_button_default;
            btnSetSettingsJCDL.Text = Settings.text_button_set;
            label_name.Text = Settings.text_settings_title;
            labelIP.Text = Settings.text_ip;
            labelPort.Text = Settings.text_port;
            labelUserName.Text = Settings.text_user;
            labelKeyPath.Text = Settings.text_key;

            #endregion

            #region nacitani SSH nastaveni

            // Nodes are read in order; a missing node throws at InnerText, so the boxes filled
            // before it keep their values and the later ones stay empty.
            try
            {
                XmlNode node;
                // SSH
                // ip
                node = XUserFile.SelectSingleNode("/sddvzUsersFile/JCDLSSH/ip");
                this.textBoxIPJCDL.Text = node.InnerText;
                // port
                node = XUserFile.SelectSingleNode("/sddvzUsersFile/JCDLSSH/port");
                this.textBoxPortJCDL.Text = node.InnerText;
                // user
                node = XUserFile.SelectSingleNode("/sddvzUsersFile/JCDLSSH/user");
                this.textBoxUserJCDL.Text = node.InnerText;
                // key
                node = XUserFile.SelectSingleNode("/sddvzUsersFile/JCDLSSH/key");
                this.textBoxKeyPathJCDL.Text = node.InnerText;
            }
            catch
            {
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", stackTrace, true, true, 
                    "Error in load SSH settings");
                MessageBox.Show(Settings.text_Report_215, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            #endregion
        }

        /// <summary>
        /// Asks for confirmation, then applies the configuration defaults through SSHSaveSettings
        /// and, if accepted, writes them to the user file and the text boxes.
        /// </summary>
        private void SetDefaultSettings(object sender, EventArgs e)
        {
            // This runs before the confirmation, so even answering No changes the close button's
            // text to text_button_cancel, while Load sets it to text_close.
            btnCancelSettingsJCDL.Text = Settings.text_button_cancel;
            btnSetDefSettingsJCDL.Text = Settings.text_button_default;
            btnSetSettingsJCDL.Text = Settings.text_button_set;

            string defaultIp = "", defaultPort = "", defaultUser = "", defaultKeyPath = "";

            // Nothing below runs unless the user answers Yes.
            if (MessageBox.Show(Settings.text_Report_216, Settings.text_Title_10, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {

                try
                {
                    // SSH
                    // IP
                    defaultIp = xConfFile.SelectSingleNode("/sddvzSettingsFile/jcdlSettings/sshSettings/defaultIp").InnerText;
                    // port
                    defaultPort = xConfFile.SelectSingleNode("/sddvzSettingsFile/jcdlSettings/sshSettings/defaultPort").InnerText;
                    // user
                    defaultUser = xConfFile.SelectSingleNode("/sddvzSettingsFile/jcdlSettings/sshSettings/defaultUser").InnerText;
                    // keyPath
                    defaultKeyPath = xConfFile.SelectSingleNode("/sddvzSettingsFile/jcdlSettings/sshSettings/defaultKey").InnerText;
                  

                    // Convert.ToInt32 throws on a non-numeric or empty defaultPort; the catch then
                    // shows the same message as a refused setting.
                    if (sshClass.SSHSaveSettings(defaultIp, Convert.ToInt32(defaultPort), defaultUser, defaultKeyPath))
                    {
                        // nastaveni do XML
                        // SSH
                        XUserFile.SelectSingleNode("/sddvzUsersFile/JCDLSSH/ip").InnerText = defaultIp;
                        XUserFile.SelectSingleNode("/sddvzUsersFile/JCDLSSH/port").InnerText = defaultPort;
                        XUserFile.SelectSingleNode("/sddvzUsersFile/JCDLSSH/user").InnerText = defaultUser;
                        XUserFile.SelectSingleNode("/sddvzUsersFile/JCDLSSH/key").InnerText = defaultKeyPath;
                        // SaveNewHashCode comes after this Save, so it runs only once the file
                        // write has succeeded; a Save exception skips it and the text box refresh.
                        XUserFile.Save(Settings.dataPath + @"\sddvzuser.xml");

                        // ulozeni noveho hash - integrity souboru sddvzUser.xml
                        loginClass.SaveNewHashCode(this.xConfFile);

                        // zobrazeni novych hodnot
                        textBoxIPJCDL.Text = defaultIp;
                        // The boxes change only after the save and hash steps, so on any failure
                        // they keep the values shown before.
                        textBoxPortJCDL.Text = defaultPort;
                        textBoxUserJCDL.Text = defaultUser;
                        textBoxKeyPathJCDL.Text = defaultKeyPath;

                        MessageBox.Show(Settings.text_Report_218, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                    else
                    {
                        MessageBox.Show(Settings.text_Report_217, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch
                {
                    StackTrace stackTrace = new StackTrace(new StackFrame(true));
                    BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", stackTrace, true, true, 
                        "Error in save default SSH settings");
                    MessageBox.Show(Settings.text_Report_217, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// A cancelled dialog leaves the key path box unchanged.
        /// </summary>
        private void btnKeyPath_Click(object sender, EventArgs e)
        {
            if (openFileDKeyPath.ShowDialog() == DialogResult.OK)
            {
                this.textBoxKeyPathJCDL.Text = this.openFileDKeyPath.FileName;
            }
        }

        #region udalosti pri stisku klavesy Esc

        /// <summary>
        /// Any key clears the flag, not only Escape; auto-repeated KeyDown events from a held key
        /// are then ignored until a KeyUp sets it back.
        /// </summary>
        private void JCDLSettings_form_KeyDown(object sender, KeyEventArgs e)
        {
            if (keyReleased)
            {
                keyReleased = false;
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
            }
        }
        /// <summary>
        /// Resets the flag so the next KeyDown is handled again.
        /// </summary>
        private void JCDLSettings_form_KeyUp(object sender, KeyEventArgs e)
        {
            keyReleased = true;
        }
        /// <summary>
        /// KeyPreview is not set, so the focused control gets the key events; each text box and
        /// button therefore repeats the form's Escape logic.
        /// </summary>
        private void textBoxIPJCDL_KeyDown(object sender, KeyEventArgs e)
        {
            if (keyReleased)
            {
                keyReleased = false;
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
            }
        }
        private void textBoxPortJCDL_KeyDown(object sender, KeyEventArgs e)
        {
            if (keyReleased)
            {
                keyReleased = false;
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
            }
        }
        private void textBoxUserJCDL_KeyDown(object sender, KeyEventArgs e)
        {
            if (keyReleased)
            {
                keyReleased = false;
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
            }
        }
        private void textBoxKeyPathJCDL_KeyDown(object sender, KeyEventArgs e)
        {
            if (keyReleased)
            {
                keyReleased = false;
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
            }
        }
        /// <summary>
        /// Each KeyUp handler resets the shared flag, whichever control held focus when the key
        /// went down.
        /// </summary>
        private void textBoxIPJCDL_KeyUp(object sender, KeyEventArgs e)
        {
            keyReleased = true;
        }
        private void textBoxPortJCDL_KeyUp(object sender, KeyEventArgs e)
        {
            keyReleased = true;
        }
        private void textBoxUserJCDL_KeyUp(object sender, KeyEventArgs e)
        {
            keyReleased = true;
        }
        private void textBoxKeyPathJCDL_KeyUp(object sender, KeyEventArgs e)
        {
            keyReleased = true;
        }
        /// <summary>
        /// Same Escape pattern as the form handler, for the defaults button.
        /// </summary>
        private void btnSetDefSettingsJCDL_KeyDown(object sender, KeyEventArgs e)
        {
            if (keyReleased)
            {
                keyReleased = false;
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
            }
        }
        private void btnSetSettingsJCDL_KeyDown(object sender, KeyEventArgs e)
        {
            if (keyReleased)
            {
                keyReleased = false;
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
            }
        }
        private void btnCancelSettingsJCDL_KeyDown(object sender, KeyEventArgs e)
        {
            if (keyReleased)
            {
                keyReleased = false;
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
            }
        }
        /// <summary>
        /// Pairs with btnSetDefSettingsJCDL_KeyDown to rearm the flag.
        /// </summary>
        private void btnSetDefSettingsJCDL_KeyUp(object sender, KeyEventArgs e)
        {
            keyReleased = true;

        }
        private void btnSetSettingsJCDL_KeyUp(object sender, KeyEventArgs e)
        {
            keyReleased = true;

        }
        private void btnCancelSettingsJCDL_KeyUp(object sender, KeyEventArgs e)
        {
            keyReleased = true;
        }
        private void btnKeyPath_KeyUp(object sender, KeyEventArgs e)
        {
            keyReleased = true;
        }
        /// <summary>
        /// Same Escape pattern for the key path browse button; its KeyUp handler above rearms the
        /// flag.
        /// </summary>
        private void btnKeyPath_KeyDown(object sender, KeyEventArgs e)
        {
            if (keyReleased)
            {
                keyReleased = false;
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
            }
        }
        #endregion

    }
}
