/*
 * Tests login, roles, licences, language and the bug log of the main form; each test starts its
 * own program and disposes it with using. Logins go either through the licence dialog, which
 * LogInThroughDialog fills and cancels if a refused login leaves it open, or through LoginAs with
 * a level and an application. The level maps to a C_Login.USER_ID role that decides which menus,
 * tabs and checkboxes are available. The static User fields hold the logged-in user's data, so
 * each test checks that they are empty again after a refusal or a logout.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace Diagnostic_downloader.Tests
{
    public class LoginTests
    {
        /// <summary>
        /// The same level as in JcdlTests; the ChangeUID theory maps it to the ADMIN role.
        /// </summary>
        private const int ADMIN = 43211234;

        /// <summary>
        /// Opens the login dialog from the menu and logs in with the file and password given.
        /// </summary>
        private static void LogInThroughDialog(ProgramDriver program, string licence, string password)
        {
            program.OnDialog = dialog =>
            {
                ProgramDriver.Field<TextBox>(dialog, "textBoxLicencePath").Text = licence;
                ProgramDriver.Field<MaskedTextBox>(dialog, "maskedTextBoxPassword").Text = password;
                ProgramDriver.Field<Button>(dialog, "btnLogin").PerformClick();
                // A refused login leaves the dialog open, so Cancel closes it and the menu click
                // can return.
                if (dialog.Visible)
                    ProgramDriver.Field<Button>(dialog, "btnCancel").PerformClick();
            };
            program.Form.menu_2_1.PerformClick();
        }

        [Fact]
        public void A_licence_that_fails_the_check_is_refused_and_the_program_stays_locked()
        {
            using (ProgramDriver program = ProgramDriver.Start())
            {
                // A licence as the program itself writes it (password change): its identificator
                // is not the one the login accepts.
                string licence = Path.Combine(Path.GetTempPath(), "saved.azdlic");
                // The static User fields are what SaveLicence writes; they are cleared again right
                // after saving, so the login starts with no user loaded.
                User.userName = "Jan";
                User.licenceCountApplication = 1;
                User.licenceApplication[0] = "DZSMTV";
                User.usesrPassword = "heslo";
                Assert.True(program.Form.C_Login_form.SaveLicence(licence));
                User.ClearUserInformation();

                LogInThroughDialog(program, licence, "heslo");

                // The refusal must leave no role, the login menu still enabled, the unit tabs
                // locked and no user name loaded.
                Assert.Equal(new[] { Settings.text_Report_1 }, program.Messages);
                Assert.Equal(C_Login.USER_ID.NONE, program.Form.C_Login_form.UID);
                Assert.True(program.Form.menu_2_1.Enabled);
                Assert.False(program.Form.tabControlUnits.Enabled);
                Assert.Equal("", User.userName);
            }
        }

        [Fact]
        public void Behind_the_check_role_menus_and_title_follow_the_licence_and_logout_locks_again()
        {
            using (ProgramDriver program = ProgramDriver.Start())
            {
                program.LoginAs(0, "DZSMTV");
                program.SelectUnitTab(2);
                // Level 0 gives the USER role, and the battery menu is not available to it.
                Assert.False(program.Get<ToolStripMenuItem>("menu_3_15").Available);
                Assert.Equal(C_Login.USER_ID.USER, program.Form.C_Login_form.UID);
                program.Click("menu_2_2");

                program.LoginAs(ADMIN, "DZSMTV");
                // The title gains the licence holder's name and a suffix, and it returns to the
                // plain title after logout.
                Assert.Equal("Stahovač diagnostických dat VZ Jan Novák - Test", program.Form.Text);
                Assert.False(program.Form.menu_2_1.Enabled);
                Assert.True(program.Form.menu_2_2.Enabled && program.Form.menu_2_3.Enabled && program.Form.tabControlUnits.Enabled);
                program.SelectUnitTab(2);
                Assert.True(program.Get<ToolStripMenuItem>("menu_3_15").Available);
                Assert.True(program.Form.btnConnectJCDL.Enabled);

                program.Click("menu_2_2");

                Assert.Equal(C_Login.USER_ID.NONE, program.Form.C_Login_form.UID);
                Assert.Equal("Stahovač diagnostických dat VZ", program.Form.Text);
                // Logout also switches back to the first tab.
                Assert.Equal(0, program.Form.tabControlUnits.SelectedIndex);
                Assert.True(program.Form.menu_2_1.Enabled);
                Assert.False(program.Form.menu_2_2.Enabled || program.Form.menu_2_3.Enabled || program.Form.tabControlUnits.Enabled || program.Form.btnConnectJCDL.Enabled);
                Assert.Equal(Settings.text_status_action + " " + Settings.text_login, program.Form.Status_2.Text);
                Assert.Equal("", User.userName);
            }
        }

        [Theory]
        [InlineData(0, C_Login.USER_ID.USER, false)]
        [InlineData(1, C_Login.USER_ID.MAINTENANCE, false)]
        [InlineData(2, C_Login.USER_ID.PRODUCE, true)]
        [InlineData(3, C_Login.USER_ID.SERVICE, false)]
        [InlineData(ADMIN, C_Login.USER_ID.ADMIN, true)]
        public void ChangeUID_sets_the_role_and_only_produce_and_admin_may_format_without_panel_id(int level, C_Login.USER_ID role, bool withoutPanelId)
        {
            using (ProgramDriver program = ProgramDriver.Start())
            {
                Assert.True(program.Form.ChangeUID(level));
                // A WinForms control reports Visible as false while its parent is not shown, so
                // the unit tab and the action tab are selected before the checkbox is read.
                program.SelectUnitTab(1);
                program.Form.tabControl_action.SelectedIndex = 1;
                Assert.Equal(role, program.Form.C_Login_form.UID);
                Assert.Equal(withoutPanelId, program.Form.checkBox_without_panel_ID.Visible);
                // Level 4 maps to no role, so ChangeUID returns false.
                Assert.False(program.Form.ChangeUID(4));
            }
        }

        [Fact]
        public void An_expired_licence_is_refused_and_one_ending_within_90_days_is_warned_about()
        {
            using (ProgramDriver program = ProgramDriver.Start())
            {
                C_Login login = program.Form.C_Login_form;
                // Worked cases: one day past is refused with text_Report_31; 30 days ahead passes
                // with a text_Report_32 warning; 200 days ahead passes silently, which is why
                // there are exactly two messages.
                Assert.False(login.WarningForOldLicence(DateTime.Now.AddDays(-1).ToString("d.M.yyyy")));
                Assert.True(login.WarningForOldLicence(DateTime.Now.AddDays(30).ToString("d.M.yyyy")));
                Assert.True(login.WarningForOldLicence(DateTime.Now.AddDays(200).ToString("d.M.yyyy")));
                Assert.Equal(2, program.Messages.Count);
                Assert.Equal(Settings.text_Report_31, program.Messages[0]);
                Assert.StartsWith(Settings.text_Report_32, program.Messages[1]);
            }
        }

        [Fact]
        public void Change_password_checks_the_old_one_and_saves_the_new_one_into_the_licence()
        {
            using (ProgramDriver program = ProgramDriver.Start())
            {
                program.LoginAs(0, "DZSMTV");
                // The new password is saved into this temporary file, which ReadLicenceField then
                // reads back.
                User.licencePath = Path.Combine(Path.GetTempPath(), "password.azdlic");
                program.OnDialog = dialog =>
                {
                    Password_form form = (Password_form)dialog;
                    // The attempts run in order: a wrong old password (text_Report_8), a new
                    // password of "abc" (text_Report_7), two different new entries
                    // (text_Report_6), and a valid change (text_Report_5).
                    foreach (string[] entry in new[] { new[] { "wrong", "nove1", "nove1" }, new[] { "heslo", "abc", "abc" },
                                                        new[] { "heslo", "nove1", "nove2" }, new[] { "heslo", "nove1", "nove1" } })
                    {
                        form.TextBox_old_password.Text = entry[0];
                        form.TextBox_new1_password.Text = entry[1];
                        form.TextBox_new2_password.Text = entry[2];
                        form.button_change_password.PerformClick();
                    }
                };
                program.Click("menu_2_3");

                Assert.Equal(new[] { Settings.text_Report_8, Settings.text_Report_7, Settings.text_Report_6, Settings.text_Report_5 }, program.Messages);
                // Password field: identificator, name, surname, company, count, 1 application, level, password.
                Assert.Equal("nove1", ReadLicenceField(User.licencePath, 7));
            }
        }

        /// <summary>
        /// One field of a licence file in the layout C_Login.SaveLicence writes.
        /// </summary>
        private static string ReadLicenceField(string path, int field)
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
            {
                // The first 8 bytes of the file fill the upper half of the 16-byte key, and the
                // next 16 bytes are the IV.
                byte[] key = new byte[16];
                reader.ReadBytes(8).CopyTo(key, 8);
                byte[] iv = reader.ReadBytes(16);
                // Each field is an Int32 length followed by that many encrypted bytes, so reaching
                // field 7 means skipping seven length-prefixed blocks.
                for (int i = 0; i < field; i++)
                {
                    reader.ReadBytes(reader.ReadInt32());
                }
                // The chosen field is decrypted with the same key and IV and decoded as UTF-16.
                return Encoding.Unicode.GetString(C_Login.AESDecrypt1ByteToByte(reader.ReadBytes(reader.ReadInt32()), key, iv));
            }
        }

        [Fact]
        public void Switching_language_changes_the_texts_at_once_and_is_kept_for_the_next_start()
        {
            using (ProgramDriver program = ProgramDriver.Start())
            {
                // menu_4_1_1 switches the texts at once and stores "czech" as the selected
                // language in sddvzuser.xml.
                program.Form.menu_4_1_1.PerformClick();
                Assert.Equal("Uživatel", program.Form.menu_2.Text);
                XmlDocument user = new XmlDocument();
                user.Load(Path.Combine(ProgramDriver.DataPath, "sddvzuser.xml"));
                Assert.Equal("czech", user.SelectSingleNode("/sddvzUsersFile/selectedLanguage").InnerText);
            }
            // The second start must come up in the stored language before menu_4_1_2 switches it
            // back.
            using (ProgramDriver program = ProgramDriver.Start(false))
            {
                Assert.Equal("Uživatel", program.Form.menu_2.Text);
                program.Form.menu_4_1_2.PerformClick();
                Assert.Equal("User", program.Form.menu_2.Text);
            }
        }

        [Fact]
        public void An_error_path_appends_a_bug_whose_count_shows_after_login()
        {
            using (ProgramDriver program = ProgramDriver.Start())
            {
                // A damaged licence file fails to decrypt, which is logged as a bug.
                string licence = Path.Combine(Path.GetTempPath(), "damaged.azdlic");
                File.WriteAllBytes(licence, new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 16, 0, 0, 0,
                                                         1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 });
                // The damaged file fails to decrypt; the login shows only text_Report_1, and the
                // failure is appended to bug_list.xml.
                LogInThroughDialog(program, licence, "heslo");
                Assert.Equal(new[] { Settings.text_Report_1 }, program.Messages);

                // The bug file's summary is for the administrator.
                program.LoginAs(ADMIN, "DZSMTV");

                Assert.Contains("Bugs count: 1", program.Form.Text_Box_Info.Text);
                XmlDocument bugs = new XmlDocument();
                bugs.Load(Path.Combine(ProgramDriver.DataPath, "bug_list.xml"));
                // The count element and the Bug_1 entry must agree, with one bug logged.
                Assert.Equal("1", bugs.SelectSingleNode("/Bugs_from_Diagnostic_downloader/Count").InnerText);
                Assert.NotNull(bugs.SelectSingleNode("/Bugs_from_Diagnostic_downloader/Bug_list/Bug_1"));
            }
        }
    }
}
