/*
 * Gives the program file transfer and shell commands on a remote server over SSH, using SSH.NET
 * with private-key login. SSHSaveSettings has to run first: it stores the connection fields,
 * builds connInfoSSH and creates the shared jcdlSftpClient. SFTPOpen then connects that client,
 * and each SFTP helper takes a client as a parameter and checks IsConnected before it acts. Shell
 * work goes through SSHToDoCommand, which opens its own SshClient from connInfoSSH on every call,
 * so it needs connInfoSSH but not the open SFTP session. The two archive-download methods take one
 * object argument, the shape a thread-start delegate uses, and report back through the volatile
 * flags; most failures are logged to bug_list.xml through BugList and returned as false or -1.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using Renci.SshNet;

namespace Diagnostic_downloader
{
    public class SSH
    {
        public int SSHPort; // SSH port
        public int SSHPortDefault; // SSH default port

        public String SSHIPAdress = ""; // SSH server IP
        public String SSHUserName = ""; // SSH user name
        public String SSHKeyPath = ""; // SSH key path

        public String SSHPassPhrase = ""; // SSH key password (uno usado)

        public String SSHIPAdressDefault = ""; // SSH server IP
        public String SSHUserNameDefault = ""; // SSH user name
        public String SSHKeyPathDefault = ""; // SSH key path
        public String SSHPassPhraseDefault = ""; // SSH key password (uno usado)

        public volatile Boolean DownloadingArchive; // flag if thread to download archive is already running (if true -> don't allow to create another one)
        public volatile String FullLocalPath = ""; // path to save downloaded file by SFTP

        public volatile Boolean SFTPconnected; // flag if SFTP is connected to server
        /// <summary>
        /// Built only by SSHSaveSettings, and every SshClient in this class is created from it, so
        /// shell commands cannot connect until settings have been saved.
        /// </summary>
        public ConnectionInfo connInfoSSH; // SSH connection information

        /// <summary>
        /// Created by SFTPCreate and replaced on each SSHSaveSettings call; the archive-download
        /// methods use this field directly rather than taking a client parameter.
        /// </summary>
        public SftpClient jcdlSftpClient; // SFTP connection client

        public volatile Boolean SFTPAbortDownloadingArchive; // abort downloading archive
        public volatile Boolean SFTPErrorDownloadingArchive; // archive was not downloaded (read after DownloadingArchive is cleared)

        /// <summary>
        /// Returns true when the key file loads and the SFTP client is constructed; it does not
        /// connect. The fields are assigned before the try, so they keep the new values even when
        /// the key cannot be read and the method returns false.
        /// </summary>
        public Boolean SSHSaveSettings(String IP, Int32 port, String userName, String keyPath) // save SSH connection settings for connection with server
        {
            Boolean retVal = false;
            SSHIPAdress = IP; SSHPort = port; SSHUserName = userName;
            // "APPPath" in the settings files stands for the key shipped beside the program.
            SSHKeyPath = keyPath == "APPPath" ? Settings.applicationPath + @"\AZDPrivateKey.ppk" : keyPath;

            try
            {
                // PrivateKeyFile reads and parses the key here, so a wrong path or an unreadable
                // key fails at this point rather than at connect time.
                connInfoSSH = new ConnectionInfo(SSHIPAdress, SSHPort, SSHUserName, new PrivateKeyAuthenticationMethod(SSHUserName, new PrivateKeyFile(SSHKeyPath)));
                if (SFTPCreate(connInfoSSH) == true)
                {
                    retVal = true;
                }
                else
                {
                    retVal = false;
                }
            }
            catch (Exception exc)
            {
                // StackFrame(true) captures only this method's frame, with file and line when
                // symbols are available, for the bug-list entry; the same pattern repeats in each
                // catch below.
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", stackTrace, true, true, exc.ToString());
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Only constructs the client and makes no network traffic, so false means the constructor
        /// itself threw.
        /// </summary>
        public Boolean SFTPCreate(ConnectionInfo cInfSSH) // creates SFTP client instance
        {
            Boolean retVal = false;
            try
            {
                jcdlSftpClient = new SftpClient(cInfSSH);
                retVal = true;
            }
            catch (Exception exc)
            {
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", stackTrace, true, true, exc.ToString());
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Errors from Connect are not written to the bug list; the caller sees only false.
        /// </summary>
        public Boolean SFTPOpen(SftpClient sftp) // open SFTP connection
        {
            Boolean retVal = false;
            try
            {
                sftp.Connect();
                retVal = true;
            }
            catch
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Returns true both when it disconnects and when the client was already disconnected;
        /// false only when Disconnect throws.
        /// </summary>
        public Boolean SFTPClose(SftpClient sftp) // close SFTP connection
        {
            Boolean retVal = false;
            try
            {
                if (sftp.IsConnected == true)
                {
                    sftp.Disconnect();
                }
                else
                {
                    retVal = false;
                }
                retVal = true;
            }
            catch (Exception exc)
            {
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", stackTrace, true, true, exc.ToString());
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// fromPath is a remote directory joined with "/" and filePath a local directory joined
        /// with "\", so fileName must be a bare name. Example: "/usr/diagConc/archiveTemp", "C:\d",
        /// "a.tgz" reads remote "/usr/diagConc/archiveTemp/a.tgz", writes "C:\d\a.tgz.temp", then
        /// moves it to "C:\d\a.tgz".
        /// </summary>
        public Boolean SFTPDownloadFile(String fromPath, String filePath, String fileName, Boolean deletePrevious, SftpClient sftp) // download file to path configured when creating SFTP client
        {
            Boolean retVal = false;
            // The download is written to "<name>.temp" first, so an existing local copy is
            // replaced only after the whole transfer succeeds. A failed transfer leaves the old
            // file in place and may leave a partial .temp behind, which the next download
            // overwrites.
            FullLocalPath = filePath + @"\" + fileName + ".temp";
            // This delete runs before the try block, so an I/O error here, such as a locked .temp
            // file, reaches the caller instead of being logged.
            if (deletePrevious == true)
            {
                if (File.Exists(FullLocalPath))
                {
                    File.Delete(FullLocalPath);
                }
            }
            try
            {
                if (sftp.IsConnected == true)
                {
                    // Create truncates a leftover .temp, so no trailing bytes of it stay.
                    using (var fileStream = File.Create(FullLocalPath))
                    {
                        sftp.DownloadFile(fromPath + @"/" + fileName, fileStream);
                    }
                    // File.Move throws when the target already exists, so the old copy is removed
                    // first; between the two calls no final file exists.
                    if (File.Exists(filePath + @"\" + fileName))
                    {
                        File.Delete(filePath + @"\" + fileName);
                    }
                    File.Move(filePath + @"\" + fileName + ".temp", filePath + @"\" + fileName);
                    retVal = true;
                }
                else
                {
                    retVal = false;
                }
            }
            catch (Exception exc)
            {
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", stackTrace, true, true, exc.ToString());
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Both arguments are full remote paths; false means no connection or the server refused
        /// the rename.
        /// </summary>
        public Boolean SFTPRenameFile(String fromPath, String toPath, SftpClient sftp) // rename file on server
        {
            Boolean retVal = false;

            try
            {
                if (sftp.IsConnected == true)
                {
                    sftp.RenameFile(fromPath, toPath);
                    retVal = true;
                }
                else
                {
                    retVal = false;
                }
            }
            catch (Exception exc)
            {
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", stackTrace, true, true, exc.ToString());
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// A missing file, a closed connection and an exception all give false, so callers cannot
        /// tell them apart.
        /// </summary>
        public Boolean SFTPExist(String filePath, SftpClient sftp) // check if file exist on server
        {
            Boolean retVal = false;

            try
            {
                if (sftp.IsConnected == true)
                {
                    retVal = sftp.Exists(filePath);
                }
                else
                {
                    retVal = false;
                }
            }
            catch (Exception exc)
            {
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", stackTrace, true, true, exc.ToString());
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Unlike the other helpers, the result starts as true and each failing step clears it. A
        /// local file that does not exist makes File.OpenRead throw, which is logged and gives
        /// false.
        /// </summary>
        public Boolean SFTPUploadFile(String toPath, String filePath, String fileName, Boolean deletePrevious, SftpClient sftp) // upload file
        {
            Boolean retVal = true;
            String result = "";
            Int32 exitStatus = 255;
            String fileToUploadLocalPath = filePath + "\\" + fileName;
            try
            {
                if (sftp.IsConnected == true)
                {
                    if (deletePrevious == true)
                    {
                        // When deletePrevious is set, the remote copy is removed first. The
                        // upload below also passes canOverride = true, so an existing file would
                        // be overwritten anyway.
                        if (SFTPExist(toPath + @"/" + fileName, sftp))
                        {
                            SFTPDeleteFile(toPath + @"/" + fileName, sftp);
                        }
                    }
                    using (var fileStream = File.OpenRead(fileToUploadLocalPath))
                    {
                        sftp.UploadFile(fileStream, toPath + @"/" + fileName, true);
                    }

                    // After the upload, "sudo sync" runs over a separate SSH session to flush
                    // written data on the server. A sync that cannot run, or exits with a status
                    // other than 0, makes the method return false although the file was already
                    // uploaded.
                    if (SSHToDoCommand("sudo sync", ref result, ref exitStatus))
                    {
                        if (exitStatus != 0)
                        {
                            retVal = false;
                        }
                    }
                    else
                    {
                        retVal = false;
                    }
                }
                else
                {
                    retVal = false;
                }
            }
            catch (Exception exc)
            {
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", stackTrace, true, true, exc.ToString());
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// A file that does not exist counts as deleted and gives true. Permission denied is
        /// handled by the sudo retry below; any other error gives false.
        /// </summary>
        public Boolean SFTPDeleteFile(String filePath, SftpClient sftp) // delete file
        {
            Boolean retVal = false;
            String result = "";
            Int32 exitStatus = 0;

            try
            {
                if (sftp.IsConnected == true)
                {
                    if (sftp.Exists(filePath))
                    {
                        sftp.DeleteFile(filePath);
                    }
                    retVal = true;
                }
                else
                {
                    retVal = false;
                }
            }
            catch (Renci.SshNet.Common.SftpPermissionDeniedException)
            {
                // This runs only when SFTP reports permission denied, and retries the delete
                // through sudo over SSH. Any text printed by rm, or an exit status other than 0,
                // is read as failure.
                if (SSHToDoCommand(("sudo rm " + ShellQuote(filePath)), ref result, ref exitStatus))
                {
                    retVal = result == "" && exitStatus == 0;
                }

                // The permission case is logged even when the sudo retry succeeds. If
                // SSHToDoCommand itself fails, retVal stays false.
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", stackTrace, true, true, "SftpPermissionDeniedException");
            }
            catch (Exception exc)
            {
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", stackTrace, true, true, exc.ToString());
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// A folder that is not there counts as removed and gives true; a refusal from the server
        /// is logged and gives false.
        /// </summary>
        public Boolean SFTPDeleteFolder(String folderPath, SftpClient sftp) // delete folder (only delete empty folders, same as 'rm -d folder')
        {
            Boolean retVal = false;
            try
            {
                if (sftp.IsConnected == true)
                {
                    if (sftp.Exists(folderPath))
                    {
                        sftp.DeleteDirectory(folderPath);
                    }
                    retVal = true;
                }
                else
                {
                    retVal = false;
                }
            }
            catch (Exception exc)
            {
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", stackTrace, true, true, exc.ToString());
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Runs rm -r over a separate SSH session and judges success only by whether the folder
        /// still exists afterwards, checked through SFTP. A folder that is absent beforehand gives
        /// true without running any command.
        /// </summary>
        public Boolean SSHDeleteFolderRecursive(String folderPath, SftpClient sftp) // delete folder with files (same as rm -rf folder)
        {
            Boolean retVal = false;
            // ShellQuote keeps a path with spaces or quotes as one argument to rm.
            String command = "rm  -r  " + ShellQuote(folderPath);
            try
            {
                if (sftp.IsConnected == true)
                {
                    if (sftp.Exists(folderPath))
                    {
                        using (var client = new SshClient(connInfoSSH))
                        {
                            client.Connect();
                            using (var cmd = client.CreateCommand(command))
                            {
                                cmd.Execute();
                                String cmdResult = cmd.Result;
                                int exitStatus = cmd.ExitStatus;
                            }
                            client.Disconnect();

                            // This check uses the SFTP session passed in, which must still be
                            // connected; the SSH client above is a different connection.
                            if (sftp.Exists(folderPath))
                            {
                                retVal = false;
                            }
                            else
                            {
                                retVal = true;
                            }

                            return retVal;
                        }
                    }
                    retVal = true;
                }
                else
                {
                    retVal = false;
                }
            }
            catch (Exception exc)
            {
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", stackTrace, true, true, exc.ToString());
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// wc -c prints the byte count and the file name, and awk keeps the first field, so output
        /// "1024 /x" becomes "1024" and the method returns 1024.
        /// </summary>
        public Double SSHGetFileSize(String file) // get file size
        {
            Double fileSize = 0; // return value in bytes; -1 for error

            String cmdresultSSH = "";
            Int32 exitStatusSSH = 255;
            Boolean isNumeric = true;

            String commandSSH = "wc -c " + ShellQuote(file) + " | awk '{print $1}'";
            // The success flag is not read: a failed connection leaves the result empty, which
            // later ends in -1 the same way as a failed command.
            SSHToDoCommand(commandSSH, ref cmdresultSSH, ref exitStatusSSH);

            cmdresultSSH = cmdresultSSH.Trim();

            // Check if this result is numeric:
            char[] values = cmdresultSSH.ToCharArray();
            try
            {
                // Any character that is not a digit leaves the size at 0. Empty output, as from a
                // failed command, makes the conversion throw and gives -1.
                foreach (char letter in values)
                {
                    if (Char.IsDigit(letter) == false)
                    {
                        isNumeric = false;
                    }
                }

                if (isNumeric)
                {
                    fileSize = Convert.ToDouble(cmdresultSSH);
                }
            }
            catch (Exception exc)
            {
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", stackTrace, true, true, exc.ToString());
                fileSize = -1;
            }

            return fileSize;
        }

        /// <summary>
        /// Parses the output the same way as SSHGetFileSize: empty output gives -1 and text with
        /// any non-digit leaves 0. The value is in kilobytes, so multiply by 1024 for bytes.
        /// </summary>
        public Double SSHGetSizeFolder(String folder) // get size of folder
        {
            Double folderSize = 0; // return value in kilobytes; -1 for error

            String cmdresultSSH = "";
            Int32 exitStatusSSH = 255;
            Boolean isNumeric = true;

            // "du -s -k" reports in kilobytes: output "8 /dir" gives 8, which is about 8 KB.
            String commandSSH = "du -s -k " + ShellQuote(folder) + " | awk '{print $1}'";
            SSHToDoCommand(commandSSH, ref cmdresultSSH, ref exitStatusSSH);

            cmdresultSSH = cmdresultSSH.Trim();

            // Check if this result is numeric:
            char[] values = cmdresultSSH.ToCharArray();
            try
            {
                foreach (char letter in values)
                {
                    if (Char.IsDigit(letter) == false)
                    {
                        isNumeric = false;
                    }
                }

                if (isNumeric)
                {
                    folderSize = Convert.ToDouble(cmdresultSSH);
                }
            }
            catch (Exception exc)
            {
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", stackTrace, true, true, exc.ToString());
                folderSize = -1;
            }

            return folderSize;
        }

        /// <summary>
        /// Wraps the value in single quotes and turns each embedded quote into '\'' (close, escaped
        /// quote, reopen). Example: it's becomes 'it'\''s'. Null becomes ''.
        /// </summary>
        private static String ShellQuote(String value) // quote value as one literal shell argument
        {
            return "'" + (value ?? "").Replace("'", "'\\''") + "'";
        }

        /// <summary>
        /// Opens, runs and closes a new SSH connection per call, so commands share no shell state,
        /// and a cd in one call does not carry into the next. True means only that the command ran;
        /// callers must check exitStatus and cmdResult themselves. On failure the ref values are
        /// left as they were, so a caller's starting value such as 255 remains.
        /// </summary>
        public Boolean SSHToDoCommand(String command, ref String cmdResult, ref Int32 exitStatus) // execute SSH command and get return which are set on cmd parameters
        {
            Boolean retVal = false;
            try
            {
                using (var client = new SshClient(connInfoSSH))
                {
                    client.Connect();
                    using (var cmd = client.CreateCommand(command))
                    {
                        cmd.Execute();
                        // Result holds the command's standard output; text written to standard
                        // error is not included here.
                        cmdResult = cmd.Result;
                        exitStatus = cmd.ExitStatus;
                    }
                    client.Disconnect();
                }
                retVal = true;
            }
            catch (Exception exc)
            {
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", stackTrace, true, true, exc.ToString());
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Returns true once the command has been started; no output or exit status is read.
        /// </summary>
        public Boolean SSHToDoAsyncCommand(String command) // execute command asynchronous at server
        {
            Boolean retVal = false;
            try
            {
                using (var client = new SshClient(connInfoSSH))
                {
                    client.Connect();
                    using (var cmd = client.CreateCommand(command))
                    {
                        cmd.BeginExecute();
                    }

                    client.Disconnect();
                }
                retVal = true;
            }
            catch (Exception exc)
            {
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", stackTrace, true, true, exc.ToString());
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Expects exactly one file in /usr/diagConc/archiveTemp. It counts entries with ls | wc
        /// -l, and only when the count is 1 does it list the name and download that file into the
        /// local folder given as the thread argument. Any other count downloads nothing and leaves
        /// the error flag false. A missing folder shows an error box from this worker thread.
        /// </summary>
        public void SSHBeginDownloadArchive(Object pathforDownloading) // thread for downloading archive on server
        {
            String resultFromSSH = "";
            String path = (String)pathforDownloading;
            // Reset at the start, so a result left from an earlier run is not read as this run's.
            SFTPErrorDownloadingArchive = false;

            try
            {
                using (var client = new SshClient(connInfoSSH))
                {
                    client.Connect();

                    if (SFTPExist("/usr/diagConc/archiveTemp", jcdlSftpClient))
                    {
                        using (var cmd = client.CreateCommand("cd /usr/diagConc/archiveTemp && ls | wc -l"))
                        {
                            cmd.Execute();
                            resultFromSSH = cmd.Result;
                        }

                        // Output "1\n" becomes "1" before conversion; text that is not a number
                        // throws and is handled below as a failed download.
                        resultFromSSH = resultFromSSH.Replace("\n", "");
                        if (Convert.ToInt32(resultFromSSH) == 1)
                        {
                            using (var cmd = client.CreateCommand("cd /usr/diagConc/archiveTemp && ls"))
                            {
                                cmd.Execute();
                                resultFromSSH = cmd.Result;
                            }

                            // The single listed name, such as "a.tgz\n", becomes "a.tgz" and is
                            // passed as the file name for both the remote and the local path.
                            resultFromSSH = resultFromSSH.Replace("\n", "");

                            SFTPErrorDownloadingArchive = !SFTPDownloadFile("/usr/diagConc/archiveTemp", path, resultFromSSH, false, jcdlSftpClient);
                        }

                        client.Disconnect();
                    }
                    else
                    {
                        MessageBox.Show(Settings.text_Report_109, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // Reached when the thread is aborted: the flag is raised and the shared SFTP
                // client is closed and reconnected so it is not left in the middle of a transfer.
                // The runtime raises the abort again after this block, and the finally clause
                // still runs.
                SFTPAbortDownloadingArchive = true;
                SFTPClose(jcdlSftpClient);
                SFTPOpen(jcdlSftpClient);
            }
            catch (Exception exc)
            {
                // A connection failure or a listing that is not a number ends the thread as a
                // failed download.
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", stackTrace, true, true, exc.ToString());
                SFTPErrorDownloadingArchive = true;
            }
            finally
            {
                // Cleared in every outcome, after the error flag has its final value, so a caller
                // that waits for this flag then sees a settled result.
                DownloadingArchive = false;
            }
        }

        /// <summary>
        /// Downloads the fixed file /usr/diagConc/archive.bin into the local folder given as the
        /// thread argument. The result of SFTPDownloadFile is not kept, and
        /// SFTPErrorDownloadingArchive is not set, so a failure here shows only in the bug list.
        /// </summary>
        public void SSHBeginDownloadBinaryArchive(Object pathforDownloading) // thread for downloading binary archive on server
        {
            String path = (String)pathforDownloading;

            try
            {
                using (var client = new SshClient(connInfoSSH))
                {
                    client.Connect();

                    if (SFTPExist("/usr/diagConc/archive.bin", jcdlSftpClient))
                    {
                        SFTPDownloadFile("/usr/diagConc/", path, "archive.bin", false, jcdlSftpClient);
                        client.Disconnect();
                    }
                    else
                    {
                        MessageBox.Show(Settings.text_Report_109, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception exc)
            {
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", stackTrace, true, true, exc.ToString());
            }
            finally
            {
                // Cleared after a failure too, so a new archive download thread can be started.
                DownloadingArchive = false;
            }
        }
    }
}
