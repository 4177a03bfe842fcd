/*
 * Keeps a bug log in an XML file whose root Bugs_from_Diagnostic_downloader holds a Count, a
 * Last_change date and a Bug_list of numbered entries. Every method loads the file through
 * LoadBugFile, which turns any load failure into false, so a missing or malformed file shows up as
 * a return value rather than an exception. AddBugToFile builds a text record from a stack frame,
 * optional error codes and optional exception text, raises Count and appends the record.
 * ResaveBugFile copies the log to another path, and BugFileGetInfo summarises Count and
 * Last_change. Each call reloads the file from disk, so no state is kept between calls.
 */
using System;
using System.Xml;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace Diagnostic_downloader
  {
    public static class BugList
      {
        /// <summary>
        /// Setting XmlResolver to null before Load stops the document from resolving external DTDs
        /// or entities; any exception from the load, such as a missing file or malformed XML, comes
        /// back as false.
        /// </summary>
        public static bool LoadBugFile(XmlDocument xmlFile, string xmlFilePath)
          {
            bool res = false;
            try
              {
                xmlFile.XmlResolver = null;
                xmlFile.Load(xmlFilePath);
                res = true;
              }
              catch (Exception) { res = false; }
            return res;
          }

        /// <summary>
        /// Returns 0 on success and also when the file fails to load, in which case nothing is
        /// written; returns 1 when an expected node is missing, Count is not a number, or the save
        /// fails.
        /// </summary>
        public static int AddBugToFile(string xmlBugFilePath, StackTrace report_st, bool with_Win_errors, bool with_exception, string exception_to_report)
          {
            string str_to_save = "";
            int res = 0;
            uint WinAPI_err = 0;
            int Win32_err = 0;

            int count = 0;

            string bug_node_name;

            // Read both codes before anything else, the loading of the file included, could
            // overwrite the thread's last error.
            if (with_Win_errors)
              {
                WinAPI_err = WinApi.GetLastError();
                Win32_err = Marshal.GetLastWin32Error();
              }

            XmlDocument xmlBugFile = new XmlDocument();
            if (LoadBugFile(xmlBugFile, xmlBugFilePath))
              {
                // Frame 0 is the innermost frame of the passed trace; its file name and line are
                // only filled when the trace was made with file information and symbols are
                // present, otherwise the file comes out empty and the line as 0.
                var sf = report_st.GetFrame(0);                
                str_to_save = "\r\n";
                str_to_save += "Date: " + Misc.GetDateString(4) + " Time: " + DateTime.Now.ToString("HH:mm:ss") + "\r\n";
                str_to_save += "File: " + Path.GetFileName(sf.GetFileName()) + "\r\n";
                str_to_save += "Method: " + sf.GetMethod().Name + "\r\n";
                str_to_save += "Line: " + sf.GetFileLineNumber() + "\r\n";

                if (with_Win_errors)
                  {
                    str_to_save += "WinAPI: " + WinAPI_err.ToString() + "\r\n" + "Win32: " + Win32_err.ToString() + "\r\n";
                  }

                if (with_exception)
                  {
                    str_to_save += "Exception: " + exception_to_report + "\r\n";
                  }

                try
                  {
                    // The new entry is numbered from the stored count: a Count of 4 becomes 5 and
                    // the element is named Bug_5. Save comes last, so any failure before it leaves
                    // the file on disk unchanged.
                    count = Convert.ToInt32(xmlBugFile.SelectSingleNode("/Bugs_from_Diagnostic_downloader/Count").InnerText);
                    count++;
                    xmlBugFile.SelectSingleNode("/Bugs_from_Diagnostic_downloader/Last_change").InnerText = Misc.GetDateString(4);
                    xmlBugFile.SelectSingleNode("/Bugs_from_Diagnostic_downloader/Count").InnerText = Convert.ToString(count);
                    var bug_list_node = xmlBugFile.SelectSingleNode("/Bugs_from_Diagnostic_downloader/Bug_list");
                    bug_node_name = "Bug_" + Convert.ToString(count);
                    var bug_node = xmlBugFile.CreateNode(XmlNodeType.Element, bug_node_name, null);
                    bug_node.InnerText = str_to_save;
                    bug_list_node.AppendChild(bug_node);
                    xmlBugFile.Save(xmlBugFilePath);
                  }
                  catch(Exception) { res = 1; }
              }

            return res;
          }

        /// <summary>
        /// Copies the log by parsing it and saving the parsed document rather than the raw bytes;
        /// false if either the load or the save fails.
        /// </summary>
        public static bool ResaveBugFile(string xmlBugFilePath, string saveToPath)
          {
            bool res = false;
            XmlDocument xmlBugFile = new XmlDocument();
            try
              {
                if (LoadBugFile(xmlBugFile, xmlBugFilePath))
                  {
                    xmlBugFile.Save(saveToPath);
                    res = true;
                  }
              }
              catch (Exception) { res = false; }
            return res;
          }

        public static string BugFileGetInfo(string xmlBugFilePath)
          {
            string res = "";
            XmlNode node;
            XmlDocument xmlBugFile = new XmlDocument();

            // Gives an empty string when the file cannot be loaded and "ERROR" when Count or
            // Last_change is missing, since reading InnerText from a null node throws.
            if (LoadBugFile(xmlBugFile, xmlBugFilePath))
              {
                res = "Loaded bug file: " + xmlBugFilePath + "\r\n";
                try
                  {
                    node = xmlBugFile.SelectSingleNode("/Bugs_from_Diagnostic_downloader/Count");
                    res += "  Bugs count: " + node.InnerText + "\r\n";
                    node = xmlBugFile.SelectSingleNode("/Bugs_from_Diagnostic_downloader/Last_change");
                    res += "  Last added bug: " + node.InnerText + "\r\n";
                }
                catch (Exception) { res = "ERROR"; }
              }

            return res;
          }
      }
  }
