/*
 * Starts the whole main form through ProgramDriver and checks what its start does with the
 * per-user data folder. A fresh start deletes that folder, so the program must copy its data files
 * back into it. The other tests first run one start to create the files and then damage one of
 * them. They then start again without deleting the folder, so the damaged file is the one that
 * gets loaded. The repaired file is compared with the copy in the program's base directory.
 */
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace Diagnostic_downloader.Tests
{
    public class StartTests
    {
        private static readonly string AppPath = System.AppDomain.CurrentDomain.BaseDirectory;

        [Fact]
        public void Start_opens_the_home_tab_in_the_selected_language_and_copies_the_data_files()
        {
            using (ProgramDriver program = ProgramDriver.Start())
            {
                // Before any login the home tab is selected and the unit tabs are disabled, and a
                // clean start shows no message box.
                Assert.Equal(0, program.Form.tabControlUnits.SelectedIndex);
                Assert.Equal("User", program.Form.menu_2.Text);
                Assert.Equal(Settings.text_status_action + " " + Settings.text_login, program.Form.Status_2.Text);
                Assert.False(program.Form.tabControlUnits.Enabled);
                Assert.Empty(program.Messages);
                foreach (string file in new[] { "sddvzconf.xml", "sddvzconfcode.bin", "sddvzuser.xml", "bug_list.xml" })
                {
                    Assert.True(File.Exists(Path.Combine(ProgramDriver.DataPath, file)), file);
                }
            }
        }

        [Fact]
        public void Damaged_user_settings_are_restored_from_the_program_folder()
        {
            ProgramDriver.Start().Dispose();
            // An empty root element replaces the user settings, so loading them fails on the
            // second start.
            File.WriteAllText(Path.Combine(ProgramDriver.DataPath, "sddvzuser.xml"), "<sddvzUsersFile/>");

            using (ProgramDriver program = ProgramDriver.Start(false))
            {
                Assert.Contains("Loading user settings wasn't correct", program.Messages[0]);
                Assert.Equal(File.ReadAllText(Path.Combine(AppPath, "sddvzuser.xml")), File.ReadAllText(Path.Combine(ProgramDriver.DataPath, "sddvzuser.xml")));
                // After the restore the language falls back to english.
                Assert.Equal("english", program.Form.LastLanguage);
            }
        }

        [Fact]
        public void A_configuration_that_fails_its_hash_is_refused_and_restored()
        {
            ProgramDriver.Start().Dispose();
            string configuration = Path.Combine(ProgramDriver.DataPath, "sddvzconf.xml");
            // Only the XML text changes and sddvzconfcode.bin stays as it was, so the stored hash
            // no longer matches.
            File.WriteAllText(configuration, File.ReadAllText(configuration).Replace("rel. 1.1.0", "rel. 9.9.9"));

            using (ProgramDriver program = ProgramDriver.Start(false))
            {
                // The three message boxes must appear in exactly this order.
                Assert.Equal(new[] { Settings.text_Report_53, Settings.text_Report_223, Settings.text_Report_184 }, program.Messages);
                Assert.Equal(File.ReadAllText(Path.Combine(AppPath, "sddvzconf.xml")), File.ReadAllText(configuration));
            }
        }

        [Fact]
        public void A_configuration_needing_a_newer_program_is_refused_and_restored()
        {
            using (ProgramDriver program = ProgramDriver.Start())
            {
                // A correctly hashed configuration that asks for program 9.0.
                XmlDocument configuration = new XmlDocument();
                configuration.Load(Path.Combine(ProgramDriver.DataPath, "sddvzconf.xml"));
                configuration.SelectSingleNode("/sddvzSettingsFile/info/minVersionApp").InnerText = "9.0";
                configuration.Save(Path.Combine(ProgramDriver.DataPath, "sddvzconf.xml"));
                // The saved file is loaded back so the new hash is made from the text on disk; the
                // hash then matches, and only the version check can refuse the file.
                FilesManager.LoadXMLFile(Path.Combine(ProgramDriver.DataPath, "sddvzconf.xml"), configuration);
                Assert.True(program.Form.C_Login_form.SaveNewHashCode(configuration));
            }
            // The first message box of this start is answered No, and later ones take the driver's
            // default.
            using (ProgramDriver program = ProgramDriver.Start(false, DialogResult.No))
            {
                Assert.Equal(new[] { Settings.text_Report_173, Settings.text_Report_223, Settings.text_Report_184 }, program.Messages);
                Assert.Contains("<minVersionApp>1.0</minVersionApp>", File.ReadAllText(Path.Combine(ProgramDriver.DataPath, "sddvzconf.xml")));
            }
        }
    }
}
