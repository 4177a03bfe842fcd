using System.Xml;

namespace Diagnostic_downloader
{
    /// <summary>
    /// Loading of the program's XML files.
    /// </summary>
    public static class FilesManager
    {
        /// <summary>
        /// Loads the file into the document passed in. Returns false instead of throwing, so the
        /// callers show their own messages. Whitespace is not preserved: the configuration hash
        /// and the ChildNodes walks over the configuration depend on that.
        /// </summary>
        public static bool LoadXMLFile(string path, XmlDocument doc)
        {
            try
            {
                // Null resolver stops Load from fetching external DTDs or entities.
                doc.XmlResolver = null;
                doc.Load(path);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
