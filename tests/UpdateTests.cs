/*
 * Drives the update menu items of the started program and compares the results with the files
 * under stubs/update/www, which a download from the configured server is expected to match. Tests
 * either keep the configured server or redirect it by editing loadedConfFile in memory. Damaged
 * pairs must be refused and the program-folder configuration put back. CheckUpdateVersions is
 * tested directly on an edited copy of that configuration.
 */
using System;
using System.IO;
using System.Xml;
using Xunit;

namespace Diagnostic_downloader.Tests
{
    public class UpdateTests
    {
        private static readonly string Server = Path.Combine(ProgramDriver.Root, "stubs", "update", "www");
        private static readonly string AppPath = AppDomain.CurrentDomain.BaseDirectory;

        private static void PointUpdateServerAt(ProgramDriver program, string address)
        {
            // Only the loaded document changes, so the redirect lasts for this form while the file
            // on disk keeps its server.
            program.Form.loadedConfFile.SelectSingleNode("/sddvzSettingsFile/info/updateServer").InnerText = address;
        }

        private static string DataFile(string name)
        {
            return File.ReadAllText(Path.Combine(ProgramDriver.DataPath, name));
        }

        [Theory]
        [InlineData(null, true)]
        [InlineData("http://127.0.0.1:1/", false)]
        public void Check_for_updates_reports_the_newer_configuration_or_an_unreachable_server(string server, bool reachable)
        {
            using (ProgramDriver program = ProgramDriver.Start())
            {
                // Null keeps the configured server, while the other case names a local port
                // expected to refuse the connection, so the check must report the server as
                // unreachable.
                if (server != null)
                    PointUpdateServerAt(program, server);

                program.Click("menu_5_3");
                // The check runs on timerUpdates, so events are pumped until that timer is
                // disabled or the default 60 seconds pass.
                program.Pump(() => !program.Get<System.Windows.Forms.Timer>("timerUpdates").Enabled);

                Assert.Equal(reachable, program.Form.Text_Box_Info.Text.Contains(Settings.text_Report_179));
                Assert.DoesNotContain(Settings.text_Report_178, program.Form.Text_Box_Info.Text);
                Assert.Equal(!reachable, program.Form.Text_Box_Info.Text.Contains(Settings.text_Report_181));
                // A check alone must not leave VL.xml in the data folder.
                Assert.False(File.Exists(Path.Combine(ProgramDriver.DataPath, "VL.xml")));
            }
        }

        [Fact]
        public void Update_from_the_web_installs_and_loads_the_newer_configuration()
        {
            using (ProgramDriver program = ProgramDriver.Start())
            {
                program.Click("menu_5_4_1");
                program.WaitForMessage(Settings.text_Report_180);

                Assert.Equal(File.ReadAllText(Path.Combine(Server, "sddvzconf.xml")), DataFile("sddvzconf.xml"));
                Assert.Equal(File.ReadAllBytes(Path.Combine(Server, "sddvzconfcode.bin")), File.ReadAllBytes(Path.Combine(ProgramDriver.DataPath, "sddvzconfcode.bin")));
                Assert.Equal("1.1", program.Form.loadedConfFile.SelectSingleNode("/sddvzSettingsFile/info/versionConf").InnerText);
                Assert.Contains(Settings.text_confVersion + ": 1.1", program.Form.Text_Box_Info.Text);
                // The file sddvzconfWeb.xml must not remain after the install.
                Assert.False(File.Exists(Path.Combine(ProgramDriver.DataPath, "sddvzconfWeb.xml")));
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void A_damaged_configuration_pair_is_refused_and_the_old_pair_restored(bool fromWeb)
        {
            string damaged = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "damaged-" + Guid.NewGuid())).FullName;
            // The configuration text is altered but sddvzconfcode.bin is copied unchanged, so the
            // pair fails its hash check.
            File.WriteAllText(Path.Combine(damaged, "sddvzconf.xml"), File.ReadAllText(Path.Combine(Server, "sddvzconf.xml")).Replace("rel. 1.2.0", "rel. 6.6.6"));
            File.Copy(Path.Combine(Server, "sddvzconfcode.bin"), Path.Combine(damaged, "sddvzconfcode.bin"));

            using (ProgramDriver program = ProgramDriver.Start())
            {
                if (fromWeb)
                {
                    // The folder's file URI serves as the update server, so the web path downloads
                    // the damaged pair.
                    PointUpdateServerAt(program, new Uri(damaged).AbsoluteUri);
                    program.Click("menu_5_4_1");
                    program.WaitForMessage(Settings.text_Report_180);
                }
                else
                {
                    // The two open-file dialogs of the local update are answered with these files
                    // in this order.
                    program.FilesToOpen.Enqueue(Path.Combine(damaged, "sddvzconf.xml"));
                    program.FilesToOpen.Enqueue(Path.Combine(damaged, "sddvzconfcode.bin"));
                    program.Click("menu_5_4_2");
                    // The first two message boxes of the local path are dropped, so both paths are
                    // compared against the same three messages.
                    program.Messages.RemoveRange(0, 2);
                }

                Assert.Equal(new[] { Settings.text_Report_53, Settings.text_Report_184, Settings.text_Report_180 }, program.Messages);
                Assert.Equal(File.ReadAllText(Path.Combine(AppPath, "sddvzconf.xml")), DataFile("sddvzconf.xml"));
                // The loaded configuration ends at version 1.0, the version of the restored file.
                Assert.Equal("1.0", program.Form.loadedConfFile.SelectSingleNode("/sddvzSettingsFile/info/versionConf").InnerText);
            }
            Directory.Delete(damaged, true);
        }

        [Theory]
        [InlineData("2026-11-30", "1.0", true)]
        [InlineData("2026-01-15", "1.1", true)]
        [InlineData("2026-01-15", "2.0", true)]
        [InlineData("2026-01-15", "1.0", false)]
        [InlineData("2026-01-15", "0.9", false)]
        public void A_download_replaces_the_configuration_only_when_it_is_newer(string release, string version, bool newer)
        {
            using (ProgramDriver program = ProgramDriver.Start())
            {
                XmlDocument downloaded = new XmlDocument();
                downloaded.Load(Path.Combine(AppPath, "sddvzconf.xml"));
                downloaded.SelectSingleNode("/sddvzSettingsFile/info/releaseConf").InnerText = release;
                downloaded.SelectSingleNode("/sddvzSettingsFile/info/versionConf").InnerText = version;

                // Against the program-folder configuration, the later release date counts as newer
                // even at the same version, while at the earlier date only a higher version does.
                Assert.Equal(newer, program.Form.CheckUpdateVersions(downloaded));
            }
        }
    }
}
