/* This class contain some its function and knot all others clasess together */

using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using RenciSsh = Renci.SshNet;

namespace Diagnostic_downloader
{
    public partial class Main_form : Form
    {
        #region Main form tab
        /// <summary>
        /// Timers, ticks
        /// </summary>
        private void timerJCDL_Tick(object sender, EventArgs e)
        {
            // tempStr receives command output, which WaitToEndArchivePrepare compares with the log
            // texts. tempInt only fills the second ref parameter of SSHToDoCommand and is not read
            // in this method.
            string tempStr = "";
            int tempInt = 0;

            /* In case lose connenction jcdl connection during downloading */
            if (!C_SSH_form.jcdlSftpClient.IsConnected)
            {
                // DisEnableJCDLTimer(false) is called before the modal message. The state is then
                // set to NoneAction, so the switch below lands in this same tick on the empty
                // NoneAction case and does nothing more. The menu and the upload button are
                // enabled again and the connect control is set to false.
                DisEnableJCDLTimer(false);
                StopCursor();
                SetJCDLComponentsAction(true, (int)TextStatusMessage.menu);
                SetJCDLComponentsAction(false, (int)TextStatusMessage.jcdlConnect);
                SetJCDLComponentsAction(true, (int)TextStatusMessage.bottonUploadJCDL);
                // Resetting the state matters because DownloadJCDLArchive refuses to start a run
                // unless the state is NoneAction, so the next click is accepted.
                C_JCDL_form.currDownloadingState = JCDLDownloading.NoneAction;

                MessageBox.Show(Settings.text_Report_156, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);                
            }

            // Each tick runs one step: a case does its work, stores the next state and returns,
            // and the next tick continues. A download passes KillRefresher, WaitToKillRefresher,
            // KillDiagConc, WaitToKillDiagConc, BeginArchivePrepare, WaitToStartArchivePrepare,
            // WaitToEndArchivePrepare, BeginDownloading, WaitToEndDownloading, AddInfToAcces,
            // BeginRefresh and WaitToStartRefresher. A delete swaps the archive and download steps
            // for BeginDeletingArchive and WaitToDeletingArchive. On error the kill and archive
            // steps jump straight to BeginRefresh, so refresher.sh is started again whatever
            // happened.
            switch (C_JCDL_form.currDownloadingState)
            {
                case JCDLDownloading.KillRefresher:
                    /* Check if refresher.sh not exist and kill him */
                    SetJCDLComponentsAction(false, (int)TextStatusMessage.menu);
                    // The menu disabled just above is enabled again only when the sequence ends in
                    // WaitToStartRefresher or when the connection is lost.
                    SetJCDLComponentsAction(false, (int)TextStatusMessage.jcdlTabFilling);
                    WriteToStatusLine((int)StatusLine2.text, Settings.text_status_action + Settings.text_action_3);
                    // killall is sent only when the process is listed, and the state moves on
                    // either way. The wait state that follows confirms that the process is really
                    // gone.
                    if (C_JCDL_form.CheckProcess("refresher.sh", C_SSH_form))
                    {
                        C_SSH_form.SSHToDoCommand("sudo killall refresher.sh", ref tempStr, ref tempInt);
                        WriteReportToInfoBox("Action - killall refresher.sh", true);
                    }
                    C_JCDL_form.currDownloadingState = JCDLDownloading.WaitToKillRefresher;
                    // progressValue is set here, not added to, so every run starts at 3. Each
                    // later download step adds 3, giving 3, 6, 9, 12, 15 and 18 once
                    // archivePrepare is seen running. A delete stops adding at 9 and jumps to 50
                    // after removing the files.
                    progressValue = 3;
                    WriteToProgressStatus(progressValue);
                    break;

                case JCDLDownloading.WaitToKillRefresher:
                    /* Waiting to killing refresher.sh ~ 1min -  if expird - error */
                    if (C_JCDL_form.CheckProcess("refresher.sh", C_SSH_form))
                    {
                        // waitingIndexJCDLDownloading counts ticks that still see the process. It
                        // grows 0, 1, … 13, so the 14th consecutive tick with refresher.sh still
                        // present gives up. Every wait state shares this counter and resets it to
                        // 0 on each exit, so the next wait starts from zero.
                        if (waitingIndexJCDLDownloading > 12)
                        {
                            waitingIndexJCDLDownloading = 0;
                            // The action becomes DownloadArchiveError even when a delete was
                            // requested, so WaitToStartRefresher later shows the download error
                            // message. Because the state jumps straight to BeginRefresh,
                            // AddInfToAcces is skipped.
                            C_JCDL_form.currJCDLAction = JCDLAction.DownloadArchiveError;
                            C_JCDL_form.currDownloadingState = JCDLDownloading.BeginRefresh;

                            WriteReportToInfoBox("Action - killall refresher.sh ERROR", true);
                        }
                        else
                        {
                            waitingIndexJCDLDownloading++;
                        }
                    }
                    else
                    {
                        waitingIndexJCDLDownloading = 0;
                        C_JCDL_form.currDownloadingState = JCDLDownloading.KillDiagConc;
                        progressValue += 3;
                        WriteToProgressStatus(progressValue);
                    }
                    break;


                // DiagConc is handled like refresher.sh: it is killed if listed, then its
                // disappearance is awaited with the same counter and limit.
                case JCDLDownloading.KillDiagConc:
                    /* Check if DiagConc not exist and kill him */
                    if (C_JCDL_form.CheckProcess("DiagConc", C_SSH_form))
                    {
                        C_SSH_form.SSHToDoCommand("sudo killall DiagConc", ref tempStr, ref tempInt);
                        WriteReportToInfoBox("Action - killall DiagConc", true);
                    }
                    C_JCDL_form.currDownloadingState = JCDLDownloading.WaitToKillDiagConc;
                    progressValue += 3;
                    WriteToProgressStatus(progressValue);
                    break;

                case JCDLDownloading.WaitToKillDiagConc:
                    /* Waiting to killing DiagConc ~ 1min -  if expird - error */
                    if (C_JCDL_form.CheckProcess("DiagConc", C_SSH_form))
                    {
                        // Same 14-tick limit and the same error route as the refresher.sh wait:
                        // the action becomes DownloadArchiveError and the state goes to
                        // BeginRefresh.
                        if (waitingIndexJCDLDownloading > 12)
                        {
                            waitingIndexJCDLDownloading = 0;
                            C_JCDL_form.currJCDLAction = JCDLAction.DownloadArchiveError;
                            C_JCDL_form.currDownloadingState = JCDLDownloading.BeginRefresh;
                            WriteReportToInfoBox("Action - killall DiagConc ERROR", true);
                        }
                        else
                        {
                            waitingIndexJCDLDownloading++;
                        }
                    }
                    else
                    {
                        waitingIndexJCDLDownloading = 0;
                        // Only here does the path split by action. A download goes on to archive
                        // preparation and adds another 3 to the bar. A delete goes to file removal
                        // without touching the bar. NoneAction sets the state to NoneAction
                        // without passing through BeginRefresh.
                        switch (C_JCDL_form.currJCDLAction)
                        {
                            case JCDLAction.DownloadArchive:
                                C_JCDL_form.currDownloadingState = JCDLDownloading.BeginArchivePrepare;
                                progressValue += 3;
                                WriteToProgressStatus(progressValue);
                                break;

                            case JCDLAction.DeleteArchive:
                                C_JCDL_form.currDownloadingState = JCDLDownloading.BeginDeletingArchive;
                                break;

                            case JCDLAction.NoneAction:
                                C_JCDL_form.currDownloadingState = JCDLDownloading.NoneAction;
                                break;
                        }

                    }
                    break;

                /* Start archivePrepare program and create log file */
                case JCDLDownloading.BeginArchivePrepare:
                    SetCursorText(Settings.text_Report_116);
                    // archiveTemp is removed recursively first, so its size, which
                    // WaitToEndArchivePrepare turns into progress, grows from empty for this run.
                    C_SSH_form.SSHDeleteFolderRecursive("/usr/diagConc/archiveTemp", C_SSH_form.jcdlSftpClient);
                    // Starting archivePrepare only when it is not already listed avoids a second
                    // copy. Its standard output goes to archPrepare.log, which
                    // WaitToEndArchivePrepare reads. The trailing & lets the command return while
                    // the program keeps running.
                    if (!C_JCDL_form.CheckProcess("archivePrepare", C_SSH_form))
                    {
                        C_SSH_form.SSHToDoAsyncCommand("sudo /usr/diagConc/archivePrepare > /usr/diagConc/archPrepare.log &");
                        WriteReportToInfoBox("Action - begin ArchivePrepare", true);
                    }
                    C_JCDL_form.currDownloadingState = JCDLDownloading.WaitToStartArchivePrepare;
                    progressValue += 3;
                    WriteToProgressStatus(progressValue);
                    break;

                /* Wait to start archive Prepare - if expird 1min - error */
                case JCDLDownloading.WaitToStartArchivePrepare:
                    // This is the same 14-tick limit, here waiting for the process to appear. On
                    // timeout, skipDownloadJCDL makes WaitToStartRefresher show the
                    // skipped-download message instead of success, while currJCDLAction stays
                    // DownloadArchive.
                    if (!C_JCDL_form.CheckProcess("archivePrepare", C_SSH_form))
                    {
                        if (waitingIndexJCDLDownloading > 12)
                        {
                            waitingIndexJCDLDownloading = 0;
                            C_JCDL_form.currDownloadingState = JCDLDownloading.BeginRefresh;
                            skipDownloadJCDL = true;
                            WriteReportToInfoBox("Action - begin ArchivePrepare ERROR", true);

                        }
                        else
                        {
                            waitingIndexJCDLDownloading++;
                        }
                    }
                    else
                    {
                        waitingIndexJCDLDownloading = 0;
                        // On the first tick that sees archivePrepare running, the counter is reset
                        // and the bar reaches 18 before the long wait for the program to finish.
                        C_JCDL_form.currDownloadingState = JCDLDownloading.WaitToEndArchivePrepare;
                        progressValue += 3;
                        WriteToProgressStatus(progressValue);

                        /* if process archive prepare start disable button - until process doesnt end  */
                        SetJCDLComponentsAction(true, (int)TextStatusMessage.jcdlTabFilling);
                    }
                    break;

                /* Waiting to end archivePrepare - to check result in log */
                case JCDLDownloading.WaitToEndArchivePrepare:

                    // Once archivePrepare is no longer listed, its log decides the next step. If
                    // cat itself fails, the state is left unchanged and the log is read again on
                    // the next tick.
                    if (!C_JCDL_form.CheckProcess("archivePrepare", C_SSH_form))
                    {
                        if (C_SSH_form.SSHToDoCommand("cat /usr/diagConc/archPrepare.log", ref tempStr, ref tempInt))
                        {
                            // The whole log output is compared exactly, trailing newline included.
                            // Any extra line or other text falls through to the last branch, which
                            // refreshes with skipDownloadJCDL set and writes no info box line.
                            if (tempStr == "archive - OK\n")
                            {
                                C_JCDL_form.currDownloadingState = JCDLDownloading.BeginDownloading;
                                WriteReportToInfoBox("Action - Archive OK", true);
                            }
                            else if (tempStr == "archive - error: source not exist\n")
                            {
                                C_JCDL_form.currDownloadingState = JCDLDownloading.BeginRefresh;
                                skipDownloadJCDL = true;
                                WriteReportToInfoBox("Action - Archive ERROR - Not exists", true);
                            }
                            else if (tempStr == "archive - error: new archive not created\n")
                            {
                                C_JCDL_form.currDownloadingState = JCDLDownloading.BeginRefresh;
                                skipDownloadJCDL = true;
                                WriteReportToInfoBox("Action - Archive ERROR - Not created", true);
                            }
                            else
                            {
                                C_JCDL_form.currDownloadingState = JCDLDownloading.BeginRefresh;
                                skipDownloadJCDL = true;
                            }
                        }
                    }
                    else
                    {
                        double tempDataSize = 0;
                        int tempDataSizeInt = 0;
                        // While archivePrepare runs, the bar follows the growth of archiveTemp.
                        // The size is divided by 33555, capped at 32 and added to progressValue
                        // for display only; progressValue itself does not change. For example,
                        // 671100 gives 20 and a bar of 38 from the base of 18. Anything above
                        // 1073760 shows the cap, 18 + 32 = 50. Convert.ToInt32 rounds half to
                        // even, so 20.5 gives 20 and 21.5 gives 22.
                        tempDataSize = C_SSH_form.SSHGetSizeFolder("/usr/diagConc/archiveTemp");
                        tempDataSize = (tempDataSize) / 33555;
                        if (tempDataSize > 32) tempDataSizeInt = 32;
                        else if (tempDataSize < 0) tempDataSize = 0;
                        else tempDataSizeInt = Convert.ToInt32(tempDataSize);

                        /* write to progress ~64*/
                        WriteToProgressStatus(progressValue + tempDataSizeInt);
                    }
                    break;

                case JCDLDownloading.BeginDeletingArchive:
                    SetCursorText(Settings.text_Report_139);
                    // The four files are archive.bin, its header, archive.bin.001 and
                    // persistentInfo.bin. Each is deleted only if present. A failed delete shows
                    // text_Report_111 but does not stop the remaining files from being tried.
                    if (C_SSH_form.SFTPExist("/usr/diagConc/archive.bin", C_SSH_form.jcdlSftpClient) ||
                        C_SSH_form.SFTPExist("/usr/diagConc/archive.bin.header", C_SSH_form.jcdlSftpClient) ||
                        C_SSH_form.SFTPExist("/usr/diagConc/archive.bin.001", C_SSH_form.jcdlSftpClient) ||
                        C_SSH_form.SFTPExist("/usr/diagConc/persistentInfo.bin", C_SSH_form.jcdlSftpClient))
                    {
                        /* Deleting archive.bin */
                        if (C_SSH_form.SFTPExist("/usr/diagConc/archive.bin", C_SSH_form.jcdlSftpClient))
                            if (!C_SSH_form.SFTPDeleteFile("/usr/diagConc/archive.bin", C_SSH_form.jcdlSftpClient))
                                MessageBox.Show(Settings.text_Report_111, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);

                        /* Deleting archive.bin.header */
                        if (C_SSH_form.SFTPExist("/usr/diagConc/archive.bin.header", C_SSH_form.jcdlSftpClient))
                            if (!C_SSH_form.SFTPDeleteFile("/usr/diagConc/archive.bin.header", C_SSH_form.jcdlSftpClient))
                                MessageBox.Show(Settings.text_Report_111, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);

                        /* Deleting archive.bin.001 */
                        if (C_SSH_form.SFTPExist("/usr/diagConc/archive.bin.001", C_SSH_form.jcdlSftpClient))
                            if (!C_SSH_form.SFTPDeleteFile("/usr/diagConc/archive.bin.001", C_SSH_form.jcdlSftpClient))
                                MessageBox.Show(Settings.text_Report_111, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);

                        /* Deleting persistentInfo.bin */
                        if (C_SSH_form.SFTPExist("/usr/diagConc/persistentInfo.bin", C_SSH_form.jcdlSftpClient))
                            if (!C_SSH_form.SFTPDeleteFile("/usr/diagConc/persistentInfo.bin", C_SSH_form.jcdlSftpClient))
                                MessageBox.Show(Settings.text_Report_111, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);

                        // The state moves to the wait step whenever at least one file existed,
                        // even if some deletes failed. WaitToDeletingArchive then checks all four
                        // again, and the bar is set to 50.
                        C_JCDL_form.currDownloadingState = JCDLDownloading.WaitToDeletingArchive;
                        progressValue = 50;
                        WriteToProgressStatus(progressValue);
                    }
                    else
                    {
                        MessageBox.Show(Settings.text_Report_112, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    break;

                case JCDLDownloading.WaitToDeletingArchive:
                    // While any of the four files is still listed, the counter runs to the same
                    // 14-tick limit. On timeout the action becomes DeleteArchiveError, so
                    // AddInfToAcces records nothing and the final message is the delete error.
                    // When all files are gone, the bar jumps to 75.
                    if (C_SSH_form.SFTPExist("/usr/diagConc/archive.bin", C_SSH_form.jcdlSftpClient) ||
                        C_SSH_form.SFTPExist("/usr/diagConc/archive.bin.header", C_SSH_form.jcdlSftpClient) ||
                        C_SSH_form.SFTPExist("/usr/diagConc/archive.bin.001", C_SSH_form.jcdlSftpClient) ||
                        C_SSH_form.SFTPExist("/usr/diagConc/persistentInfo.bin", C_SSH_form.jcdlSftpClient))
                    {
                        if (waitingIndexJCDLDownloading > 12)
                        {
                            waitingIndexJCDLDownloading = 0;
                            C_JCDL_form.currDownloadingState = JCDLDownloading.AddInfToAcces;
                            C_JCDL_form.currJCDLAction = JCDLAction.DeleteArchiveError;
                            WriteReportToInfoBox("Action - Deleting archive ERROR", true);
                        }
                        else
                        {
                            waitingIndexJCDLDownloading++;
                        }
                    }
                    else
                    {
                        waitingIndexJCDLDownloading = 0;
                        C_JCDL_form.currDownloadingState = JCDLDownloading.AddInfToAcces;
                        progressValue = 75;
                        WriteToProgressStatus(progressValue);
                    }
                    break;

                /* Start thread for downloading archive.bin */
                case JCDLDownloading.BeginDownloading:
                    SetCursorText(Settings.text_Report_117);
                    // DownloadingArchive is set true before the thread starts, so the first
                    // WaitToEndDownloading tick cannot see false merely because the thread has not
                    // run yet. The thread receives PathForJCDLArchive as its start argument. As a
                    // background thread, it does not keep the application alive after the form
                    // closes.
                    C_SSH_form.DownloadingArchive = true;
                    threadDownloadArchive = new Thread(new ParameterizedThreadStart(C_SSH_form.SSHBeginDownloadArchive));
                    threadDownloadArchive.IsBackground = true;
                    threadDownloadArchive.Name = "DownloadingArchive";
                    threadDownloadArchive.Start(C_JCDL_form.PathForJCDLArchive);
                    WriteReportToInfoBox("Action - Start thread for download archive from JCDL", true);
                    C_JCDL_form.currDownloadingState = JCDLDownloading.WaitToEndDownloading;
                    // The bar is set back to 50 as the base for the download. WaitToEndDownloading
                    // adds at most 47 to it.
                    progressValue = 50;
                    WriteToProgressStatus(progressValue);
                    break;

                case JCDLDownloading.WaitToEndDownloading:
                    /* wait to end of downloading */
                    if (!C_SSH_form.DownloadingArchive)
                    {
                        // A download the thread could not finish adds nothing to the access log
                        // and ends with the download error message.
                        if (C_SSH_form.SFTPErrorDownloadingArchive)
                            C_JCDL_form.currJCDLAction = JCDLAction.DownloadArchiveError;
                        SetJCDLComponentsAction(false, (int)TextStatusMessage.jcdlTabFilling);
                        // Success and a failed thread both go to AddInfToAcces. There, only a
                        // DownloadArchive action adds its access record.
                        C_JCDL_form.currDownloadingState = JCDLDownloading.AddInfToAcces;
                    }
                    else
                    {
                        /* For progress bar by Archive size */
                        if (File.Exists(C_SSH_form.FullLocalPath))
                        {
                            // FullLocalPath may not exist during the first ticks, so the bar moves
                            // only once the local file has appeared.
                            FileInfo archiveFileInfo = new FileInfo(C_SSH_form.FullLocalPath);
                            // Length is divided by 1000 in integer arithmetic before it becomes a
                            // double, then divided by 22846 and capped at 47. For example,
                            // 500,000,000 bytes gives 500000, then 21.9, then 22, for a bar of 72.
                            // Above about 1,073,763,000 bytes the cap holds the bar at 97.
                            double tempDataSize = (archiveFileInfo.Length) / 1000;
                            int tempDataSizeInt = 0;
                            tempDataSize = (tempDataSize) / 22846;
                            if (tempDataSize > 47) tempDataSizeInt = 47;
                            else if (tempDataSize < 0) tempDataSize = 0;
                            else tempDataSizeInt = Convert.ToInt32(tempDataSize);

                            WriteToProgressStatus(progressValue + tempDataSizeInt);
                        }
                    }
                    break;

                case JCDLDownloading.AddInfToAcces:
                    // Only the two plain actions add a record: "AC" for a download and "AD" for a
                    // delete. The error actions add nothing. The step always moves to BeginRefresh
                    // with the bar at 98.
                    switch (C_JCDL_form.currJCDLAction)
                    {
                        case JCDLAction.DownloadArchive:
                            C_JCDL_form.CreateAccessInformation("AC", C_SSH_form);
                            WriteReportToInfoBox("Action - Add AC to access file", true);
                            break;

                        case JCDLAction.DeleteArchive:
                            C_JCDL_form.CreateAccessInformation("AD", C_SSH_form);
                            WriteReportToInfoBox("Action - Add AD to access file", true);
                            break;
                    }
                    C_JCDL_form.currDownloadingState = JCDLDownloading.BeginRefresh;
                    progressValue = 98;
                    WriteToProgressStatus(progressValue);
                    break;

                case JCDLDownloading.BeginRefresh:
                    // Every route that reaches here restarts refresher.sh, which the first step
                    // stopped. It is launched only if not already listed, with its output sent to
                    // /dev/null and the command put in the background.
                    SetCursorText(Settings.text_Report_118);
                    SetJCDLComponentsAction(false, (int)TextStatusMessage.jcdlTabFilling);
                    if (!C_JCDL_form.CheckProcess("refresher.sh", C_SSH_form))
                    {
                        C_SSH_form.SSHToDoAsyncCommand("sudo /usr/diagConc/refresher.sh > /dev/null &");
                        WriteReportToInfoBox("Action - Begin refresher.sh", true);
                    }
                    C_JCDL_form.currDownloadingState = JCDLDownloading.WaitToStartRefresher;
                    progressValue += 1;
                    WriteToProgressStatus(progressValue);
                    break;

                case JCDLDownloading.WaitToStartRefresher:
                    // The last wait uses the same 14-tick limit. On timeout the sequence ends with
                    // text_Report_200 and the UI reset, and the action-specific result message is
                    // not shown.
                    if (!C_JCDL_form.CheckProcess("refresher.sh", C_SSH_form))
                    {
                        if (waitingIndexJCDLDownloading > 12)
                        {
                            waitingIndexJCDLDownloading = 0;
                            DisEnableJCDLTimer(false);
                            StopCursor();
                            C_JCDL_form.currDownloadingState = JCDLDownloading.NoneAction;
                            WriteToStatusLine((int)StatusLine2.text, Settings.text_status_action);
                            SetJCDLComponentsAction(true, (int)TextStatusMessage.menu);
                            progressValue = 0;
                            WriteToProgressStatus(progressValue);
                            MessageBox.Show(Settings.text_Report_200, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            WriteReportToInfoBox("Action - Begin refresher.sh ERROR", true);

                        }
                        else
                        {
                            waitingIndexJCDLDownloading++;
                        }
                    }
                    else
                    {
                        /* end of progress */
                        progressValue = 100;
                        WriteToProgressStatus(progressValue);

                        /* lets work with file transfer */
                        if (!this.timerSSHConnection.Enabled)
                            DisEnableUpdateTimerSFTP(true, 300);

                        // The JCDL timer is switched off before any result message box, so no
                        // further step runs while the dialog is open.
                        DisEnableJCDLTimer(false);
                        StopCursor();

                        // For a download, skipDownloadJCDL is checked before
                        // SFTPAbortDownloadingArchive, so an archive that was never prepared
                        // reports text_Report_95 even if the abort flag is also set. Each flag is
                        // cleared where it is used, so the next run starts with both false.
                        switch (C_JCDL_form.currJCDLAction)
                        {
                            case JCDLAction.DownloadArchive:
                                if (skipDownloadJCDL)
                                {
                                    skipDownloadJCDL = false;
                                    waitingIndexJCDLDownloading = 0;
                                    C_JCDL_form.currDownloadingState = JCDLDownloading.NoneAction;
                                    MessageBox.Show(Settings.text_Report_95, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    WriteReportToInfoBox("Action - Download archive ERROR", true);
                                }
                                else if (C_SSH_form.SFTPAbortDownloadingArchive)
                                {
                                    C_SSH_form.SFTPAbortDownloadingArchive = false;
                                    waitingIndexJCDLDownloading = 0;
                                    C_JCDL_form.currDownloadingState = JCDLDownloading.NoneAction;
                                    MessageBox.Show(Settings.text_Report_58, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    WriteReportToInfoBox("Action - Download archive - Users aborted", true);
                                }
                                else
                                {
                                    waitingIndexJCDLDownloading = 0;
                                    C_JCDL_form.currDownloadingState = JCDLDownloading.NoneAction;
                                    MessageBox.Show(Settings.text_Report_10, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    WriteReportToInfoBox("Action - Download archive OK", true);
                                }
                                break;

                            // DownloadArchiveError comes from either kill timeout (for a delete as
                            // well) or from SFTPErrorDownloadingArchive after the thread finished.
                            case JCDLAction.DownloadArchiveError:
                                MessageBox.Show(Settings.text_Report_87, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                WriteReportToInfoBox("Action - Download archive ERROR", true);
                                break;

                            case JCDLAction.DeleteArchive:
                                MessageBox.Show(Settings.text_Report_110, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                WriteReportToInfoBox("Action - Deleting archive OK", true);
                                break;

                            case JCDLAction.DeleteArchiveError:
                                MessageBox.Show(Settings.text_Report_137, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                WriteReportToInfoBox("Action - Deleting archive ERROR", true);
                                break;
                        }

                        // These resets run after every result message: state NoneAction, status
                        // text, menu enabled and bar back to 0.
                        C_JCDL_form.currDownloadingState = JCDLDownloading.NoneAction;
                        WriteToStatusLine((int)StatusLine2.text, Settings.text_status_action);
                        SetJCDLComponentsAction(true, (int)TextStatusMessage.menu);
                        progressValue = 0;
                        WriteToProgressStatus(progressValue);
                    }
                    break;

                case JCDLDownloading.NoneAction:
                    break;

                // Any state value not handled above is turned into NoneAction, so later ticks do
                // nothing with it.
                default:
                    C_JCDL_form.currDownloadingState = JCDLDownloading.NoneAction;
                    break;

            }
        }

        /// <summary>
        /// Cursor
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
        {
            /* colour cursor changer */
            if (cursorPosition < 12)
            {
                // cursorPosition walks from 0 to 11. When it reaches 12, the else branch shows
                // image 0 and sets it to 1, so imageListCursor must hold at least 12 images, shown
                // in a loop of 12.
                pictureBoxCursor.Image = imageListCursor.Images[cursorPosition];
                cursorPosition++;
            }
            else
            {
                cursorPosition = 0;
                pictureBoxCursor.Image = imageListCursor.Images[cursorPosition];
                cursorPosition++;
            }
        }
        #endregion

        #region JCDL tab
        /// <summary>
        /// Button for deleting JCDL archive and support file (not refresher.sh)
        /// </summary>
        private void buttonEraseArchiveJCDL_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show(Settings.text_Report_140, Settings.text_Title_2, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (dialogResult == DialogResult.Yes)
            {
                // The erase button is disabled while the files are checked. It is enabled again
                // here only in the else branch, when there is nothing to delete.
                SetJCDLComponentsAction(false, (int)TextStatusMessage.buttonJCDLErase);

                // The same four files that BeginDeletingArchive checks decide whether the timer
                // sequence starts at all.
                if (C_SSH_form.SFTPExist("/usr/diagConc/archive.bin", C_SSH_form.jcdlSftpClient) ||
                    C_SSH_form.SFTPExist("/usr/diagConc/archive.bin.header", C_SSH_form.jcdlSftpClient) ||
                    C_SSH_form.SFTPExist("/usr/diagConc/archive.bin.001", C_SSH_form.jcdlSftpClient) ||
                    C_SSH_form.SFTPExist("/usr/diagConc/persistentInfo.bin", C_SSH_form.jcdlSftpClient))
                {
                    BeginCursor(Settings.text_Report_115);

                    /* start refresher - to check if refrsher is running - if yes kill if, kill DiagConc - to create archive of archive - after archiving - delete temp files and create new refresher */
                    C_JCDL_form.currDownloadingState = JCDLDownloading.KillRefresher;
                    // State and action are both set before the timer is enabled, so its first tick
                    // starts at KillRefresher with the delete path already chosen.
                    C_JCDL_form.currJCDLAction = JCDLAction.DeleteArchive;

                    DisEnableJCDLTimer(true);
                }
                else
                {
                    SetJCDLComponentsAction(true, (int)TextStatusMessage.buttonJCDLErase);
                    MessageBox.Show(Settings.text_Report_112, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Button for update JCDL from file.7z
        /// </summary>
        private void buttonUpdateJCDL_Click(object sender, EventArgs e)
        {
            string fileName = "";
            string folderPath = "";

            openJCDLFileDialog.InitialDirectory = @"C:\";
            openJCDLFileDialog.Filter = "7zip files (*.7z)|*.7z|All Files (*.*)|*.*";
            openJCDLFileDialog.FilterIndex = 1;


            try
            {
                if (openJCDLFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The chosen path is split into file name and folder, because SFTPUploadFile
                    // takes the local folder and the file name as separate arguments.
                    fileName = Path.GetFileName(openJCDLFileDialog.FileName);
                    folderPath = Path.GetDirectoryName(openJCDLFileDialog.FileName);
                    // An existing file of the same name under /var/aksum/ is deleted first, while
                    // the upload itself goes to /mnt/card/akpkg.
                    if (C_SSH_form.SFTPExist("/var/aksum/" + fileName, C_SSH_form.jcdlSftpClient))
                        C_SSH_form.SFTPDeleteFile("/var/aksum/" + fileName, C_SSH_form.jcdlSftpClient);
                    if (C_SSH_form.SFTPUploadFile("/mnt/card/akpkg", folderPath, fileName, true, C_SSH_form.jcdlSftpClient))
                        MessageBox.Show(Settings.text_Report_205a + " " + fileName + " " + Settings.text_Report_205b, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show(Settings.text_Report_206, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            catch (Exception ex)
            {
                // Any exception from the dialog or the SFTP calls is written to bug_list.xml in
                // dataPath with a stack trace of this frame, and then the upload failure message
                // is shown.
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + "\\bug_list.xml", stackTrace, true, true, ex.ToString());
                MessageBox.Show(Settings.text_Report_206, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Button for create access.xml
        /// </summary>
        private void CreateAccessArchive(object sender, EventArgs e)
        {
            // createAccess becomes true when no archiveAccess.xml exists yet, or when the user
            // agreed and both old files were deleted. Answering No leaves it false, so nothing is
            // created and only the button is enabled again.
            bool createAccess = false;
            // The button stays disabled for the whole method and is enabled again at its end on
            // every path.
            SetJCDLComponentsAction(false, (int)TextStatusMessage.buttonJCDLErase);

            if (C_SSH_form.SFTPExist("/usr/diagConc/archiveAccess.xml", C_SSH_form.jcdlSftpClient))
            {
                DialogResult dialogResult = MessageBox.Show(Settings.text_Report_162, Settings.text_Title_2, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (dialogResult == DialogResult.Yes)
                {
                    // The signature is deleted only after the XML is deleted successfully; a
                    // failure at either step leaves createAccess false and no new file is created.
                    if (C_SSH_form.SFTPDeleteFile("/usr/diagConc/archiveAccess.xml", C_SSH_form.jcdlSftpClient))
                    {
                        if (C_SSH_form.SFTPDeleteFile("/usr/diagConc/archiveAccess.xml.sig", C_SSH_form.jcdlSftpClient))
                        {
                            createAccess = true;
                        }
                        else
                        {
                            MessageBox.Show(Settings.text_Report_103, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Settings.text_Report_103, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                createAccess = true;
            }

            if (createAccess)
            {
                // Each step runs only if the previous one succeeded, and the first failing step
                // picks the message: 129 for creating the XML, 128 for signing it, 127 for either
                // upload. The .sig file is made locally from archiveAccess.xml and RK.xml in the
                // application folder. Both files are then uploaded to /usr/diagConc.
                BeginCursor(Settings.text_Report_163);
                /* Create accessArchive.xml */
                if (C_JCDL_form.CreateAccess(Settings.dataPath + "\\archiveAccess.xml"))
                {
                    /* Hash accessArchive.xml */
                    if (C_JCDL_form.HashXMLFile(Settings.dataPath + @"\archiveAccess.xml", Settings.applicationPath + @"\RK.xml", Settings.dataPath + @"\archiveAccess.xml.sig"))
                    {
                        /* Upload file archiveAccess.xml */
                        if (C_SSH_form.SFTPUploadFile("/usr/diagConc", Settings.dataPath, "archiveAccess.xml", true, C_SSH_form.jcdlSftpClient))
                        {
                            /* Upload file archiveAccess.xml.sig */
                            if (C_SSH_form.SFTPUploadFile("/usr/diagConc", Settings.dataPath, "archiveAccess.xml.sig", true, C_SSH_form.jcdlSftpClient))
                            {
                                // The success message appears only when the "HD" record is also
                                // added. If that call fails, no message is shown.
                                if (C_JCDL_form.CreateAccessInformation("HD", C_SSH_form))
                                {
                                    MessageBox.Show(Settings.text_Report_126, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            else
                            {
                                MessageBox.Show(Settings.text_Report_127, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            MessageBox.Show(Settings.text_Report_127, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Settings.text_Report_128, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show(Settings.text_Report_129, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // StopCursor is called only inside this block because BeginCursor was only called
                // there.
                StopCursor();
            }
            SetJCDLComponentsAction(true, (int)TextStatusMessage.buttonJCDLErase);
        }

        /// <summary>
        /// Button and menu "Connect": opens SFTP, checks and shows the unit's archive info, or
        /// disconnects when connected.
        /// </summary>
        private void ConnectJCDL(object sender, EventArgs e)
        {
            // With SFTPconnected set, the button disconnects; otherwise it connects. The flag is
            // cleared before the tick is called, which sends the tick into its silent reset
            // branch, so a disconnect the user asked for shows no connection-lost message.
            if (C_SSH_form.SFTPconnected)
            {
                C_SSH_form.SFTPconnected = false;
                C_SSH_form.SFTPClose(C_SSH_form.jcdlSftpClient);
                // The connection timer's reset for a unit that is not connected runs at once.
                timerSSHConnection_Tick(sender, e);
            }
            // An aborted download may have connected the client again after the drop was shown.
            else if (C_SSH_form.jcdlSftpClient.IsConnected || C_SSH_form.SFTPOpen(C_SSH_form.jcdlSftpClient))
            {
                // SFTPconnected is the flag that timerSSHConnection_Tick compares with IsConnected
                // to tell a dropped connection from a deliberate disconnect.
                C_SSH_form.SFTPconnected = true;
                // The tab stays on the unit until it is disconnected.
                allowSwitchTab = false;
                // Case 7 clears the information box, so it runs before the information is shown.
                SetJCDLComponentsAction(false, 7);
                // archiveInfoFile is shown only when DownloadJCDLArchiveInfo returns 0. Otherwise
                // the tab stays connected without archive information.
                if (DownloadJCDLArchiveInfo(archiveInfoFile) == 0)
                {
                    SetJCDLInformation(archiveInfoFile);
                }
                // The update timer (with 300) and the connect controls are set whether or not the
                // information was read.
                DisEnableUpdateTimerSFTP(true, 300);
                SetJCDLComponentsAction(true, (int)TextStatusMessage.jcdlConnect);
            }
            else
            {
                MessageBox.Show(Settings.text_Report_157, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Button "Download": asks the folder and starts the download sequence of timerJCDL. While
        /// the sequence shows the button as close, the button aborts the download thread.
        /// </summary>
        private void DownloadJCDLArchive(object sender, EventArgs e)
        {
            // Any state other than NoneAction means a sequence is running. A click then only
            // aborts the download thread if it is alive and never starts a second run.
            if (C_JCDL_form.currDownloadingState != JCDLDownloading.NoneAction)
            {
                if (threadDownloadArchive != null && threadDownloadArchive.IsAlive)
                    threadDownloadArchive.Abort();
                return;
            }

            // The dialog opens at the last chosen folder, and the new choice is kept in
            // LastJCDLPath for the next time.
            Folder_Browser_Dialog_diagnostic_data.SelectedPath = LastJCDLPath;
            Folder_Browser_Dialog_diagnostic_data.Description = Settings.text_Title_5;
            if (Folder_Browser_Dialog_diagnostic_data.ShowDialog() == DialogResult.OK)
            {
                LastJCDLPath = Folder_Browser_Dialog_diagnostic_data.SelectedPath;
                // PathForJCDLArchive is read later, when BeginDownloading passes it to the
                // download thread.
                C_JCDL_form.PathForJCDLArchive = LastJCDLPath;
                C_JCDL_form.currJCDLAction = JCDLAction.DownloadArchive;
                // As with erase, action and state are set before the timer is enabled, so the
                // first tick sees the download path.
                C_JCDL_form.currDownloadingState = JCDLDownloading.KillRefresher;
                BeginCursor(Settings.text_Report_116);
                DisEnableJCDLTimer(true);
            }
        }
        #endregion

        #region Menu
        /// <summary>
        /// Open Terminal forms
        /// </summary>
        private void ShowTerminalForm_Click(object sender, EventArgs e)
        {
            JCDL_console_form TerminalForm = new JCDL_console_form(this.C_SSH_form);
            TerminalForm.ShowDialog();
            // Forms shown with ShowDialog are not disposed when closed, so Dispose is called after
            // the dialog returns; the other menu dialogs below do the same.
            TerminalForm.Dispose();
        }

        /// <summary>
        /// Open checkForm class - to check archive and logs
        /// </summary>
        private void CheckDiagConc(object sender, EventArgs e)
        {
            // CheckForm receives both the SSH object and the JCDL object.
            CheckForm checkForm = new CheckForm(this.C_SSH_form, this.C_JCDL_form);
            checkForm.ShowDialog();
            checkForm.Dispose();
        }

        /// <summary>
        /// for menu check necessaly files
        /// </summary>
        private void kontrolaPotřebnýchSouborůToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This handler and MenuCheckNecessaryFiles make the same call with the same arguments.
            C_JCDL_form.CheckNecessaryFiles(C_SSH_form, true, true, false);
        }

        /// <summary>
        /// For menu check necessaly files
        /// </summary>
        private void MenuCheckNecessaryFiles(object sender, EventArgs e)
        {
            C_JCDL_form.CheckNecessaryFiles(C_SSH_form, true, true, false);
        }
        
        /// <summary>
        /// Restart JCDL
        /// </summary>
        private void RestartJCDL(object sender, EventArgs e)
        {
            string tempStr = "";
            int tempInt = 0;

            DialogResult dialogResult = MessageBox.Show(Settings.text_Report_207, Settings.text_Title_2, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (dialogResult == DialogResult.Yes)
            {
                // A restart is sent only while the SFTP client is connected; otherwise
                // text_Report_204 is shown.
                if (C_SSH_form.jcdlSftpClient.IsConnected)
                {
                    // usersRestart marks the coming drop as expected. SFTPconnected is left true
                    // here, so the next timerSSHConnection tick finds the client disconnected,
                    // takes its drop branch and shows text_Report_203 instead of the
                    // lost-connection error.
                    usersRestart = true;
                    ClearJCDLInformation();
                    SetJCDLComponentsAction(false, (int)TextStatusMessage.jcdlConnect);
                    // The SFTP client is disconnected and the connect controls are reset before
                    // the reboot command is sent through SSHToDoCommand.
                    C_SSH_form.jcdlSftpClient.Disconnect();
                    menu_3_2.Text = Settings.text_menu_3_2a;
                    btnConnectJCDL.Text = Settings.text_jcdl_connect;
                    C_SSH_form.SSHToDoCommand("sudo reboot", ref tempStr, ref tempInt);
                }
                else
                {
                    MessageBox.Show(Settings.text_Report_204, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Calling settings JCDL form
        /// </summary>
        private void SetJCDLSettings(object sender, EventArgs e)
        {
            JCDLSettings_form JCDLSettingsForm = new JCDLSettings_form(C_SSH_form, C_Login_form, this.loadedUserSettings, this.loadedConfFile);
            JCDLSettingsForm.ShowDialog();
            JCDLSettingsForm.Dispose();
        }

        /// <summary>
        /// Menu "Set date and time": Date_form sends the new time to the unit and stops the cursor.
        /// </summary>
        private void SetDateTimeJCDL(object sender, EventArgs e)
        {
            // The cursor runs for the whole time the date dialog is open. StopCursor is called
            // here after the dialog closes.
            BeginCursor(Settings.text_Report_161);
            Date_form dateForm = new Date_form(C_SSH_form, this);
            dateForm.ShowDialog();
            dateForm.Dispose();
            StopCursor();
        }

        /// <summary>
        /// time on server
        /// </summary>
        private void ShowDateTime(object sender, EventArgs e)
        {
            string resultString = "";
            int tempInt = 0;

            // The unit's own date command formats its clock as day.month.year
            // hours:minutes:seconds. The output is appended to text_Report_158 as returned.
            if (C_SSH_form.SSHToDoCommand("date \"+%d.%m.%Y %H:%M:%S\"", ref resultString, ref tempInt))
            {
                MessageBox.Show(Settings.text_Report_158 + resultString, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(Settings.text_Report_159, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        /// <summary>
        /// This runs on each connection timer tick and also when ConnectJCDL calls it directly.
        /// Nothing happens while jcdlSftpClient is null.
        /// </summary>
        private void timerSSHConnection_Tick(object sender, EventArgs e)
        {
            if (C_SSH_form.jcdlSftpClient != null)
            {
                // Two cases reset the UI. If the flag says connected but the client has dropped,
                // the reset also shows a message. If the flag says not connected, the reset is
                // silent and repeats on every tick that runs.
                if (C_SSH_form.SFTPconnected)
                {
                    if (!C_SSH_form.jcdlSftpClient.IsConnected)
                    {
                        DisEnableUpdateTimerSFTP(false, 300);
                        C_SSH_form.SFTPconnected = false;
                        allowSwitchTab = true;
                        ClearJCDLInformation();
                        SetJCDLComponentsAction(false, (int)TextStatusMessage.jcdlConnect);       // JCDL CONNECT
                        menu_3_2.Text = Settings.text_menu_3_2a;
                        btnConnectJCDL.Text = Settings.text_jcdl_connect;
                        // usersRestart is cleared before its message, so only the drop right after
                        // RestartJCDL gets the restart text. Any other drop shows text_Report_169.
                        if (usersRestart)
                        {
                            usersRestart = false;
                            MessageBox.Show(Settings.text_Report_203, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(Settings.text_Report_169, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else
                {
                    // This reset also runs from ConnectJCDL right after a user disconnect. Setting
                    // allowSwitchTab to true lets the user leave the tab again.
                    DisEnableUpdateTimerSFTP(false, 300);
                    C_SSH_form.SFTPconnected = false;
                    allowSwitchTab = true;
                    ClearJCDLInformation();
                    SetJCDLComponentsAction(false, (int)TextStatusMessage.jcdlConnect);       // JCDL CONNECT
                    menu_3_2.Text = Settings.text_menu_3_2a;
                    btnConnectJCDL.Text = Settings.text_jcdl_connect;
                }
            }
        }
    }
}
