// Stand-in for Windows' WMI (System.Management), which Mono does not implement.
// Only the members C_Diagnostic_downloader calls. It answers Win32_DiskDrive with one row per
// disk image (*.img, ordinal name order) in the folder named by DIAG_DISK_IMAGES: the first
// image is the computer's own disk, the others are USB disks. The kernel32 stand-in opens
// \\.\PHYSICALDRIVEn as the n-th image of the same folder.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            get { return properties.ContainsKey(propertyName) ? properties[propertyName] : null; }
            internal set { properties[propertyName] = value; }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> rows;

        internal ManagementObjectCollection(List<ManagementObject> rows)
        {
            this.rows = rows;
        }

        public int Count
        {
            get { return rows.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return rows.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string queryString;

        public ManagementObjectSearcher(string queryString)
        {
            this.queryString = queryString;
        }

        /// <summary>
        /// Only "SELECT * FROM Win32_DiskDrive" has rows; any other class gives an empty result.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            List<ManagementObject> rows = new List<ManagementObject>();
            string folder = Environment.GetEnvironmentVariable("DIAG_DISK_IMAGES");
            if (queryString.TrimEnd().EndsWith("Win32_DiskDrive", StringComparison.OrdinalIgnoreCase) && Directory.Exists(folder))
            {
                string[] images = Directory.GetFiles(folder, "*.img");
                Array.Sort(images, StringComparer.Ordinal);
                for (int i = 0; i < images.Length; i++)
                {
                    ulong size = (ulong)new FileInfo(images[i]).Length;
                    ManagementObject row = new ManagementObject();
                    row["DeviceID"] = "\\\\.\\PHYSICALDRIVE" + i;
                    row["Index"] = (uint)i;
                    row["Model"] = Path.GetFileNameWithoutExtension(images[i]);
                    row["InterfaceType"] = i == 0 ? "IDE" : "USB";
                    row["MediaType"] = i == 0 ? "Fixed hard disk media" : "Removable Media";
                    row["Size"] = size;
                    row["BytesPerSector"] = 512u;
                    row["TotalSectors"] = size / 512;
                    row["Signature"] = ReadSignature(images[i]);
                    rows.Add(row);
                }
            }
            return new ManagementObjectCollection(rows);
        }

        /// <summary>
        /// The disk signature is the 32-bit value at offset 440 of the first sector (0 when the
        /// image is shorter).
        /// </summary>
        private static uint ReadSignature(string image)
        {
            using (FileStream stream = File.OpenRead(image))
            {
                byte[] bytes = new byte[4];
                stream.Seek(440, SeekOrigin.Begin);
                return stream.Read(bytes, 0, 4) == 4 ? BitConverter.ToUInt32(bytes, 0) : 0;
            }
        }

        public void Dispose()
        {
        }
    }
}
