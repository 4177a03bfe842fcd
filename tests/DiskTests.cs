using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Diagnostic_downloader.Tests
{
    /// <summary>
    /// The JDLG tab on the disk images of the stand-ins: disk0 the computer's own disk, disk1 a DiL
    /// disk with 300 KiB of recorded data, disk2 a blank USB disk.
    /// </summary>
    public class DiskTests : IDisposable
    {
        private const int ADMIN = 43211234;
        private static readonly string DilImage = Path.Combine(ProgramDriver.DiskImages, "disk1-dil.img");
        private static readonly string UsbImage = Path.Combine(ProgramDriver.DiskImages, "disk2-usb.img");
        private static readonly string SecondDilImage = Path.Combine(ProgramDriver.DiskImages, "disk3-dil.img");
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "copies-" + Guid.NewGuid())).FullName;
        private ProgramDriver program;

        private Main_form Form
        {
            get { return program.Form; }
        }

        private ProgramDriver OnJdlgTab(long dilDiskSize = 0, string licensedApplication = "DZSMTV")
        {
            ProgramDriver.ResetDisks(dilDiskSize);
            program = ProgramDriver.Start();
            program.LoginAs(ADMIN, licensedApplication);
            Form.WorkingFolder = folder;
            program.SelectUnitTab(1);
            return program;
        }

        /// <summary>
        /// Clicks the button and waits until the job's result message.
        /// </summary>
        private void RunJob(Button button, string result)
        {
            button.PerformClick();
            program.WaitForMessage(result);
            program.Pump(() => !Form.timer_update_progress.Enabled);
        }

        private static void ClickCheckBox(CheckBox checkBox)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(checkBox, new object[] { EventArgs.Empty });
        }

        private static string HeaderField(byte[] image, int field)
        {
            return Encoding.UTF8.GetString(image, 16 + 32 * field, 32).TrimEnd('\0');
        }

        private static long RecordedLength(byte[] image)
        {
            return BitConverter.ToInt64(image, 368);
        }

        private void TypeIdentification(string[] uic, string p1, string p2, string configuration, string sw, bool unitA)
        {
            TextBox[] parts = { Form.textBox_UIC_part1, Form.textBox_UIC_part2, Form.textBox_UIC_part3, Form.textBox_UIC_part4,
                                Form.textBox_UIC_part5, Form.textBox_UIC_part6, Form.textBox_UIC_part7, Form.textBox_UIC_part8 };
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i].Text = uic[i];
            }
            Form.textBox_product_number_p1.Text = p1;
            Form.textBox_product_number_p2.Text = p2;
            Form.textBox_configuration.Text = configuration;
            Form.textBox_sw.Text = sw;
            Form.radioButton_A.Checked = unitA;
            Form.radioButton_B.Checked = !unitA;
        }

        private string[] UicShown()
        {
            return new[] { Form.textBox_UIC_part1.Text, Form.textBox_UIC_part2.Text, Form.textBox_UIC_part3.Text, Form.textBox_UIC_part4.Text,
                           Form.textBox_UIC_part5.Text, Form.textBox_UIC_part6.Text, Form.textBox_UIC_part7.Text, Form.textBox_UIC_part8.Text };
        }

        [Fact]
        public void The_DiL_disk_is_listed_with_its_identification_and_all_usb_adds_the_blank_disk_which_copies_after_the_not_DiL_question()
        {
            OnJdlgTab();

            Assert.Equal(new object[] { "\\\\.\\PHYSICALDRIVE1 - disk1-dil" }, Form.listBox_all_disk.Items.Cast<object>());
            Assert.Contains("DZSMTV", Form.textBox_info_disc.Text);
            Assert.Contains("Recording unit", Form.textBox_info_disc.Text);
            Assert.Equal(new[] { "CZ", "CD", "91", "54", "7", "150", "215", "2" }, UicShown());
            Assert.Equal("001", Form.textBox_product_number_p1.Text);
            Assert.Equal("B1300003", Form.textBox_product_number_p2.Text);
            Assert.Equal("DKEMP", Form.textBox_configuration.Text);
            Assert.Equal("rel. 1.0.0", Form.textBox_sw.Text);
            Assert.True(Form.radioButton_A.Checked);

            ClickCheckBox(Form.checkBox_all_usb);

            Assert.Equal(new object[] { "\\\\.\\PHYSICALDRIVE1 - disk1-dil", "\\\\.\\PHYSICALDRIVE2 - disk2-usb" }, Form.listBox_all_disk.Items.Cast<object>());
            Assert.Empty(program.Messages);
            Form.listBox_all_disk.SelectedIndex = 1;
            Assert.Contains("disk2-usb", Form.textBox_info_disc.Text);
            // Declining the question starts nothing and leaves the disk free for the next copy.
            program.Answers.Enqueue(DialogResult.No);
            Form.button_copy_all_data.PerformClick();
            RunJob(Form.button_copy_all_data, Settings.text_Report_9);
            Assert.Equal(new[] { Settings.text_Report_47, Settings.text_Report_47 }, program.Messages.Take(2));
            Assert.Equal(File.ReadAllBytes(UsbImage), File.ReadAllBytes(Directory.GetFiles(folder, "*_all.bin").Single()));

            // A second click shows the DiL disks only.
            ClickCheckBox(Form.checkBox_all_usb);
            Assert.Equal(new object[] { "\\\\.\\PHYSICALDRIVE1 - disk1-dil" }, Form.listBox_all_disk.Items.Cast<object>());
        }

        [Fact]
        public void While_the_tab_is_shown_a_new_disk_is_listed_and_after_a_copy_the_information_names_the_reader()
        {
            OnJdlgTab();

            File.Copy(DilImage, SecondDilImage);
            program.Pump(() => Form.listBox_all_disk.Items.Count == 2, 10);
            Assert.Equal(2, Form.listBox_all_disk.Items.Count);

            RunJob(Form.button_copy_all_data, Settings.text_Report_9);
            program.Pump(() => Form.textBox_info_disc.Text.Contains("Jan Novák"), 10);
            Assert.Contains("Jan Novák", Form.textBox_info_disc.Text);
        }

        [Fact]
        public void Each_DiL_disk_shows_its_own_dates()
        {
            ProgramDriver.ResetDisks();
            byte[] image = File.ReadAllBytes(DilImage);
            Encoding.UTF8.GetBytes("02.02.2025 09:00:00").CopyTo(image, 16 + 32 * 8);
            File.WriteAllBytes(SecondDilImage, image);
            OnJdlgTab();

            Form.listBox_all_disk.SelectedIndex = 0;
            Assert.Contains("01.12.2026 08:00:00", Form.textBox_info_disc.Text);
            Form.listBox_all_disk.SelectedIndex = 1;
            Assert.Contains("02.02.2025 09:00:00", Form.textBox_info_disc.Text);
        }

        [Fact]
        public void Copy_all_and_copy_data_write_the_disk_bytes_and_the_header_records_the_reader()
        {
            OnJdlgTab();

            RunJob(Form.button_copy_all_data, Settings.text_Report_9);
            byte[] image = File.ReadAllBytes(DilImage);
            Assert.Equal(image, File.ReadAllBytes(Directory.GetFiles(folder, "*_all.bin").Single()));
            Assert.Equal("Jan Novák", HeaderField(image, 9));
            Assert.StartsWith(DateTime.Now.ToString("dd.MM.yyyy"), HeaderField(image, 10));

            RunJob(Form.button_copy_data, Settings.text_Report_10);
            Assert.Equal(image.Skip(512).Take(300 * 1024), File.ReadAllBytes(Directory.GetFiles(folder, "*_data.bin").Single()));
        }

        [Fact]
        public void Cancel_stops_a_copy_and_says_so()
        {
            OnJdlgTab(256L * 1024 * 1024);

            Form.button_copy_all_data.PerformClick();
            Form.button_copy_cancel.PerformClick();
            program.WaitForMessage(Settings.text_Report_58);

            Assert.Empty(Directory.GetFiles(folder));
        }

        [Fact]
        public void Cancel_stops_a_format_before_the_end_of_the_disk()
        {
            OnJdlgTab(256L * 1024 * 1024);
            using (FileStream stream = File.OpenWrite(DilImage))
            {
                stream.Seek(-1, SeekOrigin.End);
                stream.WriteByte(0xFF);
            }
            Form.tabControl_action.SelectedIndex = 1;

            Form.button_format_all_memory.PerformClick();
            Form.button_format_cancel.PerformClick();
            program.WaitForMessage(Settings.text_Report_58);

            using (FileStream stream = File.OpenRead(DilImage))
            {
                stream.Seek(-1, SeekOrigin.End);
                Assert.Equal(0xFF, stream.ReadByte());
            }
        }

        [Fact]
        public void Formatting_writes_the_typed_identification_and_clears_data_as_the_mode_says()
        {
            OnJdlgTab();
            Form.tabControl_action.SelectedIndex = 1;
            TypeIdentification(new[] { "SK", "ZSSKC", "95", "56", "8", "160", "225", "3" }, "002", "X1234567", "NEWCFG", "rel. 1.1.0", false);

            // Header only: the changed identification is kept (Report_67 answered Yes), the data stays.
            RunJob(Form.button_header_format, Settings.text_Report_12);
            Form.button_refresh.PerformClick();
            Assert.Equal(new[] { "SK", "ZSSKC", "95", "56", "8", "160", "225", "3" }, UicShown());
            Assert.Equal("X1234567", Form.textBox_product_number_p2.Text);
            Assert.Equal("NEWCFG", Form.textBox_configuration.Text);
            Assert.True(Form.radioButton_B.Checked);
            byte[] image = File.ReadAllBytes(DilImage);
            Assert.Equal("806125300-002-X1234567", HeaderField(image, 4));
            Assert.Equal("Jan Novák", HeaderField(image, 7));
            Assert.Equal(300 * 1024, RecordedLength(image));

            // Useful data: the identification stays, the recorded data is cleared.
            RunJob(Form.button_fast_format, Settings.text_Report_12);
            image = File.ReadAllBytes(DilImage);
            Assert.Equal("NEWCFG", HeaderField(image, 2));
            Assert.Equal(0, RecordedLength(image));
            Assert.All(image.Skip(512), b => Assert.Equal(0, b));

            // All memory: everything after the header is cleared, also beyond the recorded data.
            using (FileStream stream = File.OpenWrite(DilImage))
            {
                stream.Seek(-1024, SeekOrigin.End);
                stream.Write(Enumerable.Repeat((byte)0xFF, 1024).ToArray(), 0, 1024);
            }
            RunJob(Form.button_format_all_memory, Settings.text_Report_11);
            image = File.ReadAllBytes(DilImage);
            Assert.Equal("SK ZSSKC 95 56 8 160 225-3", HeaderField(image, 5));
            Assert.All(image.Skip(512), b => Assert.Equal(0, b));
        }

        [Theory]
        [InlineData("", "rel. 1.0.0", "button_header_format")]
        [InlineData("DKEMP", "rel. 9.9.9", "button_format_all_memory")]
        public void An_incomplete_or_not_allowed_identification_is_refused_and_the_header_read_again(string configuration, string sw, string button)
        {
            OnJdlgTab();
            byte[] before = File.ReadAllBytes(DilImage);
            Form.tabControl_action.SelectedIndex = 1;
            Form.textBox_configuration.Text = configuration;
            Form.textBox_sw.Text = sw;

            program.Click(button);

            Assert.Equal(new[] { Settings.text_Report_67, Settings.text_Report_39 }, program.Messages);
            Assert.Equal(before, File.ReadAllBytes(DilImage));
            Assert.True(program.Get<Timer>("timer_DiL_read_header").Enabled);
        }

        [Fact]
        public void A_DiL_disk_of_an_application_the_licence_lacks_is_refused()
        {
            OnJdlgTab(0, "KBS06");

            Form.button_copy_all_data.PerformClick();

            Assert.Equal(new[] { Settings.text_Report_164 }, program.Messages);
        }

        [Fact]
        public void A_DiL_disk_without_identification_shows_Neexistuje_and_may_be_formatted_whatever_the_licence()
        {
            // The mark alone, as a recording unit leaves a new DiL disk.
            ProgramDriver.ResetDisks();
            byte[] image = File.ReadAllBytes(DilImage);
            Array.Clear(image, 16, 512 - 16);
            File.WriteAllBytes(DilImage, image);
            program = ProgramDriver.Start();
            program.LoginAs(ADMIN, "KBS06");
            program.SelectUnitTab(1);

            Assert.Contains("Neexistuje", Form.textBox_info_disc.Text);
            Assert.Equal("", Form.textBox_UIC_part1.Text);
            Form.tabControl_action.SelectedIndex = 1;
            TypeIdentification(new[] { "CZ", "CD", "91", "54", "7", "150", "215", "2" }, "001", "B1300003", "DKEMP", "rel. 1.0.0", true);
            RunJob(Form.button_header_format, Settings.text_Report_12);

            Assert.Equal("DZSMTV", HeaderField(File.ReadAllBytes(DilImage), 0));
        }

        [Fact]
        public void A_disk_gone_after_listing_fails_the_copy_with_its_message()
        {
            OnJdlgTab();
            File.Delete(DilImage);
            File.Delete(UsbImage);

            RunJob(Form.button_copy_all_data, Settings.text_Report_69);

            Assert.Empty(Directory.GetFiles(folder));
        }

        [Fact]
        public void Parse_shows_the_used_and_empty_share_of_the_DiL_disk()
        {
            OnJdlgTab();

            Form.tabControl_action.SelectedIndex = 2;
            Form.button_parse.PerformClick();

            // 300 KiB of recorded data on 4 MiB less the header sector, rounded up.
            Assert.Equal("008", Form.label_memory_used_capacity_percent.Text);
            Assert.Equal("092", Form.label_memory_empty_capacity_percent.Text);
            Assert.Equal(48, Form.panel_progress_part1.Width);
        }

        [Fact]
        public void The_chosen_application_sets_the_product_number_part_and_allowed_versions()
        {
            OnJdlgTab();

            Form.listBox_JDLG_app.SelectedIndex = 1;

            Assert.Equal("806125301", Form.textBox_product_number_aut_part.Text);
            Assert.Equal(1, Form.C_Diagnostic_downloader_form.jdlgSwVersionsCount);
            Assert.Equal("rel. 2.0.0", Form.C_Diagnostic_downloader_form.jdlgSwVersions[0]);
        }

        public void Dispose()
        {
            program?.Dispose();
            File.Delete(SecondDilImage);
            Directory.Delete(folder, true);
        }
    }
}
