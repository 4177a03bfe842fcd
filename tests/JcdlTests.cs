/*
 * Tests the JCDL unit tab end to end. Each test starts from a reset unit and a freshly started
 * program, logged in at the ADMIN level with the DZSMTV application and with the unit tab
 * selected. It then clicks buttons and menu items and checks the messages, the form's controls and
 * the files the unit keeps under /usr/diagConc/. Connect answers the archive-info dialog with its
 * defaults and then clears the messages, so later assertions see only what the tested action
 * produced. Downloads land in a per-test temporary folder, which Dispose deletes after
 * disconnecting the SFTP client and disposing the driver.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace Diagnostic_downloader.Tests
{
    /// <summary>
    /// The JCDL tab against the unit stand-in (stubs/jcdl), reset before each test; the files of
    /// the unit are read where the stand-in keeps them.
    /// </summary>
    public class JcdlTests : IDisposable
    {
        /// <summary>
        /// Level passed to LoginAs; the role theory in LoginTests maps this same value to
        /// C_Login.USER_ID.ADMIN.
        /// </summary>
        private const int ADMIN = 43211234;
        /// <summary>
        /// Local directory where the unit's files are read and written; paths are built by plain
        /// concatenation, so the trailing slash is required.
        /// </summary>
        private const string Unit = "/usr/diagConc/";
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own GUID-named folder,
        /// and Dispose deletes it.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "unit-" + Guid.NewGuid())).FullName;
        private readonly ProgramDriver program;

        public JcdlTests()
        {
            // The reset runs before the program starts, so archive info, the access log and the
            // unit's logs from an earlier test do not leak into this one.
            ProgramDriver.Run("stubs/jcdl/start.sh", "--reset");
            program = ProgramDriver.Start();
            // The login comes before the tab selection because the unit tabs stay disabled until
            // someone logs in, as LoginTests checks.
            program.LoginAs(ADMIN, "DZSMTV");
            program.SelectUnitTab(2);
            // The download sequence polls every 5 s; the tests poll faster.
            program.Get<Timer>("timerJCDL").Interval = 300;
        }

        private Main_form Form
        {
            get { return program.Form; }
        }

        /// <summary>
        /// Connects; the missing archive info is created with the dialog's default values.
        /// </summary>
        private void Connect()
        {
            // The archive-info dialog appears during the connect click, so the handler must be set
            // first; btnDefault fills the default values and btnSave stores them, which creates
            // archiveInfo.xml and its .sig on the unit.
            program.OnDialog = dialog =>
            {
                ProgramDriver.Field<Button>(dialog, "btnDefault").PerformClick();
                ProgramDriver.Field<Button>(dialog, "btnSave").PerformClick();
            };
            Form.btnConnectJCDL.PerformClick();
            Assert.True(Form.C_SSH_form.SFTPconnected);
            // Cleared so that assertions after Connect see only the messages of the action under
            // test.
            program.Messages.Clear();
        }

        /// <summary>
        /// Opens a dialog of the program from the menu, lets the test use it, then closes it.
        /// </summary>
        private void UseDialog(string menu, Action<Form> use)
        {
            // The test's action reads the controls inside the handler, before Close, because the
            // dialog's controls are gone once it is closed.
            program.OnDialog = dialog =>
            {
                use(dialog);
                dialog.Close();
            };
            program.Click(menu);
        }

        private static string AccessLog()
        {
            return File.ReadAllText(Unit + "archiveAccess.xml");
        }

        private void Download()
        {
            // Points the program's download target at the test folder; the download tests look for
            // the copied archive there.
            Form.LastJCDLPath = folder;
            Form.btnDownloadDiagnosticJCDL.PerformClick();
        }

        [Fact]
        public void Connect_creates_the_missing_archive_info_and_shows_the_unit_and_disconnect_clears_it()
        {
            Connect();

            Assert.True(File.Exists(Unit + "archiveInfo.xml") && File.Exists(Unit + "archiveInfo.xml.sig"));
            Assert.Contains("DZSMTV", Form.tB_JCDL_Info.Text);
            Assert.Contains("JCDL311", Form.tB_JCDL_Info.Text);
            Assert.Contains("12.650", Form.tB_JCDL_Info.Text);
            Assert.Equal(Settings.text_jcdl_disconnect, Form.btnConnectJCDL.Text);
            Assert.True(Form.btnDownloadDiagnosticJCDL.Enabled);

            // While connected, the same button disconnects, so this second click tests the
            // teardown of the connection and the form.
            Form.btnConnectJCDL.PerformClick();

            Assert.False(Form.C_SSH_form.SFTPconnected || Form.C_SSH_form.jcdlSftpClient.IsConnected);
            Assert.Equal("", Form.tB_JCDL_Info.Text);
            Assert.Equal(Settings.text_jcdl_connect, Form.btnConnectJCDL.Text);
            Assert.False(Form.btnDownloadDiagnosticJCDL.Enabled);
        }

        [Fact]
        public void A_unit_that_cannot_be_reached_fails_the_connect_with_its_message()
        {
            // Port 1 on the loopback address has nothing listening, so the connect fails;
            // text_Report_157 must be the only message.
            Form.C_SSH_form.SSHSaveSettings("127.0.0.1", 1, "jcdl", Form.C_SSH_form.SSHKeyPath);

            Form.btnConnectJCDL.PerformClick();

            Assert.Equal(new[] { Settings.text_Report_157 }, program.Messages);
            Assert.False(Form.C_SSH_form.SFTPconnected);
        }

        [Theory]
        [InlineData("JCDL311", "JCDL999", false)]
        [InlineData("DZSMTV", "OTHER", true)]
        public void Archive_info_with_a_broken_signature_or_a_foreign_device_is_not_shown(string text, string replacement, bool signAgain)
        {
            // Connect and disconnect again, so that archiveInfo.xml exists and can be changed
            // while the program is not connected.
            Connect();
            Form.btnConnectJCDL.PerformClick();
            // The first case edits the file without signing it again, so the .sig check fails
            // (text_Report_123). The second case renames the device and signs again with RK.xml,
            // so the signature holds but the device differs (text_Report_84), and a PF action is
            // recorded.
            File.WriteAllText(Unit + "archiveInfo.xml", File.ReadAllText(Unit + "archiveInfo.xml").Replace(text, replacement));
            if (signAgain)
            {
                Assert.True(Form.C_JCDL_form.HashXMLFile(Unit + "archiveInfo.xml", AppDomain.CurrentDomain.BaseDirectory + "RK.xml", Unit + "archiveInfo.xml.sig"));
            }

            // Queued before the click, so the question that follows the failed check is answered
            // No and no new archive info is created.
            program.Answers.Enqueue(DialogResult.No);
            Form.btnConnectJCDL.PerformClick();

            Assert.Equal(new[] { signAgain ? Settings.text_Report_84 : Settings.text_Report_123 }, program.Messages);
            Assert.Equal("", Form.tB_JCDL_Info.Text);
            // The access log holds a PF action only in the case that was signed again.
            Assert.Equal(signAgain, File.Exists(Unit + "archiveAccess.xml") && AccessLog().Contains("<action>PF</action>"));
        }

        [Fact]
        public void Archive_info_with_a_broken_signature_is_created_again_and_checked_when_the_user_agrees()
        {
            Connect();
            Form.btnConnectJCDL.PerformClick();
            File.WriteAllText(Unit + "archiveInfo.xml", File.ReadAllText(Unit + "archiveInfo.xml").Replace("JCDL311", "JCDL999"));

            // Unlike the theory above, no answer is queued. The archive info is expected to be
            // created again, with text_Report_83 as the last message and JCDL311 shown once more.
            Form.btnConnectJCDL.PerformClick();

            Assert.Equal(Settings.text_Report_123, program.Messages.First());
            Assert.StartsWith(Settings.text_Report_83 + " ", program.Messages.Last());
            Assert.Contains("JCDL311", Form.tB_JCDL_Info.Text);
        }

        [Fact]
        public void Download_brings_the_prepared_archive_and_records_it_in_the_access_log()
        {
            Connect();

            Download();
            // The download runs in steps driven by timerJCDL, so the test waits up to 120 for the
            // completion message rather than asserting at once.
            program.WaitForMessage(Settings.text_Report_10, 120);

            // Single asserts that the prepare step left exactly one archive in archiveTemp; the
            // copy in the test folder must match it byte for byte.
            string archive = Directory.GetFiles(Unit + "archiveTemp").Single();
            string copy = Path.Combine(folder, Path.GetFileName(archive));
            Assert.Equal(File.ReadAllBytes(archive), File.ReadAllBytes(copy));
            Assert.Contains("<action>AC</action>", AccessLog());
            Assert.Equal(Settings.text_button_downloadJCDL, Form.btnDownloadDiagnosticJCDL.Text);

            // A longer partial file left by an earlier transfer is overwritten, not kept at the end.
            File.WriteAllBytes(copy + ".temp", new byte[new FileInfo(archive).Length + 1000]);
            // Downloads again directly over a .temp file that is 1000 bytes longer than the
            // archive. The copy still has to equal the archive, so leftover tail bytes would fail
            // the comparison.
            Assert.True(Form.C_SSH_form.SFTPDownloadFile(Unit + "archiveTemp", folder, Path.GetFileName(archive), false, Form.C_SSH_form.jcdlSftpClient));
            Assert.Equal(File.ReadAllBytes(archive), File.ReadAllBytes(copy));
        }

        [Fact]
        public void The_download_button_aborts_a_running_download()
        {
            // Enough recorded data that the download lasts a while.
            byte[] data = new byte[80 * 1024 * 1024];
            // The fixed seed makes the data repeatable, and random bytes barely compress, so the
            // .tar.gz stays large enough for the transfer to be caught mid-way.
            new Random(5).NextBytes(data);
            File.WriteAllBytes(Unit + "archive.bin", data);
            Connect();

            Download();
            // Waits for the WaitToEndDownloading state, so the next click lands during the
            // transfer and not during the prepare step.
            program.Pump(() => Form.C_JCDL_form.currDownloadingState == JCDLDownloading.WaitToEndDownloading, 120);
            // Clicked while a download is running, the download button aborts it; text_Report_58
            // confirms the abort.
            Form.btnDownloadDiagnosticJCDL.PerformClick();
            program.WaitForMessage(Settings.text_Report_58, 120);

            // Only the partial .temp file of the transfer is left.
            Assert.Empty(Directory.GetFiles(folder, "*.tar.gz"));
        }

        [Fact]
        public void A_download_thread_that_cannot_reach_the_unit_ends_as_failed()
        {
            Connect();
            // After a successful Connect, the settings are redirected to an unreachable port
            // before the download thread methods are called directly on the test thread.
            Form.C_SSH_form.SSHSaveSettings("127.0.0.1", 1, "jcdl", Form.C_SSH_form.SSHKeyPath);

            // Set to true first, so that the assertions below show the methods clearing the flag
            // when they cannot connect.
            Form.C_SSH_form.DownloadingArchive = true;
            Form.C_SSH_form.SSHBeginDownloadArchive(folder);
            Assert.False(Form.C_SSH_form.DownloadingArchive);
            Assert.True(Form.C_SSH_form.SFTPErrorDownloadingArchive);

            Form.C_SSH_form.DownloadingArchive = true;
            Form.C_SSH_form.SSHBeginDownloadBinaryArchive(folder);
            Assert.False(Form.C_SSH_form.DownloadingArchive);
        }

        [Fact]
        public void A_failed_archive_prepare_downloads_nothing()
        {
            // Without archive.bin the prepare script has nothing to pack; it logs the source error
            // checked below, and nothing reaches the test folder.
            File.Delete(Unit + "archive.bin");
            Connect();

            Download();
            program.WaitForMessage(Settings.text_Report_95, 120);

            Assert.Empty(Directory.GetFiles(folder));
            Assert.Equal("archive - error: source not exist\n", File.ReadAllText(Unit + "archPrepare.log"));
        }

        [Fact]
        public void Erase_removes_the_archive_files_and_records_it()
        {
            Connect();

            // Erases the archive; waits for text_Report_110, then checks that all three archive
            // files are gone and that an AD action is logged.
            program.Click("menu_3_5");
            program.WaitForMessage(Settings.text_Report_110, 120);

            Assert.False(File.Exists(Unit + "archive.bin") || File.Exists(Unit + "archive.bin.header") || File.Exists(Unit + "persistentInfo.bin"));
            Assert.Contains("<action>AD</action>", AccessLog());
        }

        [Fact]
        public void Create_access_log_writes_a_new_signed_log_on_the_unit()
        {
            Connect();

            // A month-first locale; the log keeps the Unix time of now.
            CultureInfo culture = CultureInfo.CurrentCulture;
            // The culture is changed only around the click and restored in finally, so the rest of
            // the test and later tests run under the original culture.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            try
            {
                program.Click("menu_3_8");
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }

            Assert.Equal(new[] { Settings.text_Report_126 }, program.Messages);
            Assert.Contains("<action>HD</action>", AccessLog());
            // The access time must parse as a whole number of seconds; a date string in a locale
            // format would fail the parse.
            long accessTime = long.Parse(Regex.Match(AccessLog(), "<accessTime>(.*)</accessTime>").Groups[1].Value);
            // Both bounds are read after the click, so the 60-second window allows for the time
            // the click and the file writes took.
            Assert.InRange(accessTime, DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 60, DateTimeOffset.UtcNow.ToUnixTimeSeconds());
            // The new log must come with a .sig that verifies against RK.xml, the same key used
            // for the archive info.
            Assert.True(Form.C_JCDL_form.CheckHashFile(Unit + "archiveAccess.xml", AppDomain.CurrentDomain.BaseDirectory + "RK.xml", Unit + "archiveAccess.xml.sig"));
        }

        [Fact]
        public void Upload_puts_the_package_into_akpkg()
        {
            string package = Path.Combine(folder, "update.7z");
            // A few bytes are enough, because the test compares the uploaded copy with the local
            // file byte for byte.
            File.WriteAllBytes(package, new byte[] { 0x37, 0x7A, 0xBC, 0xAF, 0x27, 0x1C, 0, 4 });
            Connect();

            // Queued before the click, so the file-open prompt of the upload menu receives this
            // path.
            program.FilesToOpen.Enqueue(package);
            program.Click("menu_3_9");

            Assert.Equal(File.ReadAllBytes(package), File.ReadAllBytes("/mnt/card/akpkg/update.7z"));
            Assert.StartsWith(Settings.text_Report_205a + " update.7z", program.Messages.Single());
        }

        [Fact]
        public void The_console_runs_a_command_on_the_unit_and_shows_its_output()
        {
            Connect();
            string output = null;

            UseDialog("menu_3_11", dialog =>
            {
                ProgramDriver.Field<TextBox>(dialog, "textBoxCommand").Text = "ls /usr/diagConc";
                ProgramDriver.Field<Button>(dialog, "btnRun").PerformClick();
                // The output box and the exit-status label are joined into one string, so both can
                // be checked after the dialog has closed.
                output = ProgramDriver.Field<TextBox>(dialog, "textBoxOutput").Text + ProgramDriver.Field<Label>(dialog, "labelExitStatus").Text;
            });
            // Waits until the dialog handler has run and captured the output.
            program.Pump(() => output != null, 10);

            // The command is echoed after "> ", and the output lines end in CRLF, as the dialog
            // shows them.
            Assert.Contains("> ls /usr/diagConc\r\n", output);
            Assert.Contains("archivePrepare\r\n", output);
            Assert.EndsWith(": 0", output);
        }

        [Fact]
        public void The_unit_check_shows_running_processes_and_existing_files()
        {
            Connect();
            string[] processes = null, files = null;

            UseDialog("menu_3_13", dialog =>
            {
                // Each row becomes its name plus the text of its second column (running or
                // stopped, present or absent), which is the form the assertions below use.
                processes = ProgramDriver.Field<ListView>(dialog, "listViewProcess").Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text).ToArray();
                files = ProgramDriver.Field<ListView>(dialog, "listViewFiles").Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text).ToArray();
            });
            program.Pump(() => files != null, 10);

            Assert.Contains("DiagConc " + Settings.text_run, processes);
            Assert.Contains("flashDownloader " + Settings.text_stoped, processes);
            Assert.Contains("archiveInfo.xml " + Settings.text_yes, files);
            Assert.Contains("archiveAccess.xml " + Settings.text_no, files);
        }

        [Fact]
        public void Check_necessary_files_lists_the_missing_ones_until_all_are_there()
        {
            Connect();

            // Worked trace: the first check reports archiveAccess.xml missing (Messages[0]),
            // menu_3_8 creates the log (Messages[1]), and the second check reports all files
            // present (Messages[2]).
            program.Click("menu_3_12");
            program.Click("menu_3_8");
            program.Click("menu_3_12");

            Assert.Equal(Settings.text_Report_146 + "\r\n - archiveAccess.xml\r\n", program.Messages[0]);
            Assert.Equal(Settings.text_Report_145, program.Messages[2]);
        }

        [Fact]
        public void Restart_requests_a_reboot_and_shows_the_drop_as_a_requested_restart()
        {
            Connect();

            // After the reboot request the unit drops the connection; the program must treat that
            // as the requested restart (text_Report_203) and return the button to Connect.
            program.Click("menu_3_10");
            program.WaitForMessage(Settings.text_Report_203);

            Assert.Single(File.ReadAllLines(Unit + "reboot.log"));
            Assert.False(Form.C_SSH_form.SFTPconnected);
            Assert.Equal(Settings.text_jcdl_connect, Form.btnConnectJCDL.Text);
        }

        /// <summary>
        /// Types the value into the box of the unit settings dialog and sets it.
        /// </summary>
        private void SetConnectionSetting(string textBox, string value)
        {
            // The value is set on the settings dialog opened from menu_4_3, and the dialog is
            // closed again by UseDialog; the result is read back from sddvzuser.xml.
            UseDialog("menu_4_3", dialog =>
            {
                ProgramDriver.Field<TextBox>(dialog, textBox).Text = value;
                ProgramDriver.Field<Button>(dialog, "btnSetSettingsJCDL").PerformClick();
            });
        }

        private static string UserSettings()
        {
            return File.ReadAllText(Path.Combine(ProgramDriver.DataPath, "sddvzuser.xml"));
        }

        [Fact]
        public void New_and_default_connection_settings_are_saved_and_used_by_the_next_connect()
        {
            // A port that is no number is refused as the settings the unit does not take.
            using (JCDLSettings_form settings = new JCDLSettings_form(Form.C_SSH_form, Form.C_Login_form, Form.loadedUserSettings, Form.loadedConfFile))
            {
                // The dialog is shown so its controls are created before the port box is filled;
                // using disposes it afterwards.
                settings.Show();
                ProgramDriver.Field<TextBox>(settings, "textBoxPortJCDL").Text = "port";
                ProgramDriver.Field<Button>(settings, "btnSetSettingsJCDL").PerformClick();
            }
            Assert.Equal(new[] { Settings.text_Report_151 }, program.Messages);
            program.Messages.Clear();

            // Port 1 is saved to the user settings file, and the next connect fails with
            // text_Report_153 followed by text_Report_157.
            SetConnectionSetting("textBoxPortJCDL", "1");
            Assert.Contains("<port>1</port>", UserSettings());
            Form.btnConnectJCDL.PerformClick();
            Assert.Equal(new[] { Settings.text_Report_153, Settings.text_Report_157 }, program.Messages);

            // The default button restores port 10022, and Connect then succeeds again.
            UseDialog("menu_4_3", dialog => ProgramDriver.Field<Button>(dialog, "btnSetDefSettingsJCDL").PerformClick());
            Assert.Contains("<port>10022</port>", UserSettings());
            Connect();
        }

        [Fact]
        public void A_missing_key_file_is_refused_and_another_key_is_saved_and_used_by_the_next_connect()
        {
            // The key path does not exist, so it is refused with text_Report_151 and the stored
            // key stays APPPath.
            SetConnectionSetting("textBoxKeyPathJCDL", Path.Combine(folder, "missing.ppk"));
            Assert.Equal(new[] { Settings.text_Report_151 }, program.Messages);
            Assert.Contains("<key>APPPath</key>", UserSettings());

            // An RSA key that the unit does not accept.
            string otherKey = Path.Combine(folder, "other.ppk");
            // A newly generated RSA key that the unit does not accept; WaitForExit makes sure the
            // key file exists before its path is saved.
            using (Process keygen = Process.Start(new ProcessStartInfo("ssh-keygen", "-q -t rsa -m PEM -N \"\" -f " + otherKey) { UseShellExecute = false }))
            {
                keygen.WaitForExit();
            }
            program.Messages.Clear();
            SetConnectionSetting("textBoxKeyPathJCDL", otherKey);
            Assert.Contains("<key>" + otherKey + "</key>", UserSettings());
            Form.btnConnectJCDL.PerformClick();
            Assert.Equal(new[] { Settings.text_Report_153, Settings.text_Report_157 }, program.Messages);

            // Restoring the defaults puts back the original key, so the final Connect succeeds.
            UseDialog("menu_4_3", dialog => ProgramDriver.Field<Button>(dialog, "btnSetDefSettingsJCDL").PerformClick());
            Connect();
        }

        [Fact]
        public void Connect_works_when_an_aborted_download_connected_the_client_again_after_the_drop_was_shown()
        {
            Connect();

            // The abort handler of the download thread closes the client, the connection timer
            // shows the drop, then the handler connects the client again.
            Form.C_SSH_form.SFTPClose(Form.C_SSH_form.jcdlSftpClient);
            // Waits up to 5 for the drop message, so that the reopen below happens after the drop
            // has been shown.
            program.WaitForMessage(Settings.text_Report_169, 5);
            Form.C_SSH_form.SFTPOpen(Form.C_SSH_form.jcdlSftpClient);
            Form.btnConnectJCDL.PerformClick();

            // The connect must neither fail with text_Report_157 nor leave the client
            // disconnected, even though the client was already open again.
            Assert.DoesNotContain(Settings.text_Report_157, program.Messages);
            Assert.True(Form.C_SSH_form.SFTPconnected);
            Assert.Contains("DZSMTV", Form.tB_JCDL_Info.Text);
        }

        [Fact]
        public void The_unit_clock_is_shown_and_a_new_time_goes_to_the_set_time_script()
        {
            Connect();

            program.Click("menu_3_7");
            // The shown clock must start with today's date in dd.MM.yyyy, which assumes the unit's
            // clock matches the local date.
            Assert.StartsWith(Settings.text_Report_158 + DateTime.Now.ToString("dd.MM.yyyy"), program.Messages.Single());

            // Pressing btnSetDateTime without changing the fields sends the dialog's current
            // values to the unit's set-time script.
            program.OnDialog = dialog => ProgramDriver.Field<Button>(dialog, "btnSetDateTime").PerformClick();
            program.Click("menu_3_4");

            DateTime today = DateTime.Today;
            Assert.StartsWith(Settings.text_Report_130, program.Messages.Last());
            // The year, month and day are joined as ints, so no leading zeros appear; a
            // single-digit month is written as one digit.
            Assert.Contains(today.Year + "." + today.Month + "." + today.Day + "-", File.ReadAllText(Unit + "JCDLsettime.log"));
            Assert.Contains("<action>TS</action>", AccessLog());
        }

        [Fact]
        public void Battery_information_is_read_from_the_unit_files()
        {
            Connect();

            program.Click("menu_3_15");

            // The message must equal what GetBatteryTextInformation builds from Settings.dataPath,
            // and it must include the voltage and the percentage read from the unit's files.
            Assert.Equal(Form.C_JCDL_form.GetBatteryTextInformation(Settings.dataPath), program.Messages.Single());
            Assert.Contains("12.650 V", program.Messages[0]);
            Assert.Contains("87 %", program.Messages[0]);
            Assert.EndsWith(Settings.text_batteryInfo3 + Settings.text_batteryInfo4, program.Messages[0]);
        }

        public void Dispose()
        {
            // Disconnects before the driver is disposed, then deletes the test folder recursively
            // together with any .temp leftovers.
            if (Form.C_SSH_form.jcdlSftpClient != null && Form.C_SSH_form.jcdlSftpClient.IsConnected)
                Form.C_SSH_form.jcdlSftpClient.Disconnect();
            program.Dispose();
            Directory.Delete(folder, true);
        }
    }
}
