/*
 * Calls JCDL and BugList methods directly, without the main form, and checks their results against
 * fixed inputs. Each test gets its own temporary folder, and the constructor makes it both the
 * program path and the data path, so every file the methods write lands there. Dispose deletes the
 * folder afterwards. The Settings paths are static, so these tests depend on the assembly-wide
 * setting that turns off parallel test runs.
 */
using System;
using System.IO;
using System.Xml;
using Xunit;

namespace Diagnostic_downloader.Tests
{
    /// <summary>
    /// The public calls of JCDL and BugList that the program offers its callers.
    /// </summary>
    public class PublicCallTests : IDisposable
    {
        /// <summary>
        /// Field initialisers run before the constructor body, so the folder already exists when
        /// Settings is pointed at it; the GUID keeps each test's folder apart.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "calls-" + Guid.NewGuid())).FullName;
        private readonly JCDL jcdl = new JCDL(new SSH());

        public PublicCallTests()
        {
            Settings.applicationPath = folder;
            Settings.dataPath = folder;
        }

        [Fact]
        public void CreateUSBFlashAuthorization_writes_the_token_of_the_given_values()
        {
            // The token is expected in a file named after the device ID argument, here ID123.xml,
            // with each argument in its own element under accessToken.
            Assert.True(jcdl.CreateUSBFlashAuthorization(folder, "KBS06", "Jan Novák", "ID123", 1500000000));

            XmlDocument token = new XmlDocument();
            token.Load(Path.Combine(folder, "ID123.xml"));
            Assert.Equal("KBS06", token.SelectSingleNode("/accessToken/authDevice").InnerText);
            Assert.Equal("Jan Novák", token.SelectSingleNode("/accessToken/authUser").InnerText);
            Assert.Equal("ID123", token.SelectSingleNode("/accessToken/devId").InnerText);
            Assert.Equal("1500000000", token.SelectSingleNode("/accessToken/validTo").InnerText);
        }

        [Fact]
        public void CreateDefaultArchive_writes_the_sample_archive_info_beside_the_program()
        {
            // The checks read archiveInfo.xml from the folder set as applicationPath, not the
            // document passed in.
            Assert.True(jcdl.CreateDefaultArchive(new XmlDocument()));

            XmlDocument archiveInfo = new XmlDocument();
            archiveInfo.Load(Path.Combine(folder, "archiveInfo.xml"));
            Assert.Equal("806125300-001-V150001", archiveInfo.SelectSingleNode("/archiveInfo/devInfo/devUnitId").InnerText);
            Assert.Equal("DIL-AB", archiveInfo.SelectSingleNode("/archiveInfo/dilInfo/diagUnitPosition").InnerText);
        }

        [Theory]
        [InlineData("01.01.1970 00:01:00", 60)]
        [InlineData("02.01.1970 00:00:00", 86400)]
        [InlineData("31.12.1969 23:00:00", 0)]
        public void GetUnixTimeStamp_counts_seconds_from_1970(string date, double seconds)
        {
            // One minute after the epoch gives 60 and one day gives 86400, so the date text is
            // read day first.
            Assert.Equal(seconds, jcdl.GetUnixTimeStamp(date));
        }

        [Theory]
        [InlineData(0, true)]
        [InlineData(-2, false)]
        [InlineData(2, false)]
        public void CompareDatetimeDifference_is_true_within_the_limit_of_now(int hours, bool within)
        {
            // With a limit of 600, the current time is expected to fall within it and two hours
            // either side outside it; text that is not a date gives false rather than an
            // exception.
            Assert.Equal(within, jcdl.CompareDatetimeDifference(DateTime.UtcNow.AddHours(hours).ToString(), 600));
            Assert.False(jcdl.CompareDatetimeDifference("no date", 600));
        }

        [Theory]
        [InlineData(@"USBSTOR\DISK&VEN_KINGSTON&PROD_DT\0019E06B9C85F9A0F7F10C8B&0", "0019E06B9C85F9A0F7F10C8B")]
        [InlineData(@"USBSTOR\DISK\0019E06B", "ERROR!!!")]
        public void GetIDstring_keeps_the_serial_of_a_device_ID(string deviceID, string serial)
        {
            // The expected serial is the text between the last backslash and the trailing &0; an
            // ID without that & part is expected to give ERROR!!!.
            Assert.Equal(serial, jcdl.GetIDstring(deviceID));
        }

        [Theory]
        [InlineData("2026-12-14 10:00:00   12.650 V", 12.65)]
        [InlineData("2026-12-14 10:00:00   xx.xxx V", 99.99)]
        public void GetBatteryVoltage_reads_columns_20_to_27_of_the_log(string line, double volts)
        {
            File.WriteAllText(Path.Combine(folder, "battery.txt"), line + "\n");

            // An unreadable voltage field is expected to yield 99.99 rather than an exception.
            Assert.Equal(volts, jcdl.GetBatteryVoltage(folder, "battery.txt"));
        }

        [Fact]
        public void ResaveBugFile_copies_a_loadable_bug_file_and_refuses_a_missing_one()
        {
            string bugs = Path.Combine(folder, "bug_list.xml");
            File.WriteAllText(bugs, "<Bugs_from_Diagnostic_downloader><Count>2</Count><Last_change /><Bug_list /></Bugs_from_Diagnostic_downloader>");

            // A file that loads as XML is copied with its content kept, while a missing source
            // gives false.
            Assert.True(BugList.ResaveBugFile(bugs, Path.Combine(folder, "copy.xml")));
            Assert.Contains("<Count>2</Count>", File.ReadAllText(Path.Combine(folder, "copy.xml")));
            Assert.False(BugList.ResaveBugFile(Path.Combine(folder, "missing.xml"), Path.Combine(folder, "copy2.xml")));
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }
    }
}
