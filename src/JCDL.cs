/*
 * Builds, signs and checks the XML metadata files kept in /usr/diagConc on a unit reached through
 * the SSH wrapper, and reads battery status files copied from that unit. The signed access log is
 * changed in one fixed order: download archiveAccess.xml and its .sig into Settings.dataPath,
 * verify the signature, append an entry, sign again and upload both files. A signature here is the
 * lowercase hex SHA-1 of the file, RSA-encrypted with the key in RK.xml. Settings.dataPath is the
 * shared local working folder for every downloaded and generated file. Failures are logged to
 * bug_list.xml, and most methods return bool or int codes rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Diagnostic_downloader
{
    /// <summary>
    /// Main class for JCDL implementation
    /// </summary>
    public class JCDL
    {
        #region private fields

        /// <summary>
        /// Path to open and extract JCDL archive
        /// </summary>
        public string PathForJCDLArchive
        {
            get { return pathForJCDLArchive; }
            set { pathForJCDLArchive = value; }
        }
        private string pathForJCDLArchive = "";

        /// <summary>
        /// SSH interface class (C# side)
        /// </summary>
        SSH c_SSH;

        /// <summary>
        /// Action in JCDL. None is for readed.
        /// </summary>
        public JCDLAction currJCDLAction = JCDLAction.NoneAction;

        /// <summary>
        /// Downloading State in JCDL
        /// </summary>
        public JCDLDownloading currDownloadingState = JCDLDownloading.NoneAction;
        #endregion

        /// <summary>
        /// Constructor, needs C# intarface class
        /// </summary>
        public JCDL(SSH C_SSH)
        {
            // The stored instance supplies jcdlSftpClient to every SFTP call in
            // CreateAccessInformation and CheckNecessaryFiles, while those calls go through
            // whatever SSH object is passed in as ssh.
            c_SSH = C_SSH;
        }

        #region construction and checks

        /// <summary>
        /// Create archiveInfo.xml file and fill with all needed informations
        /// </summary>
        public bool CreateArchiveInfo(string devId, string devName, string devSwVer, string devCfg, string devCfgVer,
            string decoderInArchive, string devUnitId, string dgaArchivePrefix, int appSpCount, string[] appSpHidden, string[] appSpKey, string[] appSpValue,
            string diagUnitName, string diagUnitPosition, string diagUnitVersion, string diagUnitID)
        {
            // Writes Settings.dataPath\archiveInfo.xml and replaces any existing file. Any
            // exception becomes a false return after logging, so callers learn only success or
            // failure.
            try
            {
                // Create new file, overwrite it if exist
                XmlTextWriter xmlWriter = new XmlTextWriter(Settings.dataPath + @"\archiveInfo.xml", Encoding.UTF8);
                //Set for format xml
                xmlWriter.Formatting = Formatting.Indented;

                //All tags are here. With name of configuration file
                xmlWriter.WriteStartDocument(true);
                // The root archiveInfo carries version 1.0 and holds two groups: devInfo for the
                // device and its app-specific entries, then dilInfo for the diagnostic unit.
                xmlWriter.WriteStartElement("archiveInfo");
                xmlWriter.WriteAttributeString("version", "1.0");

                xmlWriter.WriteStartElement("devInfo");
                xmlWriter.WriteStartElement("devId");
                xmlWriter.WriteString(devId);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("devName");
                xmlWriter.WriteString(devName);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("devSwVersion");
                xmlWriter.WriteString(devSwVer);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("devCfg");
                xmlWriter.WriteString(devCfg);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("devCfgVersion");
                xmlWriter.WriteString(devCfgVer);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("decoderInArchive");
                xmlWriter.WriteString(decoderInArchive);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("devUnitId");
                xmlWriter.WriteString(devUnitId);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("DgaArchivePrefix");
                xmlWriter.WriteString(dgaArchivePrefix);
                xmlWriter.WriteEndElement();

                // The loop count comes from appSpCount, not from the array lengths. Each of
                // appSpHidden, appSpKey and appSpValue needs at least appSpCount items, or the
                // IndexOutOfRangeException lands in the catch and the method returns false. With
                // appSpCount 2, two appSpecificInfo elements follow DgaArchivePrefix. With 0, none
                // are written.
                for (int i = 0; i < appSpCount; i++)
                {
                    xmlWriter.WriteStartElement("appSpecificInfo");
                    xmlWriter.WriteStartElement("hidden");
                    xmlWriter.WriteString(appSpHidden[i]);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("key");
                    xmlWriter.WriteString(appSpKey[i]);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("value");
                    xmlWriter.WriteString(appSpValue[i]);
                    xmlWriter.WriteEndElement();
                    // Closes appSpecificInfo. The three WriteEndElement calls above close hidden,
                    // key and value.
                    xmlWriter.WriteEndElement();
                }

                // Closes devInfo, so every appSpecificInfo entry is a child of devInfo rather than
                // of the root.
                xmlWriter.WriteEndElement();

                //DIL ARCHIVE INFO
                xmlWriter.WriteStartElement("dilInfo");
                xmlWriter.WriteStartElement("diagUnitName");
                xmlWriter.WriteString(diagUnitName);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("diagUnitPosition");
                xmlWriter.WriteString(diagUnitPosition);
                xmlWriter.WriteEndElement();
                
                xmlWriter.WriteStartElement("diagUnitVersion");
                xmlWriter.WriteString(diagUnitVersion);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("diagUnitID");
                xmlWriter.WriteString(diagUnitID);
                xmlWriter.WriteEndElement();
                // Closes dilInfo. The next WriteEndElement closes the archiveInfo root opened at
                // the top.
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndDocument();

                // Close xml file
                xmlWriter.Close();

                return true;
            }
            catch (Exception Ex)
            {
                // StackFrame(true) captures this method's frame with file and line information. It
                // is passed to BugList.AddBugToFile together with the full exception text, and the
                // same pattern repeats in every catch below.
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", stackTrace, true, true, Ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Create default archive file i one cannot be downloaded
        /// </summary>
        public bool CreateDefaultArchive(XmlDocument xmlBugFile)
        {
            // Produces the same element layout as CreateArchiveInfo, but every value is a literal
            // and there is exactly one appSpecificInfo entry. The file goes to
            // Settings.applicationPath rather than Settings.dataPath.
            try
            {
                XmlTextWriter xmlWriter = new XmlTextWriter((Settings.applicationPath + @"\archiveInfo.xml"), Encoding.UTF8);

                //Write in formatiiiiing after each element
                xmlWriter.Formatting = Formatting.Indented;

                //All tags are here. With name of configuration file
                xmlWriter.WriteStartDocument(true);
                xmlWriter.WriteStartElement("archiveInfo");
                xmlWriter.WriteAttributeString("version", "1.0");

                // Here comes Device specific data tags
                xmlWriter.WriteStartElement("devInfo");
                xmlWriter.WriteStartElement("devId");
                // Each value below is a fixed string, so the output does not depend on any
                // connected unit.
                xmlWriter.WriteString("KBS06");
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("devName");
                xmlWriter.WriteString("KBS06");
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("devSwVersion");
                xmlWriter.WriteString("1.0.0");
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("devCfg");
                xmlWriter.WriteString("Spa1");
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("devCfgVersion");
                xmlWriter.WriteString("1.0.0");
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("decoderInArchive");
                xmlWriter.WriteString("false");
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("devUnitId");
                xmlWriter.WriteString("806125300-001-V150001");
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("DgaArchivePrefix");
                xmlWriter.WriteString("KBS06_150-222");
                xmlWriter.WriteEndElement();

                // This single appSpecificInfo entry matches what CreateArchiveInfo writes when
                // appSpCount is 1.
                xmlWriter.WriteStartElement("appSpecificInfo");
                xmlWriter.WriteStartElement("hidden");
                xmlWriter.WriteString("false");
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("key");
                xmlWriter.WriteString("UIC");
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("value");
                xmlWriter.WriteString("150-222");
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();

                // Closes devInfo before dilInfo opens, which keeps the same nesting as
                // CreateArchiveInfo.
                xmlWriter.WriteEndElement();

                // Here comes Diagnose unit specific data tags
                xmlWriter.WriteStartElement("dilInfo");
                xmlWriter.WriteStartElement("diagUnitName");
                xmlWriter.WriteString("JCDL311");
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("diagUnitPosition");
                xmlWriter.WriteString("DIL-AB");
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("diagUnitVersion");
                xmlWriter.WriteString("x.y.z");
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("diagUnitID");
                xmlWriter.WriteString("s.n. 123456");
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndDocument();

                // Close xml file
                xmlWriter.Close();

                return true;
            }
            catch (Exception Ex)
            {
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", stackTrace, true, true, Ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Check if DiagConc process is runnig on JCDL
        /// </summary>
        public bool CheckProcess(string process, SSH ssh)
        {
            // Runs ps -o comm on the unit, piped through grep, and decides only by whether the
            // returned text contains process. exitStatus is ignored, so a grep with no match gives
            // text without the name and a false result, not an error.
            int exitStatus = 0;
            string data = "";
            // Each single quote in process is replaced by '\'' so that the name stays one
            // single-quoted shell word. For ab'c the command ends with grep 'ab'\''c'.
            ssh.SSHToDoCommand("ps -o comm | grep '" + process.Replace("'", "'\\''") + "'", ref data, ref exitStatus);
            // Contains is a substring test, so a running process whose name merely includes the
            // given text also yields true.
            return data.Contains(process);
        }
        #endregion

        #region flash authorization and access

        /// <summary>
        /// Create USB flash authorization file in given flash disk path
        /// </summary>
        public bool CreateUSBFlashAuthorization(string path, string deviceID, string user, string ID, double validDate)
        {
            // Writes path\ID.xml with an accessToken root holding authDevice, authUser, devId and
            // validTo. ID is used both as the file name and as the devId content. Any failure
            // returns false after logging.
            try
            {
                XmlTextWriter xmlWriter = null;
                // The file name is built by plain concatenation, so path should not end with a
                // backslash, or the name gets a doubled separator.
                xmlWriter = new XmlTextWriter(path + @"\" + ID + ".xml", Encoding.UTF8);

                //Write in formatiiiiing after each element
                xmlWriter.Formatting = Formatting.Indented;

                //All tags are here. With name of configuration file
                xmlWriter.WriteStartDocument(true);
                xmlWriter.WriteStartElement("accessToken");
                xmlWriter.WriteAttributeString("version", "1.0");

                xmlWriter.WriteStartElement("authDevice");
                xmlWriter.WriteString(deviceID);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("authUser");
                xmlWriter.WriteString(user);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("devId");
                xmlWriter.WriteString(ID);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("validTo");
                // WriteValue formats the double in XML Schema form, independent of the current
                // culture. This differs from AddNodeToAccessFile, which uses Convert.ToString.
                xmlWriter.WriteValue(validDate);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndDocument();

                // Close xml file
                xmlWriter.Close();

                return true;
            }
            catch (Exception Ex)
            {
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", stackTrace, true, true, Ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Create archiveAccess.xml file
        /// </summary>
        public bool CreateAccess(string path)
        {
            // Produces an access log with no entries: only an accessLog root with version 1.0.
            // AddNodeToAccessFile later appends accessInfo children under this root, and
            // HashXMLFile must sign it before CheckHashFile can accept it.
            try
            {
                if(File.Exists(path))
                {
                    File.Delete(path);
                }

                XmlTextWriter xmlWriter = new XmlTextWriter(path, Encoding.UTF8);

                //Write in formatiiiiing after each element
                xmlWriter.Formatting = Formatting.Indented;

                //All tags are here. With name of configuration file
                xmlWriter.WriteStartDocument(true);
                // An empty root element is written self-closing, and AppendChild in
                // AddNodeToAccessFile still works on it after loading.
                xmlWriter.WriteStartElement("accessLog");
                xmlWriter.WriteAttributeString("version", "1.0");
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndDocument();

                // Close xml file
                xmlWriter.Close();

                return true;
            }
            catch (Exception Ex)
            {
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", stackTrace, true, true, Ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Sign selected xml file with RSA encryption. And SHA1 hash
        /// </summary>
        public bool HashXMLFile(string archivePath, string keyPath, string sigPath)
        {
            // Creates the signature that CheckHashFile verifies. It computes the SHA-1 of the file
            // bytes, turns it into a 40-character lowercase hex string, RSA-encrypts the ASCII
            // bytes of that string with the key from keyPath and writes the raw ciphertext to
            // sigPath.
            bool retValue = false;
            string hashString = "";

            // The old signature is deleted before anything else. If a later step throws before the
            // new file is written, no signature remains at sigPath.
            if (File.Exists(sigPath))
            {
                File.Delete(sigPath);
            }

            try
            {
                // Create stream reader and file stream for opening bin file and get data in it 
                FileStream fs = new FileStream(archivePath, FileMode.Open);
                System.Security.Cryptography.SHA1 sha1 = System.Security.Cryptography.SHA1.Create();
                sha1.ComputeHash(fs);
                fs.Close();

                // Each hash byte becomes two lowercase hex digits. For example, 0x0A gives 0a and
                // 0xFF gives ff, so the 20-byte digest gives 40 characters.
                for (int i = 0; i < sha1.Hash.Length; i++)
                {
                    hashString += sha1.Hash[i].ToString("x2");
                }

                byte[] encryptedBytes;
                // Encrypt with false uses PKCS#1 v1.5 padding, not OAEP. The ciphertext length
                // equals the key modulus size, for example 128 bytes for a 1024-bit key, and it
                // must fit the 1024-byte read in CheckHashFile.
                using (RSACryptoServiceProvider cryptoServiceProvider = new RSACryptoServiceProvider())
                {
                    // Both this method and CheckHashFile are called with RK.xml. Decrypt there
                    // needs the private key, so that file must contain the private part as well as
                    // the public one.
                    cryptoServiceProvider.FromXmlString(File.ReadAllText(keyPath));

                    // Now encrypr RSA
                    encryptedBytes = cryptoServiceProvider.Encrypt(ASCIIEncoding.ASCII.GetBytes(hashString), false);
                }
                // FileMode.Create truncates any existing file, so the .sig holds exactly the
                // ciphertext bytes.
                FileStream stream = new FileStream(sigPath, FileMode.Create);
                stream.Write(encryptedBytes, 0, encryptedBytes.Length);
                stream.Close();

                retValue = true;
            }
            catch (Exception Ex)
            {
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", stackTrace, true, true, Ex.ToString());
                retValue = false;
            }

            return retValue;
        }

        /// <summary>
        /// Add xml node to access file date - username - action
        /// </summary>
        public bool AddNodeToAccessFile(double timeStamp, string userName, string action)
        {
            // Loads Settings.dataPath\archiveAccess.xml, appends one accessInfo element with
            // accessTime, userID and action children under /accessLog, and saves to the same path.
            // The signature is not touched here, so callers run HashXMLFile afterwards to keep the
            // pair valid.
            bool retValue = false;

            // Load downloaded archiveAccess.xml to edit
            XmlDocument accessXml = new XmlDocument();

            // Loading happens outside the try. If accessXml ends up without an accessLog root,
            // SelectSingleNode returns null, root.AppendChild throws and the catch returns false.
            FilesManager.LoadXMLFile(Settings.dataPath + "\\archiveAccess.xml", accessXml);

            XmlNode newRoot;
            XmlNode newNode;

            try
            {
                XmlNode root = accessXml.SelectSingleNode("/accessLog");
                newRoot = accessXml.CreateNode(XmlNodeType.Element, "accessInfo", null);
                root.AppendChild(newRoot);

                newNode = accessXml.CreateNode(XmlNodeType.Element, "accessTime", null);
                // Convert.ToString follows the current culture. Timestamps from GetUnixTimeStamp
                // are whole seconds because they come from a seconds-precision string, so no
                // decimal separator appears in practice.
                newNode.InnerText = Convert.ToString(timeStamp);
                newRoot.AppendChild(newNode);

                newNode = accessXml.CreateNode(XmlNodeType.Element, "userID", null);
                newNode.InnerText = userName;
                newRoot.AppendChild(newNode);

                newNode = accessXml.CreateNode(XmlNodeType.Element, "action", null);
                newNode.InnerText = action;
                newRoot.AppendChild(newNode);

                // The file is overwritten in place. Until HashXMLFile runs again, the local .sig
                // no longer matches this file.
                accessXml.Save(Settings.dataPath + "\\archiveAccess.xml");
                retValue = true;
            }
            catch (Exception Ex)
            {
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", stackTrace, true, true, Ex.ToString());
                retValue = false;
            }
            
            return retValue;
        }

        /// <summary>
        /// Check hash with SHA-1 and RSA encription for sig file
        /// </summary>
        public bool CheckHashFile(string archivePath, string keyPath, string hashPath)
        {
            // Verifies a signature made by HashXMLFile. It recomputes the lowercase hex SHA-1 of
            // archivePath, RSA-decrypts the bytes of hashPath with the key at keyPath, and returns
            // true only when the decrypted text equals the new hex string.
            bool retValue = false;
            string hashString = "";
            string hashString2 = "";
            // The signature is read with a single Read of at most 1024 bytes, which covers RSA
            // keys up to 8192 bits. Only the bytesReader bytes actually read are passed to
            // Decrypt.
            byte[] buffer = new byte[1024];
            int bytesReader = 0;

            // Create stream reader and file stream for opening bin file and get data in it 
            FileStream fs = new FileStream(archivePath, FileMode.Open);
            SHA1 sha1 = System.Security.Cryptography.SHA1.Create();

            try
            {
                sha1.ComputeHash(fs);
                fs.Close();
                for (int i = 0; i < sha1.Hash.Length; i++)
                {
                    hashString += sha1.Hash[i].ToString("x2");
                }

                // hashPath must exist. Opening or reading failures are caught below, logged and
                // returned as false.
                using (FileStream stream = new FileStream(hashPath, FileMode.Open, FileAccess.Read))
                {
                    bytesReader = stream.Read(buffer, 0, 1024);
                }

                byte[] hashBytes = new byte[bytesReader];
                Array.Copy(buffer, 0, hashBytes, 0, bytesReader);

                // A signature made with a different key, or a truncated one, makes Decrypt throw a
                // CryptographicException. The catch turns that into false.
                using (RSACryptoServiceProvider cryptoServiceProvider = new RSACryptoServiceProvider())
                {
                    using (StreamReader r = new StreamReader(keyPath))
                    {
                        cryptoServiceProvider.FromXmlString(r.ReadToEnd());
                    }

                    // Now decrypr RSA
                    byte[] dencryptedBytes = cryptoServiceProvider.Decrypt(hashBytes, false);
                    for (int i = 0; i < dencryptedBytes.Length; i++)
                    {
                        // Each decrypted byte is cast straight to char, which restores the ASCII
                        // hex text that HashXMLFile encrypted.
                        hashString2 += ((char)dencryptedBytes[i]).ToString();
                    }
                }

                // string.Equals is ordinal and case-sensitive, so both sides depend on the
                // lowercase x2 hex form.
                if (hashString.Equals(hashString2))
                {
                    retValue = true;
                }
                else
                {
                    retValue = false;
                }
            }
            catch (Exception Ex)
            {
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", stackTrace, true, true, Ex.ToString());
                retValue = false;
            }

            return retValue;
        }

        /// <summary>
        /// Convert string ID MMC from hdd to string
        /// </summary>
        public string GetIDstring(string wmiDeviceID)
        {
            // Keeps the text between the last backslash and the first ampersand after it. For
            // X\Y\ABC123&0, LastIndexOf leaves ABC123&0, IndexOf finds & at 6, and the result is
            // ABC123.
            int place = 0;

            try
            {
                // With no backslash, LastIndexOf gives -1 and Remove(0, 0) keeps the whole string.
                place = wmiDeviceID.LastIndexOf(@"\");
                wmiDeviceID = wmiDeviceID.Remove(0, place + 1);
                // With no ampersand, IndexOf gives -1 and Remove throws
                // ArgumentOutOfRangeException. A null input throws earlier. Both end in the catch,
                // which returns the literal ERROR!!! text instead of an ID.
                place = wmiDeviceID.IndexOf("&");
                wmiDeviceID = wmiDeviceID.Remove(place, wmiDeviceID.Length - place);
            }
            catch (Exception Ex)
            {
                wmiDeviceID = "ERROR!!!";
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", stackTrace, true, true, Ex.ToString());
            }

            return wmiDeviceID;
        }
        /// <summary>
        /// Wrapper function for all create/hash/upload xml function
        /// </summary>
        public bool CreateAccessInformation(string actiontext, SSH ssh)
        {
            // Appends one signed entry to the unit's /usr/diagConc/archiveAccess.xml. When both
            // the log and its .sig exist remotely, it downloads, verifies, extends, re-signs and
            // uploads them. Otherwise it builds an empty log locally, signs and checks it, then
            // extends, re-signs and uploads it. step records where the chain stopped: 1 to 6
            // belong to the first branch, 7 to 11 to the second, and 12 to a failed CreateAccess.
            // The user text is userName-userSurname_userCompany from User.
            double timestamp = 0.0;
            bool retValue = false;
            uint step = 0;

            // Both remote files must exist for the download branch. If only one of them exists,
            // the else-if branch starts a new log, and the earlier remote entries are not carried
            // into it.
            if (ssh.SFTPExist("/usr/diagConc/archiveAccess.xml", c_SSH.jcdlSftpClient) && ssh.SFTPExist("/usr/diagConc/archiveAccess.xml.sig", c_SSH.jcdlSftpClient))
            {
                // Download access and sig files
                if (ssh.SFTPDownloadFile("/usr/diagConc", Settings.dataPath, "archiveAccess.xml", true, c_SSH.jcdlSftpClient))
                {
                    // Both downloads finish before verification, because CheckHashFile reads the
                    // local xml and sig copies in Settings.dataPath.
                    if (ssh.SFTPDownloadFile("/usr/diagConc", Settings.dataPath, "archiveAccess.xml.sig", true, c_SSH.jcdlSftpClient))
                    {
                        // Check hash to verify original file from JSDL
                        if (CheckHashFile(Settings.dataPath + @"\archiveAccess.xml", Settings.applicationPath + @"\RK.xml", Settings.dataPath + @"\archiveAccess.xml.sig"))
                        {
                            // Hash is OK. Add node to access file
                            timestamp = GetUnixTimeStamp(DateTime.UtcNow.ToString());

                            // Hash edited files
                            if (AddNodeToAccessFile(timestamp, User.userName + "-" + User.userSurname + "_" + User.userCompany, actiontext) && HashXMLFile(Settings.dataPath + @"\archiveAccess.xml", Settings.applicationPath + @"\RK.xml", Settings.dataPath + @"\archiveAccess.xml.sig"))
                            {
                                // Add and sign Done &Upload
                                if (ssh.SFTPUploadFile("/usr/diagConc", Settings.dataPath, "archiveAccess.xml", true, c_SSH.jcdlSftpClient))
                                {
                                    // The xml is uploaded before its .sig. If this second upload
                                    // fails (step 1), the remote log already holds the new entry
                                    // while the remote .sig still matches the earlier content.
                                    if (ssh.SFTPUploadFile("/usr/diagConc", Settings.dataPath, "archiveAccess.xml.sig", true, c_SSH.jcdlSftpClient))
                                    {
                                        retValue = true;
                                    }
                                    else
                                    {
                                        step = 1;
                                    }
                                }
                                else
                                {
                                    step = 2;
                                }
                            }
                            else
                            {
                                step = 3;
                            }
                        }
                        else
                        {
                            step = 4;
                        }
                    }
                    else
                    {
                        step = 5;
                    }
                }
                else
                {
                    step = 6;
                }
            }
            else if (CreateAccess(Settings.dataPath + @"\archiveAccess.xml"))
            {
                // Check if access information and crate it
                if (HashXMLFile(Settings.dataPath + @"\archiveAccess.xml", Settings.applicationPath + @"\RK.xml", Settings.dataPath + @"\archiveAccess.xml.sig"))
                {
                    // Verifying the signature that was just made confirms that RK.xml can both
                    // encrypt and decrypt before the log is extended. A failure here is step 10.
                    if (CheckHashFile(Settings.dataPath + @"\archiveAccess.xml", Settings.applicationPath + @"\RK.xml", Settings.dataPath + @"\archiveAccess.xml.sig"))
                    {
                        // Hash is OK. Add node to access file
                        timestamp = GetUnixTimeStamp(DateTime.UtcNow.ToString());

                        // Hash edited files
                        if (AddNodeToAccessFile(timestamp, User.userName + "-" + User.userSurname + "_" + User.userCompany, actiontext) && HashXMLFile(Settings.dataPath + @"\archiveAccess.xml", Settings.applicationPath + @"\RK.xml", Settings.dataPath + @"\archiveAccess.xml.sig"))
                        {
                            // Add and sign Done &Upload
                            if (ssh.SFTPUploadFile("/usr/diagConc", Settings.dataPath, "archiveAccess.xml", true, c_SSH.jcdlSftpClient))
                            {
                                if (ssh.SFTPUploadFile("/usr/diagConc", Settings.dataPath, "archiveAccess.xml.sig", true, c_SSH.jcdlSftpClient))
                                {
                                    retValue = true;
                                }
                                else
                                {
                                    step = 7;
                                }
                            }
                            else
                            {
                                step = 8;
                            }
                        }
                        else
                        {
                            step = 9;
                        }
                    }
                    else
                    {
                        step = 10;
                    }
                }
                else
                {
                    step = 11;
                }
            }
            else
            {
                step = 12;
            }

            // Only failures are logged, with the step number as the message, which pinpoints the
            // last step reached.
            if (!retValue)
            {
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", stackTrace, true, true, "Error number is " + step.ToString());
            }

            return retValue;
        }
        #endregion 

        #region check_for_usable_archive

        /// <summary>
        /// Check JCDL and all system files if needed for usb flash
        /// </summary>
        public bool CheckNecessaryFiles(SSH ssh, bool onlyUsersFiles, bool showMessage, bool repairAccess)
        {
            // Checks for a fixed list of files under /usr/diagConc and collects the missing names
            // under the Settings.text_Report_146 heading. With repairAccess, an access log whose
            // signature fails is renamed using the unit's date, a fresh signed empty log is
            // uploaded, and an HF entry is added through CreateAccessInformation. onlyUsersFiles
            // limits the check to the access and archiveInfo files. showMessage shows the success
            // text or the collected list.
            string output = "";
            bool retValue = true;
            string newName = "";
            string date = "";
            int exitStatus = 0;

            output = output + Settings.text_Report_146 + "\r\n";
            // The access checks form an if/else-if chain. A missing archiveAccess.xml hides a
            // missing .sig from the report, and repair runs only when both files exist.
            if (!ssh.SFTPExist("/usr/diagConc/archiveAccess.xml", c_SSH.jcdlSftpClient))
            {
                output += " - archiveAccess.xml\r\n";
                retValue = false;
            }
            else if (!ssh.SFTPExist("/usr/diagConc/archiveAccess.xml.sig", c_SSH.jcdlSftpClient))
            {
                output += " - archiveAccess.xml.sig\r\n";
                retValue = false;
            }
            else if (repairAccess)
            {
                //Load and check access information
                if (ssh.SFTPDownloadFile("/usr/diagConc", Settings.dataPath, "archiveAccess.xml", true, c_SSH.jcdlSftpClient) &&
                        ssh.SFTPDownloadFile("/usr/diagConc", Settings.dataPath, "archiveAccess.xml.sig", true, c_SSH.jcdlSftpClient))
                {
                    // A signature that verifies leaves retValue unchanged. Only a mismatch or a
                    // verification error starts the rename-and-recreate path.
                    if (!CheckHashFile(Settings.dataPath + @"\archiveAccess.xml", Settings.applicationPath + @"\RK.xml", Settings.dataPath + @"\archiveAccess.xml.sig"))
                    {
                        // Hash was not OK access was changed or bad
                        if (ssh.SSHToDoCommand(@"date +""%Y_%m_%d-%H_%M""", ref date, ref exitStatus))
                        {
                            // The date output ends with a newline, and removing every \n keeps it
                            // out of the file name.
                            date = date.Replace("\n", "");

                            // The backup becomes archiveAccess_YYYY_MM_DD-HH_MM.xml, and its
                            // signature gets the same name plus .sig. Both are renamed so the pair
                            // stays matched.
                            newName = "archiveAccess_" + date + ".xml";

                            // File was found, check if not damaged, and create new archive access
                            if (ssh.SFTPRenameFile("/usr/diagConc/archiveAccess.xml", "/usr/diagConc/" + newName, c_SSH.jcdlSftpClient) &&
                                    ssh.SFTPRenameFile("/usr/diagConc/archiveAccess.xml.sig", "/usr/diagConc/" + newName + ".sig", c_SSH.jcdlSftpClient))
                            {
                                // After the new empty log and its .sig are uploaded,
                                // CreateAccessInformation finds both remote files and takes its
                                // download branch, adding an HF entry to the fresh log. Repair
                                // failures set retValue to false but add no line to output.
                                if (CreateAccess(Settings.dataPath + @"\archiveAccess.xml"))
                                {
                                    //Hash created access file
                                    if (HashXMLFile(Settings.dataPath + @"\archiveAccess.xml", Settings.applicationPath + @"\RK.xml", Settings.dataPath + @"\archiveAccess.xml.sig"))
                                    {
                                        // Upload sign file
                                        if (ssh.SFTPUploadFile("/usr/diagConc", Settings.dataPath, "archiveAccess.xml", true, c_SSH.jcdlSftpClient) &&
                                                ssh.SFTPUploadFile("/usr/diagConc", Settings.dataPath, "archiveAccess.xml.sig", true, c_SSH.jcdlSftpClient))
                                        {
                                            // return to normal
                                            if (!CreateAccessInformation("HF", ssh))
                                            {
                                                retValue = false;
                                            }
                                        }
                                        else
                                        {
                                            retValue = false;
                                        }
                                    }
                                    else
                                    {
                                        retValue = false;
                                    }
                                }
                                else
                                {
                                    retValue = false;
                                }
                            }
                            else
                            {
                                retValue = false;
                            }
                        }
                        else
                        {
                            retValue = false;
                        }
                    }
                }
                else
                {
                    retValue = false;
                }
            }

            // The archiveInfo files are checked whatever the access result and whatever
            // onlyUsersFiles says.
            if (!ssh.SFTPExist("/usr/diagConc/archiveInfo.xml", c_SSH.jcdlSftpClient))
            {
                output += " - archiveInfo.xml\r\n";
                retValue = false;
            }

            if (!ssh.SFTPExist("/usr/diagConc/archiveInfo.xml.sig", c_SSH.jcdlSftpClient))
            {
                output += " - archiveInfo.xml.sig\r\n";
                retValue = false;
            }

            // Each missing file adds its own line and clears retValue. Checking continues after
            // the first miss, so the report lists every absent file.
            if (!onlyUsersFiles)
            {
                if (!ssh.SFTPExist("/usr/diagConc/archive.bin", c_SSH.jcdlSftpClient))
                {
                    output += " - archiveInfo.bin\r\n";
                    retValue = false;
                }

                if (!ssh.SFTPExist("/usr/diagConc/archivePrepare", c_SSH.jcdlSftpClient))
                {
                    output += " - archivePrepare\r\n";
                    retValue = false;
                }

                if (!ssh.SFTPExist("/usr/diagConc/archPrepare.log", c_SSH.jcdlSftpClient))
                {
                    output += " - archPrepare.log\r\n";
                    retValue = false;
                }

                if (!ssh.SFTPExist("/usr/diagConc/flashDownloader", c_SSH.jcdlSftpClient))
                {
                    output += " - flashDownloader\r\n";
                    retValue = false;
                }

                if (!ssh.SFTPExist("/usr/diagConc/DiagConc", c_SSH.jcdlSftpClient))
                {
                    output += " - DiagConc\r\n";
                    retValue = false;
                }

                if (!ssh.SFTPExist("/usr/diagConc/JCDLsettime.sh", c_SSH.jcdlSftpClient))
                {
                    output += " - JCDLsettime.sh\r\n";
                    retValue = false;
                }

                if (!ssh.SFTPExist("/usr/diagConc/LED_blink.sh", c_SSH.jcdlSftpClient))
                {
                    output += " - LED_blink.sh\r\n";
                    retValue = false;
                }

                if (!ssh.SFTPExist("/usr/diagConc/LED_blink.sh", c_SSH.jcdlSftpClient))
                {
                    output += " - LED_blink.sh\r\n";
                    retValue = false;
                }

                if (!ssh.SFTPExist("/usr/diagConc/klic1.priv.PEM", c_SSH.jcdlSftpClient))
                {
                    output += " - klic1.priv.PEM\r\n";
                    retValue = false;
                }

                if (!ssh.SFTPExist("/usr/diagConc/klic1.publ", c_SSH.jcdlSftpClient))
                {
                    output += " - klic1.publ\r\n";
                    retValue = false;
                }
            }

            // On failure the box shows output, which is only the heading if the sole problems were
            // repair steps.
            if (showMessage)
            {
                if (retValue)
                {
                    MessageBox.Show(Settings.text_Report_145, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(output, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return retValue;
        }
        #endregion 

        #region usb_flash_time_difference

        /// <summary>
        /// Convert time to Unix time stamp start from 1.1.1970 00:00:00
        /// </summary>
        public double GetUnixTimeStamp(string date)
        {
            // Parses date with Convert.ToDateTime under the current culture and returns seconds
            // since the epoch built below. The subtraction ignores DateTime.Kind, so the text must
            // already be UTC, as the DateTime.UtcNow.ToString() callers supply. One hour after the
            // epoch gives 3600. Unparseable text throws to the caller.
            int year = 1970;
            int month = 1;
            int day = 1;
            int hour = 0;
            int minute = 0;
            int second = 0;

            double timeStamp = 0.0;

            DateTime time = Convert.ToDateTime(date);
            DateTime epoch = new DateTime(year, month, day, hour, minute, second);
            // Times at or before the epoch return 0 rather than a negative count.
            if (time > epoch)
            {
                timeStamp = (time - epoch).TotalSeconds;
            }
            else
            {
                timeStamp = 0.0;
            }

            return timeStamp;
        }
        /// <summary>
        /// Compare JCDL time and USB Flash time. Return true if limit is in limit range
        /// </summary>
        public bool CompareDatetimeDifference(string jcdlDatetime, int limit)
        {
            // Parses jcdlDatetime under the current culture and compares it with DateTime.UtcNow,
            // so the unit's time must be given in UTC. The result is true when the absolute gap is
            // at most limit seconds. It is false when parsing fails or the gap is larger. With
            // limit 60, a gap of 90 seconds in either direction gives false, and exactly 60 gives
            // true.
            bool retValue = true;
            double differenceSeconds = 0;
            // These initial values never reach the comparison. On success both are replaced, and
            // on failure retValue is false, so the comparison is skipped.
            DateTime time1 = Convert.ToDateTime("01.01.2018 00:00:01");
            DateTime time2 = Convert.ToDateTime("01.01.1970 00:00:01");

            try
            {
                time1 = Convert.ToDateTime(jcdlDatetime);
                time2 = DateTime.UtcNow;
            }
            catch
            {
                retValue = false;
            }

            if (retValue)
            {
                // Subtracting the earlier time from the later one keeps the difference
                // non-negative, so it does not matter which clock is ahead.
                if (time1 > time2)
                {
                    differenceSeconds = (time1 - time2).TotalSeconds;
                }
                else
                {
                    differenceSeconds = (time2 - time1).TotalSeconds;
                }

                // The test is strictly greater than, so a gap equal to limit still passes.
                if (differenceSeconds > limit)
                {
                    retValue = false;
                }
            }

            return retValue;
        }
        #endregion 

        #region battery_voltage

        /// <summary>
        /// Download battery fils batstatus.bin and battery_log_file.txt
        /// </summary>
        public int DownloadBatteryInfo(SSH ssh)
        {
            // Returns 0 when both files are downloaded into Settings.dataPath, 1 when either is
            // missing on the unit, 2 when the batstatus.bin download fails and 3 when the log
            // download fails. Every branch assigns code, so the starting 5 is never returned.
            int code = 5;
            // Local copies are removed first, so an older batstatus.bin or log is not left for
            // GetBatteryState or GetBatteryVoltage after a failed download.
            if (File.Exists(Settings.dataPath + @"\batstatus.bin"))
            {
                File.Delete(Settings.dataPath + @"\batstatus.bin");
            }

            if (File.Exists(Settings.dataPath + @"\battery_log_file.txt"))
            {
                File.Delete(Settings.dataPath + @"\battery_log_file.txt");
            }

            // This method uses the argument's own jcdlSftpClient rather than the one held in
            // c_SSH.
            if (ssh.SFTPExist("/usr/diagConc/batstatus.bin", ssh.jcdlSftpClient) && ssh.SFTPExist("/usr/diagConc/battery_log_file.txt", ssh.jcdlSftpClient))
            {
                if (ssh.SFTPDownloadFile("/usr/diagConc", Settings.dataPath, "batstatus.bin", true, ssh.jcdlSftpClient))
                {
                    if (ssh.SFTPDownloadFile("/usr/diagConc", Settings.dataPath, "battery_log_file.txt", true, ssh.jcdlSftpClient))
                    {
                        code = 0;
                    }
                    else
                    {
                        code = 3;
                    }
                }
                else
                {
                    code = 2;
                }
            }
            else
            {
                code = 1;
            }

            return code;
        }

        /// <summary>
        /// Check battery state from file
        /// </summary>
        public int GetBatteryState(string path, string statusFile)
        {
            // Returns 1 when the first byte of the file is 1, 0 for any other first byte, and 2
            // when the file is missing, empty or cannot be read.
            int retvalue = 2;
            byte valueFromFile = 0;
            string completePath = Path.Combine(path, statusFile);
            bool checker = File.Exists(completePath);

            if(checker)
            {
                try
                {
                    using (BinaryReader stream = new BinaryReader(File.Open(completePath, FileMode.Open)))
                    {
                        // Only the first byte is read. On an empty file, ReadByte throws
                        // EndOfStreamException, the catch clears checker and the result is 2.
                        valueFromFile = stream.ReadByte();
                    }
                }
                catch
                {
                    checker = false;
                }
            }

            if(checker)
            {
                if (valueFromFile == 1)
                {
                    retvalue = 1;
                }
                else
                {
                    retvalue = 0;
                }
            }
            else
            {
                retvalue = 2;
            }

            return retvalue;
        }

        /// <summary>
        /// Get battery voltage value from file
        /// </summary>
        public double GetBatteryVoltage(string path, string infoFile)
        {
            // Reads the first line of the file and parses characters 20 to 27 as an en-US number.
            // For example, " 24.5700" at that position gives 24.57, and text that does not parse
            // returns 99.99. The file must exist and its first line must have at least 28
            // characters, or the exception reaches the caller.
            string rawText = "";
            double voltage = 0.0;
            double retValue = 0.0;
            bool checker = true;

            // Now read voltage
            using (StreamReader r = new StreamReader(Path.Combine(path, infoFile)))
            {
                rawText = r.ReadLine().Substring(20, 8);
                try
                {
                    // A fixed en-US culture makes the dot the decimal separator, whatever the PC's
                    // regional settings are.
                    System.Globalization.CultureInfo enUS = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
                    voltage = Convert.ToDouble(rawText, enUS);
                }
                catch
                {
                    checker = false;
                }
            }

            if (checker)
            {
                retValue = voltage;
            }
            else
            {
                retValue = 99.99;
            }

            return retValue;
        }

        /// <summary>
        /// Get battery state and battery voltage for text message
        /// </summary>
        public string GetBatteryTextInformation(string path)
        {
            // Builds the battery message from the first line of path\battery_log_file.txt.
            // Characters 20 to 27 are the voltage text and everything from index 112 on is the
            // percentage text, both inserted without parsing. The power line comes from
            // batstatus.bin in Settings.dataPath, not from path.
            string rawText = "";
            string volts = "";
            string percentage = "";
            string returnText = "";
            bool isPowerOk = false;

            // Now read precentages
            using (StreamReader r = new StreamReader(Path.Combine(path, "battery_log_file.txt")))
            {
                rawText = r.ReadLine();
                // The first line needs at least 112 characters. If it is shorter, the Substring
                // below throws to the caller. If it is exactly 112 characters, the percentage text
                // is empty.
                volts = rawText.Substring(20, 8);
                // The percentage text runs to the end of the line, so any trailing text after the
                // value is shown too.
                percentage = rawText.Substring(112, rawText.Length - 112);
            }

            // Only state 1 counts as power OK. Both 0 and the missing-file result 2 select
            // text_batteryInfo5.
            if (GetBatteryState(Settings.dataPath, "batstatus.bin") == 1)
            {
                isPowerOk = true;
            }
            else
            {
                isPowerOk = false;
            }

            // The message is text_batteryInfo1, the voltage and " V.", then on a new line
            // text_batteryInfo2, the percentage and ".", then on a new line text_batteryInfo3
            // followed by either the OK or the not-OK text.
            returnText = Settings.text_batteryInfo1 + volts + " V. \r\n" + Settings.text_batteryInfo2 + percentage + ".\r\n";
            if (isPowerOk)
            {
                returnText = returnText + Settings.text_batteryInfo3 + Settings.text_batteryInfo4;
            }
            else
            {
                returnText = returnText + Settings.text_batteryInfo3 + Settings.text_batteryInfo5;
            }

            return returnText;
        }
        #endregion
    }
}
