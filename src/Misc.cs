using System;
using System.Globalization;
using System.IO;

namespace Diagnostic_downloader
{
    /// <summary>
    /// Small helpers shared by the forms.
    /// </summary>
    public static class Misc
    {
        /// <summary>
        /// Format 4 gives the date alone, e.g. "14.12.2026"; any other format adds the time.
        /// </summary>
        public static string GetDateString(int format)
        {
            return DateTime.Now.ToString(format == 4 ? "dd.MM.yyyy" : "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// True when both strings are equal; null-safe like string.Compare.
        /// </summary>
        public static bool CompareString(string first, string second, bool ignoreCase)
        {
            return string.Compare(first, second, ignoreCase) == 0;
        }

        /// <summary>
        /// Deletes the file; an IO error gives false instead of an exception, because the callers
        /// run in a timer tick.
        /// </summary>
        public static bool DeleteFile(string path)
        {
            try
            {
                File.Delete(path);
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
}
