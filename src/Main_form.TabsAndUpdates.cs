/*
 * Switching unit tabs rebuilds which menu items are shown and enabled, and it turns two JDLG
 * timers on or off. The choice depends on the tab index, the SFTP connection state, the logged-in
 * role and the first licence entry. The update menus first reset the shared flags and delete stale
 * download files. They then enable the updates timer and start a background download on
 * C_Diagnostic_downloader_form. TickTimerUpdates polls currentUpdateAction and waitToUpdates to
 * move through the steps. A configuration that is downloaded or picked from disk is copied over
 * sddvzconf.xml and sddvzconfcode.bin in dataPath, then reloaded and hash-checked, and the copies
 * in applicationPath are the fallback.
 */
using System;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace Diagnostic_downloader
{
	public partial class Main_form : Form
	{ 
        #region auxiliar_functions
        /// <summary>
        /// Rebuilds the unit menus whenever the selected unit tab changes. Tab 0 and every index
        /// above 2 hide and disable all eighteen menu items and stop both timers. Tab 1 refreshes
        /// the disk list. Tab 2 exposes the remote menus, gated by connection state, role and
        /// licence.
        /// </summary>
        private void SelectedUnitTab(object sender, TabControlEventArgs e)
        {
            // While prohibitChangeUnit is set, only message 201 is shown. No menu or timer state
            // changes, and SelectedIndex is not moved back to the previous tab.
            if (!prohibitChangeUnit)
            {
                switch (this.tabControlUnits.SelectedIndex)
                {
                    // Tab 0 leaves nothing usable: menu_3_1 to menu_3_15, menu_4_2, menu_4_3 and
                    // menu_5_5 are all hidden and disabled, and both timers are stopped.
                    case 0:
                        this.menu_3_1.Visible = false;
                        this.menu_3_2.Visible = false;
                        this.menu_3_3.Visible = false;
                        this.menu_3_4.Visible = false;
                        this.menu_3_5.Visible = false;
                        this.menu_3_6.Visible = false;
                        this.menu_3_7.Visible = false;
                        this.menu_3_8.Visible = false;
                        this.menu_3_9.Visible = false;
                        this.menu_3_10.Visible = false;
                        this.menu_3_11.Visible = false;
                        this.menu_3_12.Visible = false;
                        this.menu_3_13.Visible = false;
                        this.menu_3_14.Visible = false;
                        this.menu_3_15.Visible = false;
                        this.menu_4_2.Visible = false;
                        this.menu_4_3.Visible = false;
                        this.menu_5_5.Visible = false;
                        this.menu_3_1.Enabled = false;
                        this.menu_3_2.Enabled = false;
                        this.menu_3_3.Enabled = false;
                        this.menu_3_4.Enabled = false;
                        this.menu_3_5.Enabled = false;
                        this.menu_3_6.Enabled = false;
                        this.menu_3_7.Enabled = false;
                        this.menu_3_8.Enabled = false;
                        this.menu_3_9.Enabled = false;
                        this.menu_3_10.Enabled = false;
                        this.menu_3_11.Enabled = false;
                        this.menu_3_12.Enabled = false;
                        this.menu_3_13.Enabled = false;
                        this.menu_3_14.Enabled = false;
                        this.menu_3_15.Enabled = false;
                        this.menu_4_2.Enabled = false;
                        this.menu_4_3.Enabled = false;
                        this.menu_5_5.Enabled = false;
                        this.DisEnableHardDiskCountTimerJDLG(false);
                        this.DisEnableDiLReadHeaderTimerJDLG(false);
                        break;
                    // Tab 1 is the only case that starts the two timers. The menus set below are
                    // the same whether or not the disk query succeeded, so only ListBlocked and
                    // the message record a failure.
                    case 1:
                        // The disk information is read again on every visit to this tab, using the
                        // WMI class name "Win32_DiskDrive". On false, ListBlocked is set and error
                        // 33 is shown. On true, ListBlocked is cleared and ShowsOnlyDILDisk
                        // filters what is listed.
                        if (C_Diagnostic_downloader_form.SaveAllDiskInformation("Win32_DiskDrive") == false)
                        {
                            C_Diagnostic_downloader_form.ListBlocked = true;
                            MessageBox.Show(Settings.text_Report_33, Settings.text_Title_3, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            C_Diagnostic_downloader_form.ListBlocked = false;
                            ShowsOnlyDILDisk();
                        }
                        // Of the menu items, only menu_3_1, menu_4_2 and menu_5_5 are shown and
                        // enabled on this tab.
                        this.menu_3_1.Visible = true;
                        this.menu_3_2.Visible = false;
                        this.menu_3_3.Visible = false;
                        this.menu_3_4.Visible = false;
                        this.menu_3_5.Visible = false;
                        this.menu_3_6.Visible = false;
                        this.menu_3_7.Visible = false;
                        this.menu_3_8.Visible = false;
                        this.menu_3_9.Visible = false;
                        this.menu_3_10.Visible = false;
                        this.menu_3_11.Visible = false;
                        this.menu_3_12.Visible = false;
                        this.menu_3_13.Visible = false;
                        this.menu_3_14.Visible = false;
                        this.menu_3_15.Visible = false;
                        this.menu_4_2.Visible = true;
                        this.menu_4_3.Visible = false;
                        this.menu_5_5.Visible = true;
                        this.menu_3_1.Enabled = true;
                        this.menu_3_2.Enabled = false;
                        this.menu_3_3.Enabled = false;
                        this.menu_3_4.Enabled = false;
                        this.menu_3_5.Enabled = false;
                        this.menu_3_6.Enabled = false;
                        this.menu_3_7.Enabled = false;
                        this.menu_3_8.Enabled = false;
                        this.menu_3_9.Enabled = false;
                        this.menu_3_10.Enabled = false;
                        this.menu_3_11.Enabled = false;
                        this.menu_3_12.Enabled = false;
                        this.menu_3_13.Enabled = false;
                        this.menu_3_14.Enabled = false;
                        this.menu_3_15.Enabled = false;
                        this.menu_4_2.Enabled = true;
                        this.menu_4_3.Enabled = false;
                        this.menu_5_5.Enabled = true;
                        this.DisEnableHardDiskCountTimerJDLG(true);
                        this.DisEnableDiLReadHeaderTimerJDLG(true);

                        break;
                    // Tab 2 always hides menu_3_1 and menu_4_2 and shows menu_4_3 enabled. In both
                    // branches below, menu_3_2 to menu_3_14 become visible and only their Enabled
                    // states differ.
                    case 2:
                        this.menu_3_1.Visible = false;
                        this.menu_3_1.Enabled = false;
                        this.menu_4_2.Visible = false;
                        this.menu_4_3.Visible = true;
                        this.menu_4_2.Enabled = false;
                        this.menu_4_3.Enabled = true;
                        // Without an SFTP connection, menu_3_2 and menu_3_3 are the only enabled
                        // items in menu_3_x. The rest stay visible but greyed, so the user can see
                        // them but not use them until connected.
                        if (C_SSH_form.SFTPconnected == false)
                        {
                            this.menu_3_2.Visible = true;
                            this.menu_3_3.Visible = true;
                            this.menu_3_4.Visible = true;
                            this.menu_3_5.Visible = true;
                            this.menu_3_6.Visible = true;
                            this.menu_3_7.Visible = true;
                            this.menu_3_8.Visible = true;
                            this.menu_3_9.Visible = true;
                            this.menu_3_10.Visible = true;
                            this.menu_3_11.Visible = true;
                            this.menu_3_12.Visible = true;
                            this.menu_3_13.Visible = true;
                            this.menu_3_14.Visible = true;
                            // menu_3_15 appears only when licenceApplication[0] differs from
                            // "KBS06" and the user is ADMIN. The same test is repeated for Enabled
                            // further down and again in menu_3_15_Click. licenceApplication must
                            // hold at least one entry here.
                            if ((User.licenceApplication[0] != "KBS06") && (C_Login_form.UID == C_Login.USER_ID.ADMIN))
                            {
                                this.menu_3_15.Visible = true;
                            }
                            else
                            {
                                this.menu_3_15.Visible = false;
                            }
                            this.menu_5_5.Visible = true;
                            this.menu_3_2.Enabled = true;
                            this.menu_3_3.Enabled = true;
                            this.menu_3_4.Enabled = false;
                            this.menu_3_5.Enabled = false;
                            this.menu_3_6.Enabled = false;
                            this.menu_3_7.Enabled = false;
                            this.menu_3_8.Enabled = false;
                            this.menu_3_9.Enabled = false;
                            this.menu_3_10.Enabled = false;
                            this.menu_3_11.Enabled = false;
                            this.menu_3_12.Enabled = false;
                            this.menu_3_13.Enabled = false;
                            this.menu_3_14.Enabled = false;
                            this.menu_3_15.Enabled = false;
                            this.menu_5_5.Enabled = true;
                        }
                        else
                        {
                            // Connected branch. menu_3_2 to menu_3_7 and menu_3_12 to menu_3_14
                            // are enabled for any role. For example, a SERVICE user gets menu_3_8
                            // to menu_3_10 enabled but menu_3_11 and menu_3_15 disabled, while a
                            // user who is neither ADMIN nor SERVICE gets all five disabled.
                            this.menu_3_2.Visible = true;
                            this.menu_3_3.Visible = true;
                            this.menu_3_4.Visible = true;
                            this.menu_3_5.Visible = true;
                            this.menu_3_6.Visible = true;
                            this.menu_3_7.Visible = true;
                            this.menu_3_8.Visible = true;
                            this.menu_3_9.Visible = true;
                            this.menu_3_10.Visible = true;
                            this.menu_3_11.Visible = true;
                            this.menu_3_12.Visible = true;
                            this.menu_3_13.Visible = true;
                            this.menu_3_14.Visible = true;

                            if ((User.licenceApplication[0] != "KBS06") && (C_Login_form.UID == C_Login.USER_ID.ADMIN))
                            {
                                this.menu_3_15.Visible = true;
                            }
                            else
                            {
                                this.menu_3_15.Visible = false;
                            }
                            this.menu_5_5.Visible = true;
                            this.menu_3_2.Enabled = true;                            
                            this.menu_3_3.Enabled = true;
                            this.menu_3_4.Enabled = true;
                            this.menu_3_5.Enabled = true;
                            this.menu_3_6.Enabled = true;
                            this.menu_3_7.Enabled = true;                         
                            // Role gate: ADMIN or SERVICE unlocks menu_3_8 to menu_3_10, and
                            // menu_3_11 is further narrowed to ADMIN alone.
                            if ((C_Login_form.UID == C_Login.USER_ID.ADMIN) || (C_Login_form.UID == C_Login.USER_ID.SERVICE))
                            {
                                this.menu_3_8.Enabled = true;
                                this.menu_3_9.Enabled = true;
                                this.menu_3_10.Enabled = true;
                                if (C_Login_form.UID == C_Login.USER_ID.ADMIN)
                                {
                                    this.menu_3_11.Enabled = true;
                                }
                                else
                                {
                                    this.menu_3_11.Enabled = false;
                                }
                            }
                            else
                            {
                                this.menu_3_8.Enabled = false;
                                this.menu_3_9.Enabled = false;
                                this.menu_3_10.Enabled = false;
                                this.menu_3_11.Enabled = false;
                            }
                            this.menu_3_12.Enabled = true;
                            this.menu_3_13.Enabled = true;
                            this.menu_3_14.Enabled = true;
                            // For ADMIN, Visible and Enabled of menu_3_15 now agree. A licence
                            // entry of "KBS06" keeps it hidden and disabled for every role.
                            if ((User.licenceApplication[0] != "KBS06") && (C_Login_form.UID == C_Login.USER_ID.ADMIN))
                            {
                                this.menu_3_15.Enabled = true;
                            }
                            else
                            {
                                this.menu_3_15.Enabled = false;
                            }
                            this.menu_4_2.Visible = false;
                            this.menu_4_3.Visible = true;
                            this.menu_5_5.Visible = true;
                            this.menu_5_5.Enabled = true;
                        }
                        // Both timers are stopped on tab 2, whether or not SFTP is connected.
                        this.DisEnableHardDiskCountTimerJDLG(false);
                        this.DisEnableDiLReadHeaderTimerJDLG(false);

                        break;
                    // Any other index gets the same all-off state as tab 0.
                    default:
                        this.menu_3_1.Visible = false;
                        this.menu_3_2.Visible = false;
                        this.menu_3_3.Visible = false;
                        this.menu_3_4.Visible = false;
                        this.menu_3_5.Visible = false;
                        this.menu_3_6.Visible = false;
                        this.menu_3_7.Visible = false;
                        this.menu_3_8.Visible = false;
                        this.menu_3_9.Visible = false;
                        this.menu_3_10.Visible = false;
                        this.menu_3_11.Visible = false;
                        this.menu_3_12.Visible = false;
                        this.menu_3_13.Visible = false;
                        this.menu_3_14.Visible = false;
                        this.menu_3_15.Visible = false;
                        this.menu_4_2.Visible = false;
                        this.menu_4_3.Visible = false;
                        this.menu_5_5.Visible = false;
                        this.menu_3_1.Enabled = false;
                        this.menu_3_2.Enabled = false;
                        this.menu_3_3.Enabled = false;
                        this.menu_3_4.Enabled = false;
                        this.menu_3_5.Enabled = false;
                        this.menu_3_6.Enabled = false;
                        this.menu_3_7.Enabled = false;
                        this.menu_3_8.Enabled = false;
                        this.menu_3_9.Enabled = false;
                        this.menu_3_10.Enabled = false;
                        this.menu_3_11.Enabled = false;
                        this.menu_3_12.Enabled = false;
                        this.menu_3_13.Enabled = false;
                        this.menu_3_14.Enabled = false;
                        this.menu_3_15.Enabled = false;
                        this.menu_4_2.Enabled = false;
                        this.menu_4_3.Enabled = false;
                        this.menu_5_5.Enabled = false;
                        this.DisEnableHardDiskCountTimerJDLG(false);
                        this.DisEnableDiLReadHeaderTimerJDLG(false);

                        break;
                }
            } 
            else
                MessageBox.Show(Settings.text_Report_201, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Starts the CheckUpdates step. The action and waitToUpdates are set before the timer and
        /// thread start, so the first tick cannot see a leftover false and finish at once. The
        /// three result flags are cleared so TickTimerUpdates reports only this run.
        /// </summary>
        private void CheckUpdatesMenu(object sender, EventArgs e)
        {
            this.currentUpdateAction = UpdateAction.CheckUpdates;
            this.waitToUpdates = true;
            this.C_Diagnostic_downloader_form.downloadUpdateError = false;
            this.C_Diagnostic_downloader_form.existsNewVersionApp = false;
            this.C_Diagnostic_downloader_form.existsNewVersionConf = false;
            // A VL.xml left from an earlier run is removed before the download, so a missing
            // download is not mistaken for a fresh one. TickTimerUpdates deletes it again when the
            // step ends.
            if (File.Exists(Settings.dataPath + "\\VL.xml") == true)
                Misc.DeleteFile(Settings.dataPath + "\\VL.xml");
            // The timer is switched on before the thread starts, and TickTimerUpdates switches it
            // off once the step has finished.
            this.DisEnableUpdatesTimer(true);
            BeginCursor(Settings.text_Report_175);
            this.WriteReportToInfoBox(Settings.text_actionCheckUpdates, false);
            this.WriteToStatusLine((int)STATUS_BAR.ACTION, Settings.text_status_action + " " + Settings.text_actionCheckUpdates);
            this.WriteReportToInfoBox("Begin thread for check last version", true);
            // The download runs off the UI thread, so the form stays responsive. IsBackground lets
            // the process exit even if the download is still running.
            Thread oThread = new Thread(new ThreadStart(this.C_Diagnostic_downloader_form.DownloadVersionFile));
            oThread.IsBackground = true;
            oThread.Start();            
        }

        /// <summary>
        /// SelectedIndex is -1 when nothing is selected, and the check keeps SelectedItem from
        /// being used in that case. The device name text is passed on to fill the application list
        /// from loadedConfFile.
        /// </summary>
        private void lBChangeDeviceItem(object sender, EventArgs e)
        {
            if (this.listBox_JDLG_device.SelectedIndex >= 0)
                this.FillListBoxJdlgApp(this.loadedConfFile, this.listBox_JDLG_device.SelectedItem.ToString());
        }

        /// <summary>
        /// First of two chained download steps. This step fetches the configuration, and when the
        /// timer sees it finished it starts DownloadCodeFile under UpdateCode. Both target files
        /// are deleted first, so the existence and non-zero length checks in the UpdateCode step
        /// can only pass on files from this run.
        /// </summary>
        private void UpdateConfigurationFileFromWeb(object sender, EventArgs e)
        {
            this.currentUpdateAction = UpdateAction.UpdateConfiguration;
            this.waitToUpdates = true;
            this.C_Diagnostic_downloader_form.downloadUpdateError = false;
            if (File.Exists(Settings.dataPath + "\\sddvzconfWeb.xml") == true)
                Misc.DeleteFile(Settings.dataPath + "\\sddvzconfWeb.xml");
            if (File.Exists(Settings.dataPath + "\\codeWeb.bin") == true)
                Misc.DeleteFile(Settings.dataPath + "\\codeWeb.bin");
            this.DisEnableUpdatesTimer(true);
            BeginCursor(Settings.text_Report_176);
            this.WriteReportToInfoBox(Settings.text_actionUpdateConfiguration, false);
            this.WriteToStatusLine((int)STATUS_BAR.ACTION, Settings.text_status_action + " " + Settings.text_actionUpdateConfiguration);
            this.WriteReportToInfoBox("Begin thread for check last version", true);
            Thread oThread = new Thread(new ThreadStart(this.C_Diagnostic_downloader_form.DownloadConfigurationFile));
            oThread.IsBackground = true;
            oThread.Start();
        }

        /// <summary>
        /// Two dialogs run in turn, first for the XML and then for the .bin. confFilePath
        /// holds the chosen XML path and confFolderPath its folder, which becomes the start
        /// folder of the second dialog. Cancelling either dialog shows message 228, and a missing
        /// file shows 227.
        /// </summary>
        private void UpdateConfigurationFileFromDirectory(object sender, EventArgs e)
        {
            String confFolderPath = "";
            String confFilePath = "";
            // The same dialog is used for both picks, so InitialDirectory, Filter and FilterIndex
            // are set again before each ShowDialog. FilterIndex 1 selects the first filter pair,
            // *.xml here and *.bin later.
            this.openJCDLFileDialog.InitialDirectory = "C:\\";
            this.openJCDLFileDialog.Filter = "xml files (*.xml)|*.xml|All Files (*.*)|*.*";
            this.openJCDLFileDialog.FilterIndex = 1;
            MessageBox.Show (Settings.text_Report_182, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Information);
            if (openJCDLFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (File.Exists(openJCDLFileDialog.FileName) == true)
                {
                    confFolderPath = Path.GetDirectoryName(openJCDLFileDialog.FileName);
                    confFilePath = openJCDLFileDialog.FileName;
                    MessageBox.Show(Settings.text_Report_183, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.openJCDLFileDialog.InitialDirectory = confFolderPath;
                    this.openJCDLFileDialog.Filter = "binary files (*.bin)|*.bin|All Files (*.*)|*.*";
                    this.openJCDLFileDialog.FilterIndex = 1;
                    if (openJCDLFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        if (File.Exists(openJCDLFileDialog.FileName) == true)
                        {
                            // The chosen files replace the active configuration and code file in
                            // dataPath. File.Copy is given overwrite true, so the copy succeeds
                            // even if the delete left a file behind.
                            File.Delete(Settings.dataPath + "\\sddvzconf.xml");
                            File.Copy(confFilePath, Settings.dataPath + "\\sddvzconf.xml", true);
                            File.Delete(Settings.dataPath + "\\sddvzconfcode.bin");
                            File.Copy(openJCDLFileDialog.FileName, Settings.dataPath + "\\sddvzconfcode.bin", true);
                            // The replaced files are checked by loading the XML into
                            // loadedConfFile and checking its hash code. Because ||
                            // short-circuits, CheckHashCode runs only after a successful load, and
                            // failing either one starts the recovery below.
                            if (this.LoadConfiguration(this.loadedConfFile, Settings.dataPath + "\\sddvzconf.xml") == false || this.C_Login_form.CheckHashCode(this.loadedConfFile) == false)
                            {
                                // Recovery needs both files from applicationPath, and they are
                                // copied back over dataPath. If either is missing, error 42 is
                                // shown and the form is closed.
                                if (File.Exists(Settings.applicationPath + "\\sddvzconf.xml") == true && File.Exists(Settings.applicationPath + "\\sddvzconfcode.bin") == true)
                                {
                                    File.Copy(Settings.applicationPath + "\\sddvzconf.xml", Settings.dataPath + "\\sddvzconf.xml", true);
                                    File.Copy(Settings.applicationPath + "\\sddvzconfcode.bin", Settings.dataPath + "\\sddvzconfcode.bin", true);
                                    MessageBox.Show(Settings.text_Report_184, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                {
                                    MessageBox.Show(Settings.text_Report_42, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    Close();
                                }
                                // After recovery, the restored files are loaded and hash-checked
                                // again. A second failure shows 224 and closes the form, and
                                // success shows 180.
                                WriteReportToInfoBox(Settings.text_Report_185, false);
                                if (this.LoadConfiguration(this.loadedConfFile, Settings.dataPath + "\\sddvzconf.xml") == false || this.C_Login_form.CheckHashCode(this.loadedConfFile) == false)
                                {
                                    MessageBox.Show(Settings.text_Report_224, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    Close();
                                }
                                else
                                {
                                    MessageBox.Show(Settings.text_Report_180, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            else
                            {
                                MessageBox.Show(Settings.text_Report_180, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                            MessageBox.Show(Settings.text_Report_227, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                        MessageBox.Show(Settings.text_Report_228, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                    MessageBox.Show(Settings.text_Report_227, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
                MessageBox.Show(Settings.text_Report_228, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        
        /// <summary>
        /// State machine driven by the updates timer. Each tick does nothing until waitToUpdates is
        /// false, and then finishes or moves on from the current step. A web configuration update
        /// goes UpdateConfiguration to UpdateCode to None, with one background download in each of
        /// the first two steps. A check goes CheckUpdates to None.
        /// </summary>
        private void TickTimerUpdates(object sender, EventArgs e)
        {
            switch (this.currentUpdateAction)
            {
                case UpdateAction.CheckUpdates:
                    // Finishing a check: the action is reset, the timer stopped, the cursor and
                    // status line restored and VL.xml removed. Each of the three flags then writes
                    // its own report, so a single run can produce messages 178, 179 and 181
                    // together.
                    if (this.waitToUpdates == false)
                    {
                        currentUpdateAction = UpdateAction.None;
                        DisEnableUpdatesTimer(false);
                        this.StopCursor();
                        this.WriteToStatusLine((int)STATUS_BAR.ACTION, Settings.text_status_action);
                        if (File.Exists(Settings.dataPath + "\\VL.xml") == true)
                            Misc.DeleteFile(Settings.dataPath + "\\VL.xml");
                        if (this.C_Diagnostic_downloader_form.existsNewVersionApp == true)
                            WriteReportToInfoBox(Settings.text_Report_178, false);
                        if (this.C_Diagnostic_downloader_form.existsNewVersionConf == true)
                            WriteReportToInfoBox(Settings.text_Report_179, false);
                        if (this.C_Diagnostic_downloader_form.downloadUpdateError == true)
                            WriteReportToInfoBox(Settings.text_Report_181, false);
                    }
                    break;
                case UpdateAction.UpdateConfiguration:
                    // When the configuration download finishes, the step hands over to the code
                    // download. waitToUpdates goes back to true and the timer stays on.
                    // downloadUpdateError is not reset here, so an error raised during the
                    // configuration download is still set when the UpdateCode step checks it.
                    if (this.waitToUpdates == false)
                    {
                        this.currentUpdateAction = UpdateAction.UpdateCode;
                        this.waitToUpdates = true;
                        this.WriteReportToInfoBox("Begin thread for downloading hash code", true);
                        Thread oThread = new Thread(new ThreadStart(this.C_Diagnostic_downloader_form.DownloadCodeFile));
                        oThread.IsBackground = true;
                        oThread.Start();
                    }
                    break;
                case UpdateAction.UpdateCode:
                    XmlDocument xmlDoc = new XmlDocument();
                    // Only after the code download does the step end. The timer is stopped and the
                    // UI restored before any message box is shown.
                    if (this.waitToUpdates == false)
                    {
                        currentUpdateAction = UpdateAction.None;
                        DisEnableUpdatesTimer(false);
                        this.StopCursor();
                        this.WriteToStatusLine((int)STATUS_BAR.ACTION, Settings.text_status_action);
                        if (this.C_Diagnostic_downloader_form.downloadUpdateError == true)
                            MessageBox.Show(Settings.text_Report_181, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                        {
                            // Both downloaded files must exist and have a length above zero. A
                            // missing or empty file is reported like a download error, with
                            // message 181.
                            if (File.Exists(Settings.dataPath + "\\sddvzconfWeb.xml") == true && File.Exists(Settings.dataPath + "\\codeWeb.bin") == true)
                            {
                                FileInfo fiConfig = new FileInfo(Settings.dataPath + "\\sddvzconfWeb.xml");
                                FileInfo fiCode = new FileInfo(Settings.dataPath + "\\codeWeb.bin");
                                if (fiConfig.Length > 0 && fiCode.Length > 0)
                                {
                                    // The downloaded XML is parsed into xmlDoc, and
                                    // CheckUpdateVersions on it decides whether to install. On
                                    // false, message 225 is shown and the active files in dataPath
                                    // are left untouched.
                                    FilesManager.LoadXMLFile(Settings.dataPath + "\\sddvzconfWeb.xml", xmlDoc);
                                    if (this.CheckUpdateVersions(xmlDoc) == true)
                                    {
                                        // Installing follows the same replace, reload and
                                        // hash-check sequence as the directory import. On failure,
                                        // the copies in applicationPath are restored and checked
                                        // once more before messages 224 or 180.
                                        File.Delete(Settings.dataPath + "\\sddvzconf.xml");
                                        File.Copy(Settings.dataPath + "\\sddvzconfWeb.xml", Settings.dataPath + "\\sddvzconf.xml", true);
                                        File.Delete(Settings.dataPath + "\\sddvzconfcode.bin");
                                        File.Copy(Settings.dataPath + "\\codeWeb.bin", Settings.dataPath + "\\sddvzconfcode.bin", true);
                                        if (this.LoadConfiguration(this.loadedConfFile, Settings.dataPath + "\\sddvzconf.xml") == false || this.C_Login_form.CheckHashCode(this.loadedConfFile) == false)
                                        {
                                            if (File.Exists(Settings.applicationPath + "\\sddvzconf.xml") == true && File.Exists(Settings.applicationPath + "\\sddvzconfcode.bin") == true)
                                            {
                                                File.Copy(Settings.applicationPath + "\\sddvzconf.xml", Settings.dataPath + "\\sddvzconf.xml", true);
                                                File.Copy(Settings.applicationPath + "\\sddvzconfcode.bin", Settings.dataPath + "\\sddvzconfcode.bin", true);
                                                MessageBox.Show(Settings.text_Report_184, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            }
                                            else
                                            {
                                                MessageBox.Show(Settings.text_Report_42, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                Close();
                                            }
                                            WriteReportToInfoBox(Settings.text_Report_185, false);
                                            if (this.LoadConfiguration(this.loadedConfFile, Settings.dataPath + "\\sddvzconf.xml") == false || this.C_Login_form.CheckHashCode(this.loadedConfFile) == false)
                                            {
                                                MessageBox.Show(Settings.text_Report_224, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                Close();
                                            }
                                            else
                                            {
                                                MessageBox.Show(Settings.text_Report_180, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            }
                                        }
                                        else
                                        {
                                            MessageBox.Show(Settings.text_Report_180, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                    }
                                    else
                                        MessageBox.Show(Settings.text_Report_225, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                    MessageBox.Show(Settings.text_Report_181, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                                MessageBox.Show(Settings.text_Report_181, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        // The downloaded files are removed on every outcome of this step, so the
                        // next update starts from empty.
                        if (File.Exists(Settings.dataPath + "\\sddvzconfWeb.xml") == true)
                            Misc.DeleteFile(Settings.dataPath + "\\sddvzconfWeb.xml");
                        if (File.Exists(Settings.dataPath + "\\codeWeb.bin") == true)
                            Misc.DeleteFile(Settings.dataPath + "\\codeWeb.bin");
                    }
                    break;
                // With no action pending, a tick does nothing.
                case UpdateAction.None:
                    break;
               
            }
        }

        /// <summary>
        /// A selection is needed in both list boxes, the device first and then the application.
        /// Their display texts are passed with loadedConfFile to SelectJDLGAppInfo, and with either
        /// index at -1 nothing happens.
        /// </summary>
        private void SelectJDLGApp(object sender, EventArgs e)
        {
            if (this.listBox_JDLG_device.SelectedIndex >= 0)
            {
                if (this.listBox_JDLG_app.SelectedIndex >= 0)
                    this.SelectJDLGAppInfo(this.loadedConfFile, this.listBox_JDLG_device.SelectedItem.ToString(), this.listBox_JDLG_app.SelectedItem.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Cancelling Selecting stops the tab change before it happens, so while allowSwitchTab is
        /// false the current unit tab stays selected.
        /// </summary>
        private void tabControlUnits_Selecting(object sender, TabControlCancelEventArgs e)
        {
            e.Cancel = !this.allowSwitchTab;
        }

        /// <summary>
        /// Entering action tab 2 resets the memory display to a blank state. All three percentage
        /// labels read "000" and the first progress segment gets zero width, while the two segments
        /// keep their colours, Lime for the first and Gainsboro for the second.
        /// </summary>
        private void SelectedJDLGTab(object sender, TabControlEventArgs e)
        {
            if (this.tabControl_action.SelectedIndex == 2)
            {
                this.label_memory_used_capacity_percent.Text = "000";
                this.label_memory_empty_capacity_percent.Text = "000";
                this.label_memory_rewroted_capacity_percent.Text = "000";
                this.panel_progress_part1.Width = 0;
                this.panel_progress_part1.BackColor = Color.Lime;
                this.panel_progress_part2.BackColor = Color.Gainsboro;
            }
        }


        #region Components
        /// <summary>
        /// The licence and ADMIN test is checked again on click, even though the item is only shown
        /// under that condition. DownloadBatteryInfo returning 0 means the battery text read from
        /// dataPath is shown. Any other value shows 233, and a failed test shows 234.
        /// </summary>
        private void menu_3_15_Click(object sender, EventArgs e)
        {
            if ((User.licenceApplication[0] != "KBS06") && (C_Login_form.UID == C_Login.USER_ID.ADMIN))
            {
                if (C_JCDL_form.DownloadBatteryInfo(C_SSH_form) == 0)
                    MessageBox.Show(C_JCDL_form.GetBatteryTextInformation(Settings.dataPath), Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show(Settings.text_Report_233, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
                MessageBox.Show(Settings.text_Report_234, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        /// <summary>
        /// Standard form disposal: the designer components container is disposed only when
        /// disposing is true, meaning a call from Dispose rather than from the finalizer. The base
        /// form is always disposed afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
