using System;
using System.Windows.Forms;
using System.Xml;
using Diagnostic_downloader;

namespace MatrixInfoNS
{
    public partial class JCDLArchiveInfo_form : Form
    {
        private JCDL C_JCDL_form;
        private SSH C_SSH_form;
        private bool keyReleased = true;

        // The three appSpecificInfo rows, so they can be handled in a loop.
        private CheckBox[] hiddenBoxes;
        private TextBox[] keyBoxes;
        private TextBox[] valueBoxes;

        /// <summary>
        /// loadedConfFile, C_Login_form and C_Diagnostic_downloader_form are not used; they keep
        /// the signature the callers in Main_form use. When loadArchiveInfo is true the fields
        /// start from archiveInfoFile, otherwise they start empty.
        /// </summary>
        public JCDLArchiveInfo_form(XmlDocument loadedConfFile, XmlDocument archiveInfoFile, C_Login C_Login_form,
            C_Diagnostic_downloader C_Diagnostic_downloader_form, JCDL C_JCDL_form, SSH C_SSH_form, bool loadArchiveInfo)
        {
            InitializeComponent();

            this.C_JCDL_form = C_JCDL_form;
            this.C_SSH_form = C_SSH_form;

            hiddenBoxes = new CheckBox[] { checkBoxHidden1, checkBoxHidden2, checkBoxHidden3 };
            keyBoxes = new TextBox[] { textBoxKey1, textBoxKey2, textBoxKey3 };
            valueBoxes = new TextBox[] { textBoxValue1, textBoxValue2, textBoxValue3 };

            label_name.Text = Settings.text_set_identification;
            groupBoxDevice.Text = Settings.text_device_info;
            labelDevId.Text = Settings.text_device_ID;
            labelDevName.Text = Settings.text_device_name;
            labelDevSwVersion.Text = Settings.text_device_version;
            labelDevCfg.Text = Settings.text_device_conf;
            labelDevCfgVersion.Text = Settings.text_device_ver_conf;
            labelDevUnitId.Text = Settings.text_device_PN;
            labelDgaArchivePrefix.Text = Settings.text_device_subsys;
            groupBoxSpecific.Text = Settings.text_specific_info;
            labelHidden.Text = Settings.text_hidden;
            labelKey.Text = Settings.text_key;
            labelValue.Text = Settings.text_value;
            groupBoxDiag.Text = Settings.text_diag_info;
            labelDiagUnitName.Text = Settings.text_name;
            btnDefault.Text = Settings.text_button_default;
            btnSave.Text = Settings.text_button_save;
            btnCancel.Text = Settings.text_button_cancel;

            // Only licensed applications are offered, because the caller rejects an archive whose
            // devName contains none of them.
            for (int i = 0; i < User.licenceCountApplication; i++)
            {
                comboBoxDevName.Items.Add(User.licenceApplication[i]);
            }

            if (loadArchiveInfo)
            {
                LoadArchiveInfo(archiveInfoFile);
            }
        }

        /// <summary>
        /// Reads the same elements CreateArchiveInfo writes. A missing element leaves its field
        /// empty, and a name or position that is not in the list leaves nothing selected.
        /// </summary>
        private void LoadArchiveInfo(XmlDocument archiveInfoFile)
        {
            textBoxDevId.Text = ReadNode(archiveInfoFile, "/archiveInfo/devInfo/devId");
            comboBoxDevName.SelectedIndex = comboBoxDevName.Items.IndexOf(ReadNode(archiveInfoFile, "/archiveInfo/devInfo/devName"));
            textBoxDevSwVersion.Text = ReadNode(archiveInfoFile, "/archiveInfo/devInfo/devSwVersion");
            textBoxDevCfg.Text = ReadNode(archiveInfoFile, "/archiveInfo/devInfo/devCfg");
            textBoxDevCfgVersion.Text = ReadNode(archiveInfoFile, "/archiveInfo/devInfo/devCfgVersion");
            checkBoxDecoder.Checked = ReadNode(archiveInfoFile, "/archiveInfo/devInfo/decoderInArchive") == "true";
            textBoxDevUnitId.Text = ReadNode(archiveInfoFile, "/archiveInfo/devInfo/devUnitId");
            textBoxDgaArchivePrefix.Text = ReadNode(archiveInfoFile, "/archiveInfo/devInfo/DgaArchivePrefix");

            // Entries beyond the third have no row and are dropped.
            XmlNodeList appSpecificInfo = archiveInfoFile.SelectNodes("/archiveInfo/devInfo/appSpecificInfo");
            for (int i = 0; i < appSpecificInfo.Count && i < hiddenBoxes.Length; i++)
            {
                hiddenBoxes[i].Checked = ReadNode(appSpecificInfo[i], "hidden") == "true";
                keyBoxes[i].Text = ReadNode(appSpecificInfo[i], "key");
                valueBoxes[i].Text = ReadNode(appSpecificInfo[i], "value");
            }

            textBoxDiagUnitName.Text = ReadNode(archiveInfoFile, "/archiveInfo/dilInfo/diagUnitName");
            comboBoxDiagUnitPosition.SelectedIndex = comboBoxDiagUnitPosition.Items.IndexOf(ReadNode(archiveInfoFile, "/archiveInfo/dilInfo/diagUnitPosition"));
            textBoxDiagUnitVersion.Text = ReadNode(archiveInfoFile, "/archiveInfo/dilInfo/diagUnitVersion");
            textBoxDiagUnitID.Text = ReadNode(archiveInfoFile, "/archiveInfo/dilInfo/diagUnitID");
        }

        private static string ReadNode(XmlNode parent, string xpath)
        {
            XmlNode node = parent.SelectSingleNode(xpath);
            return node != null ? node.InnerText : "";
        }

        /// <summary>
        /// Fills the sample values of JCDL.CreateDefaultArchive, except devName, which is the
        /// licence's first application instead of the sample's "KBS06".
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            textBoxDevId.Text = "KBS06";
            if (comboBoxDevName.Items.Count > 0)
            {
                comboBoxDevName.SelectedIndex = 0;
            }
            textBoxDevSwVersion.Text = "1.0.0";
            textBoxDevCfg.Text = "Spa1";
            textBoxDevCfgVersion.Text = "1.0.0";
            checkBoxDecoder.Checked = false;
            textBoxDevUnitId.Text = "806125300-001-V150001";
            textBoxDgaArchivePrefix.Text = "KBS06_150-222";

            // The sample has a single appSpecificInfo entry, so rows 2 and 3 are cleared.
            for (int i = 0; i < hiddenBoxes.Length; i++)
            {
                hiddenBoxes[i].Checked = false;
                keyBoxes[i].Text = "";
                valueBoxes[i].Text = "";
            }
            keyBoxes[0].Text = "UIC";
            valueBoxes[0].Text = "150-222";

            textBoxDiagUnitName.Text = "JCDL311";
            comboBoxDiagUnitPosition.SelectedIndex = comboBoxDiagUnitPosition.Items.IndexOf("DIL-AB");
            textBoxDiagUnitVersion.Text = "x.y.z";
            textBoxDiagUnitID.Text = "s.n. 123456";
        }

        /// <summary>
        /// Writes dataPath\archiveInfo.xml, signs it and uploads both files to /usr/diagConc.
        /// Each step runs only if the one before it succeeded; on a failure the dialog stays
        /// open.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The appSpecificInfo rows are optional and are not checked here.
            if (textBoxDevId.Text == "" || comboBoxDevName.SelectedIndex < 0 || textBoxDevSwVersion.Text == "" ||
                textBoxDevCfg.Text == "" || textBoxDevCfgVersion.Text == "" || textBoxDevUnitId.Text == "" ||
                textBoxDgaArchivePrefix.Text == "" || textBoxDiagUnitName.Text == "" ||
                comboBoxDiagUnitPosition.SelectedIndex < 0 || textBoxDiagUnitVersion.Text == "" ||
                textBoxDiagUnitID.Text == "")
            {
                MessageBox.Show(Settings.text_Report_135, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string[] appHidden = new string[hiddenBoxes.Length];
            string[] appKey = new string[hiddenBoxes.Length];
            string[] appValue = new string[hiddenBoxes.Length];
            int appCount = 0;
            // Rows without a key are left out, and the rows kept move up.
            for (int i = 0; i < hiddenBoxes.Length; i++)
            {
                if (keyBoxes[i].Text != "")
                {
                    appHidden[appCount] = hiddenBoxes[i].Checked ? "true" : "false";
                    appKey[appCount] = keyBoxes[i].Text;
                    appValue[appCount] = valueBoxes[i].Text;
                    appCount++;
                }
            }

            if (C_JCDL_form.CreateArchiveInfo(textBoxDevId.Text, comboBoxDevName.Text, textBoxDevSwVersion.Text,
                    textBoxDevCfg.Text, textBoxDevCfgVersion.Text, checkBoxDecoder.Checked ? "true" : "false",
                    textBoxDevUnitId.Text, textBoxDgaArchivePrefix.Text, appCount, appHidden, appKey, appValue,
                    textBoxDiagUnitName.Text, comboBoxDiagUnitPosition.Text, textBoxDiagUnitVersion.Text,
                    textBoxDiagUnitID.Text) &&
                C_JCDL_form.HashXMLFile(Settings.dataPath + @"\archiveInfo.xml", Settings.applicationPath + @"\RK.xml",
                    Settings.dataPath + @"\archiveInfo.xml.sig") &&
                C_SSH_form.SFTPUploadFile("/usr/diagConc", Settings.dataPath, "archiveInfo.xml", true, C_SSH_form.jcdlSftpClient) &&
                C_SSH_form.SFTPUploadFile("/usr/diagConc", Settings.dataPath, "archiveInfo.xml.sig", true, C_SSH_form.jcdlSftpClient))
            {
                MessageBox.Show(Settings.text_Report_133, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                MessageBox.Show(Settings.text_Report_134, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void JCDLArchiveInfo_form_KeyDown(object sender, KeyEventArgs e)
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

        private void JCDLArchiveInfo_form_KeyUp(object sender, KeyEventArgs e)
        {
            keyReleased = true;
        }

    }
}
