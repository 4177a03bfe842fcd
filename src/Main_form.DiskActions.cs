/*
 * Runs the main form's disk buttons and timers: three kinds of format, a data copy, cancel, a
 * header parse and the disk-list refresh. The format and copy handlers share one path. They map
 * the selected list row to a disk index with FindIndexDisk, gate it by licence, confirm with the
 * user, and reset the progress and mode flags on C_Diagnostic_downloader_form. They then wait for
 * workingWithMemory to clear, claim it, and start FormatData or SaveData on a background thread
 * with the disk index as its only argument. The worker gets just the index, so the kind of action
 * travels in the shared flags, and Cancel_disk_action reaches it through UserCanceled. The two
 * timers re-read the disk list and the selected disk's header.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Management;

namespace Diagnostic_downloader
{
    public partial class Main_form : Form
    {
        #region button

        /// <summary>
        /// Format all memory(data and reader header)
        /// </summary>
        private void Format_all_memory(object sender, EventArgs e)
        {
            //variables
            int indexSelectedDisk = -1;
            // Counts the 100 ms sleeps of the workingWithMemory wait further down; only one of the
            // two branches that use it runs per click.
            int counterDiskSleep = 0;
            // Set to true by the licence gate below; it stays false only when the disk holds an
            // archive whose application is not "Neexistuje" and matches no licensed application.
            bool allowContinue = false;

            //chceck selected disk  
            if (listBox_all_disk.SelectedIndex >= 0)
            {
                // FindIndexDisk turns the row's text into an index into the per-disk arrays such
                // as diskFoundedArchive and CALDANIADiskApplication; -1 means no match and ends in
                // report 166.
                indexSelectedDisk = C_Diagnostic_downloader_form.FindIndexDisk(listBox_all_disk.SelectedItem.ToString());
                if (indexSelectedDisk != -1)
                {

                    //chceck application of disk -> if is diagnostic device
                    if (C_Diagnostic_downloader_form.diskFoundedArchive[indexSelectedDisk])
                    {
                        //if is not initialize
                        if (C_Diagnostic_downloader_form.CALDANIADiskApplication[indexSelectedDisk].Equals("Neexistuje"))
                        {
                            // An archive whose application is the literal "Neexistuje" passes
                            // without any licence check.
                            allowContinue = true;
                        }
                        else
                        //by application - denied diagnostic devices from data- - > licence
                        {
                            // Licence gate: the disk passes when its application string contains
                            // any licensed entry as a substring. Example: application "AB-2" with
                            // the entries "XY" and "AB" passes on the second entry. With
                            // licenceCountApplication at 0, no disk with an application passes.
                            // The loop does not stop at the first match, so all entries are
                            // checked either way.
                            for (int index = 0; index < User.licenceCountApplication; index++)
                            {
                                if (C_Diagnostic_downloader_form.CALDANIADiskApplication[indexSelectedDisk].Contains(User.licenceApplication[index]))
                                {
                                    allowContinue = true;
                                }
                            }
                        }
                    }
                    else
                        allowContinue = true;



                        // Disks without a found archive arrive here with allowContinue already
                        // true. A refused licence goes to report 164 and leaves the timers
                        // untouched, because nothing below has run yet.
                        if (allowContinue)
                    {

                        // In this handler the header-read timer is switched off before any dialog
                        // opens. The declined and error paths further down call it again with
                        // true.
                        DisEnableDiLReadHeaderTimerJDLG(false);
                        //set panel
                        SetDefaultParsePanel();

                        //check / fill - identification swItem... for format - PROD(semi)automatic
                        if (Automatic_fill)
                        {
                            // When automatic recognition fails, answering No to report 67 runs
                            // AutomaticFillIdentification, and Yes keeps the identification as it
                            // stands. Either way CheckInformationForFormating below decides
                            // whether formatting may go on.
                            if (!AutomaticRecognitionIdentification())
                            {
                                if (MessageBox.Show(Settings.text_Report_67, Settings.text_Title_2, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                                {
                                    //semiautomatic set
                                    AutomaticFillIdentification();
                                }
                            }
                        }

                        //check if can formating
                        if (C_Diagnostic_downloader_form.CheckInformationForFormating(loadedConfFile))
                        {
                            // Final confirmation with report 14; answering No only restores the
                            // header timer.
                            if (MessageBox.Show(Settings.text_Report_14, Settings.text_Title_2, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                //values
                                C_Diagnostic_downloader_form.endFormating = false;
                                // Progress and mode flags are written before the index check
                                // below, so a rejected index still leaves them changed.
                                C_Diagnostic_downloader_form.finishedPercent = 0;
                                status_ProgressBar_finished_percent.Value = 0;
                                // Cleared so that a cancel from an earlier action cannot stop this
                                // one; only Cancel_disk_action sets it to true.
                                C_Diagnostic_downloader_form.UserCanceled = false;
                                // The mode pair is true/false for this all-memory format,
                                // false/false for the data-only format and false/true for the
                                // header-only format. FormatData gets the same argument in all
                                // three cases.
                                C_Diagnostic_downloader_form.formatAllMemory = true;
                                C_Diagnostic_downloader_form.formatOnlyHeader = false;
                                // The percentage text and the progress bar start from zero before
                                // any worker exists.
                                WriteToStatusLine((int)STATUS_BAR.FINISHED_PERCENT, "000 %");
                                WriteToStatusLine((int)STATUS_BAR.ACTION, Settings.text_status_action + Settings.text_action_1);

                                // Index 0 passed the -1 check above but is refused here. So is a
                                // row whose listboxDeviceIndex entry names another disk than
                                // FindIndexDisk returned; both end in report 15. Example: row 2
                                // maps through listboxDeviceIndex to 5 and FindIndexDisk also
                                // returns 5, so the format goes on.
                                if (indexSelectedDisk > 0 && C_Diagnostic_downloader_form.listboxDeviceIndex[listBox_all_disk.SelectedIndex] == indexSelectedDisk)
                                {
                                    //set all loaded info before - because return error at proceDataFormat etc.
                                    C_Diagnostic_downloader_form.SetDiskInformation(C_Diagnostic_downloader_form, indexSelectedDisk);

                                    //cchect if found archive
                                    if (!C_Diagnostic_downloader_form.diskFoundedArchive[indexSelectedDisk])
                                    {
                                        // Report 47 asks before formatting a disk with no found
                                        // archive. This branch sets LastActionWithDiLDisk to false
                                        // and, unlike the archive branch, does not call
                                        // DisEnableHardDiskCountTimerJDLG.
                                        if (MessageBox.Show(Settings.text_Report_47, Settings.text_Title_2, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                                        {
                                            //close timer
                                            DisEnableDiLReadHeaderTimerJDLG(false);

                                            //wait for workimg/close workingWithDisk
                                            while (C_Diagnostic_downloader_form.workingWithMemory && counterDiskSleep <= 100)
                                            {
                                                // Each pass blocks the handler's thread for 100 ms.
                                                // The loop ends when workingWithMemory clears or
                                                // when counterDiskSleep reaches 101, after at most
                                                // about 10.1 s.
                                                Thread.Sleep(100);
                                                counterDiskSleep++;
                                            }
                                            // A count of 100 or more ends the action with report
                                            // 79. The return comes before workingWithMemory is
                                            // claimed, so the action that holds it keeps it.
                                            if (counterDiskSleep >= 100)
                                            {
                                                MessageBox.Show(Settings.text_Report_79, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                return;
                                            }

                                            // The memory is claimed on the handler's thread before
                                            // the worker starts. This is the flag that the waits
                                            // in the format and copy handlers poll.
                                            C_Diagnostic_downloader_form.workingWithMemory = true;
                                            C_Diagnostic_downloader_form.LastActionWithDiLDisk = false;
                                            DisEnableDiLReadHeaderTimerJDLG(false);
                                            // The update timer is switched on as the worker
                                            // starts, the opposite of the disk timers beside it.
                                            DisEnableUpdateTimerJDLG(true);
                                            BeginCursor(Settings.text_Report_119);
                                            // The second argument matches LastAction for the
                                            // formats: 3 here and 4 for the other two. Both kinds
                                            // of copy use 1.
                                            DisEnAbledComponentsForJDLGAction(false, 3);
                                            // FormatData runs as a ParameterizedThreadStart, so
                                            // the disk index reaches it boxed as object through
                                            // Start. IsBackground means the thread does not keep
                                            // the process alive on exit.
                                            t_format = new Thread(new ParameterizedThreadStart(C_Diagnostic_downloader_form.FormatData));
                                            t_format.IsBackground = true;
                                            // All three format handlers give their thread this
                                            // same name.
                                            t_format.Name = "Thread_for_format_all_dats";
                                            // The info-box line names the disk by its
                                            // CALDANIADiskDescription entry, at the same index
                                            // that is passed to the thread.
                                            WriteReportToInfoBox("Action - Format all memory for - " + C_Diagnostic_downloader_form.CALDANIADiskDescription[indexSelectedDisk], true);

                                            //for end operation 
                                            C_Diagnostic_downloader_form.LastAction = 3;
                                            // LastAction is written before Start, so it is in
                                            // place by the time the thread runs.
                                            t_format.Start(indexSelectedDisk);
                                        }
                                        else
                                            DisEnableDiLReadHeaderTimerJDLG(true);
                                    }
                                    else
                                    {
                                        //close timer
                                        DisEnableDiLReadHeaderTimerJDLG(false);

                                        //wait for workimg/close workingWithDisk
                                        while (C_Diagnostic_downloader_form.workingWithMemory && counterDiskSleep <= 100)
                                        {
                                            // Same bounded wait as above: up to 101 sleeps of 100
                                            // ms.
                                            Thread.Sleep(100);
                                            counterDiskSleep++;
                                        }
                                        if (counterDiskSleep >= 100)
                                        {
                                            // Report 79 when the wait ran out; nothing has been
                                            // claimed at this point.
                                            MessageBox.Show(Settings.text_Report_79, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            return;
                                        }

                                        // With an archive found, the memory is claimed here
                                        // without a second question.
                                        C_Diagnostic_downloader_form.workingWithMemory = true;
                                        // This branch sets LastActionWithDiLDisk to true and
                                        // switches off the hard-disk-count timer, where the
                                        // no-archive branch sets false and leaves that timer
                                        // alone.
                                        C_Diagnostic_downloader_form.LastActionWithDiLDisk = true;
                                        DisEnableHardDiskCountTimerJDLG(false);
                                        DisEnableUpdateTimerJDLG(true);
                                        // Same control mode 3 as the other branch; BeginCursor
                                        // follows it here rather than preceding it.
                                        DisEnAbledComponentsForJDLGAction(false, 3);
                                        BeginCursor(Settings.text_Report_119);
                                        t_format = new Thread(new ParameterizedThreadStart(C_Diagnostic_downloader_form.FormatData));
                                        t_format.IsBackground = true;
                                        t_format.Name = "Thread_for_format_all_dats";
                                        WriteReportToInfoBox("Action - Format all memory for - " + C_Diagnostic_downloader_form.CALDANIADiskDescription[indexSelectedDisk], true);

                                        //for end operation 
                                        C_Diagnostic_downloader_form.LastAction = 3;
                                        // Same start as the no-archive branch, with the disk index
                                        // as the thread argument.
                                        t_format.Start(indexSelectedDisk);
                                    }
                                }
                                else
                                {
                                    // On the report 15 path the flags written above stay as they
                                    // are, and only the header timer is restored.
                                    DisEnableDiLReadHeaderTimerJDLG(true);
                                    MessageBox.Show(Settings.text_Report_15, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            else
                                DisEnableDiLReadHeaderTimerJDLG(true);
                        }
                        else
                        {
                            // Report 39 shows that CheckInformationForFormating refused the loaded
                            // configuration in loadedConfFile.
                            DisEnableDiLReadHeaderTimerJDLG(true);
                            MessageBox.Show(Settings.text_Report_39, Settings.text_Title_3, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                    }
                    else
                        MessageBox.Show(Settings.text_Report_164, Settings.text_Title_3, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                    MessageBox.Show(Settings.text_Report_166, Settings.text_Title_3, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
                MessageBox.Show(Settings.text_Report_165, Settings.text_Title_3, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Format only usefull data
        /// </summary>
        private void Format_only_useful_data(object sender, EventArgs e)
        {
            //variables
            int indexSelectedDisk = -1;
            // Counts the 100 ms sleeps of the wait further down, as in Format_all_memory.
            int counterDiskSleep = 0;
            bool allowContinue = false;


            //chceck selected disk  
            if (listBox_all_disk.SelectedIndex >= 0)
            {
                // Same row lookup, with -1 ending in report 166.
                indexSelectedDisk = C_Diagnostic_downloader_form.FindIndexDisk(listBox_all_disk.SelectedItem.ToString());
                if (indexSelectedDisk != -1)
                {
                    //chceck application of disk -> if is diagnostic device
                    if (C_Diagnostic_downloader_form.diskFoundedArchive[indexSelectedDisk])
                    {
                        //if is not initialize
                        if (C_Diagnostic_downloader_form.CALDANIADiskApplication[indexSelectedDisk].Equals("Neexistuje"))
                        {
                            // An archive whose application is "Neexistuje" passes without a
                            // licence check.
                            allowContinue = true;
                        }
                        else
                        //by application - denied diagnostic devices from data- - > licence
                        {
                            // Same substring licence gate as in Format_all_memory; with no
                            // licensed entries, no disk with an application passes.
                            for (int index = 0; index < User.licenceCountApplication; index++)
                            {
                                if (C_Diagnostic_downloader_form.CALDANIADiskApplication[indexSelectedDisk].Contains(User.licenceApplication[index]))
                                {
                                    allowContinue = true;
                                }
                            }
                        }
                    }
                    else
                        allowContinue = true;

                        // Unlike Format_all_memory, this handler leaves the header timer running
                        // until the archive check below, yet its error paths still call
                        // DisEnableDiLReadHeaderTimerJDLG with true.
                        if (allowContinue)
                    {
                        //set panel
                        SetDefaultParsePanel();

                        //check / fill - identification swItem... for format - PROD(semi)automatic
                        if (Automatic_fill)
                        {
                            // No to report 67 runs AutomaticFillIdentification; Yes keeps the
                            // identification unchanged.
                            if (!AutomaticRecognitionIdentification())
                            {
                                if (MessageBox.Show(Settings.text_Report_67, Settings.text_Title_2, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                                {
                                    //semiautomatic set
                                    AutomaticFillIdentification();
                                }
                            }
                        }

                        //check if can formating
                        if (C_Diagnostic_downloader_form.CheckInformationForFormating(loadedConfFile))
                        {
                            // Same report 14 confirmation as the all-memory format, shown with a
                            // warning icon.
                            if (MessageBox.Show(Settings.text_Report_14, Settings.text_Title_2, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                            {
                                //values
                                C_Diagnostic_downloader_form.endFormating = false;
                                C_Diagnostic_downloader_form.finishedPercent = 0;
                                status_ProgressBar_finished_percent.Value = 0;
                                C_Diagnostic_downloader_form.UserCanceled = false;
                                // false/false is this handler's mode. LastAction 4 below is shared
                                // with the header-only format, so formatOnlyHeader is the flag
                                // that tells the two apart.
                                C_Diagnostic_downloader_form.formatAllMemory = false;
                                C_Diagnostic_downloader_form.formatOnlyHeader = false;
                                WriteToStatusLine((int)STATUS_BAR.FINISHED_PERCENT, "000 %");
                                // The status line uses text_action_2, which the header-only format
                                // uses as well.
                                WriteToStatusLine((int)STATUS_BAR.ACTION, Settings.text_status_action + Settings.text_action_2);

                                // Same cross-check as the all-memory format: index 0, or a
                                // listboxDeviceIndex entry naming another disk, ends in report 15.
                                if (indexSelectedDisk > 0 && C_Diagnostic_downloader_form.listboxDeviceIndex[listBox_all_disk.SelectedIndex] == indexSelectedDisk)
                                {
                                    //set all loaded info before - because return error at proceDataFormat etc.
                                    C_Diagnostic_downloader_form.SetDiskInformation(C_Diagnostic_downloader_form, indexSelectedDisk);

                                    //cchect if found archive
                                    if (!C_Diagnostic_downloader_form.diskFoundedArchive[indexSelectedDisk])
                                    {
                                        // A disk with no found archive is refused with report 77.
                                        // Only the all-memory format offers to go on after report
                                        // 47.
                                        DisEnableDiLReadHeaderTimerJDLG(true);
                                        MessageBox.Show(Settings.text_Report_77, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    else
                                    {
                                        //close timer
                                        DisEnableDiLReadHeaderTimerJDLG(false);

                                        //wait for workimg/close workingWithDisk
                                        while (C_Diagnostic_downloader_form.workingWithMemory && counterDiskSleep <= 100)
                                        {
                                            // Bounded wait: up to 101 sleeps of 100 ms, about 10.1
                                            // s at most.
                                            Thread.Sleep(100);
                                            counterDiskSleep++;
                                        }
                                        // A count of 100 or more ends in report 79 before the
                                        // memory is claimed.
                                        if (counterDiskSleep >= 100)
                                        {
                                            MessageBox.Show(Settings.text_Report_79, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            return;
                                        }

                                        // Only disks with a found archive reach this point, so
                                        // LastActionWithDiLDisk is always set to true here.
                                        C_Diagnostic_downloader_form.workingWithMemory = true;
                                        C_Diagnostic_downloader_form.LastActionWithDiLDisk = true;
                                        DisEnableHardDiskCountTimerJDLG(false);
                                        DisEnableUpdateTimerJDLG(true);
                                        // Control mode 4, the same number as LastAction below.
                                        DisEnAbledComponentsForJDLGAction(false, 4);
                                        BeginCursor(Settings.text_Report_119);
                                        // Same FormatData and the same index argument as the other
                                        // formats; the mode flags set above are what differ.
                                        t_format = new Thread(new ParameterizedThreadStart(C_Diagnostic_downloader_form.FormatData));
                                        t_format.IsBackground = true;
                                        // The thread keeps the all-memory thread name.
                                        t_format.Name = "Thread_for_format_all_dats";
                                        WriteReportToInfoBox("Action - Format only data for - " + C_Diagnostic_downloader_form.CALDANIADiskDescription[indexSelectedDisk], true);

                                        //for end operation 
                                        C_Diagnostic_downloader_form.LastAction = 4;
                                        // LastAction 4 is set before Start, as in the other
                                        // handlers.
                                        t_format.Start(indexSelectedDisk);
                                    }
                                }
                                else
                                {
                                    // Report 15: the flags written above stay changed, and only
                                    // the header timer is restored.
                                    DisEnableDiLReadHeaderTimerJDLG(true);
                                    MessageBox.Show(Settings.text_Report_15, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            else
                                DisEnableDiLReadHeaderTimerJDLG(true);
                        }
                        else
                        {
                            // Report 39 when CheckInformationForFormating refuses loadedConfFile.
                            DisEnableDiLReadHeaderTimerJDLG(true);
                            MessageBox.Show(Settings.text_Report_39, Settings.text_Title_3, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                        MessageBox.Show(Settings.text_Report_164, Settings.text_Title_3, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                    MessageBox.Show(Settings.text_Report_166, Settings.text_Title_3, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
                MessageBox.Show(Settings.text_Report_165, Settings.text_Title_3, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Format only header
        /// </summary>
        private void Format_only_header(object sender, EventArgs e)
        {

            //variables
            int indexSelectedDisk = -1;
            // Counts the 100 ms sleeps of the wait below.
            int counterDiskSleep = 0;
            bool allowContinue = false;

            //chceck selected disk  
            if (listBox_all_disk.SelectedIndex >= 0)
            {

                // Same lookup, licence gate and checks as the other two formats. It differs only
                // in formatOnlyHeader, its info text and having no BeginCursor call.
                indexSelectedDisk = C_Diagnostic_downloader_form.FindIndexDisk(listBox_all_disk.SelectedItem.ToString());
                if (indexSelectedDisk != -1)
                {
                    //chceck application of disk -> if is diagnostic device
                    if (C_Diagnostic_downloader_form.diskFoundedArchive[indexSelectedDisk])
                    {
                        //if is not initialize
                        if (C_Diagnostic_downloader_form.CALDANIADiskApplication[indexSelectedDisk].Equals("Neexistuje"))
                        {
                            allowContinue = true;
                        }
                        else
                        //by application - denied diagnostic devices from data- - > licence
                        {
                            for (int index = 0; index < User.licenceCountApplication; index++)
                            {
                                // Substring match against each licensed entry, as in the other
                                // handlers.
                                if (C_Diagnostic_downloader_form.CALDANIADiskApplication[indexSelectedDisk].Contains(User.licenceApplication[index]))
                                {
                                    allowContinue = true;
                                }
                            }
                        }
                    }
                    else
                        allowContinue = true;

                        // As in the data-only format, the header timer stays on until the archive
                        // check below.
                        if (allowContinue)
                    {
                        //set panel
                        SetDefaultParsePanel();

                        //check / fill - identification swItem... for format
                        if (Automatic_fill)
                        {
                            // No to report 67 runs AutomaticFillIdentification; Yes keeps the
                            // identification unchanged.
                            if (!AutomaticRecognitionIdentification())
                            {
                                if (MessageBox.Show(Settings.text_Report_67, Settings.text_Title_2, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                                {
                                    //semiautomatic set
                                    AutomaticFillIdentification();
                                }
                            }
                        }

                        //check if can formating
                        if (C_Diagnostic_downloader_form.CheckInformationForFormating(loadedConfFile))
                        {
                            // Report 14 confirmation; No restores the header timer.
                            if (MessageBox.Show(Settings.text_Report_14, Settings.text_Title_2, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                            {
                                //values
                                C_Diagnostic_downloader_form.endFormating = false;
                                C_Diagnostic_downloader_form.finishedPercent = 0;
                                status_ProgressBar_finished_percent.Value = 0;
                                C_Diagnostic_downloader_form.UserCanceled = false;
                                C_Diagnostic_downloader_form.formatAllMemory = false;
                                // formatOnlyHeader true with formatAllMemory false is the
                                // header-only mode. It is the only handler that sets
                                // formatOnlyHeader to true.
                                C_Diagnostic_downloader_form.formatOnlyHeader = true;
                                WriteToStatusLine((int)STATUS_BAR.FINISHED_PERCENT, "000 %");
                                // The status line reuses text_action_2, the same text as the
                                // data-only format.
                                WriteToStatusLine((int)STATUS_BAR.ACTION, Settings.text_status_action + Settings.text_action_2);

                                // Index 0, or a row whose listboxDeviceIndex entry names another
                                // disk, ends in report 15.
                                if (indexSelectedDisk > 0 && C_Diagnostic_downloader_form.listboxDeviceIndex[listBox_all_disk.SelectedIndex] == indexSelectedDisk)
                                {
                                    //set all loaded info before - because return error at proceDataFormat etc.
                                    C_Diagnostic_downloader_form.SetDiskInformation(C_Diagnostic_downloader_form, indexSelectedDisk);

                                    //cchect if found archive
                                    if (!C_Diagnostic_downloader_form.diskFoundedArchive[indexSelectedDisk])
                                    {
                                        // Report 77 refuses a disk with no found archive.
                                        DisEnableDiLReadHeaderTimerJDLG(true);
                                        MessageBox.Show(Settings.text_Report_77, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    else
                                    {
                                        //close timer
                                        DisEnableDiLReadHeaderTimerJDLG(false);

                                        //wait for workimg/close workingWithDisk
                                        while (C_Diagnostic_downloader_form.workingWithMemory && counterDiskSleep <= 100)
                                        {
                                            // Up to 101 sleeps of 100 ms while another action
                                            // holds workingWithMemory.
                                            Thread.Sleep(100);
                                            counterDiskSleep++;
                                        }
                                        // Report 79 at a count of 100 or more; the memory is left
                                        // unclaimed.
                                        if (counterDiskSleep >= 100)
                                        {
                                            MessageBox.Show(Settings.text_Report_79, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            return;
                                        }

                                        // The memory is claimed only after the wait succeeds;
                                        // LastActionWithDiLDisk is true because only archive disks
                                        // get here.
                                        C_Diagnostic_downloader_form.workingWithMemory = true;
                                        C_Diagnostic_downloader_form.LastActionWithDiLDisk = true;
                                        DisEnableHardDiskCountTimerJDLG(false);
                                        DisEnableUpdateTimerJDLG(true);
                                        // Control mode 4, as for the data-only format, with no
                                        // BeginCursor call after it.
                                        DisEnAbledComponentsForJDLGAction(false, 4);
                                        // FormatData receives the same index argument;
                                        // formatOnlyHeader set above is what marks this run.
                                        t_format = new Thread(new ParameterizedThreadStart(C_Diagnostic_downloader_form.FormatData));
                                        t_format.IsBackground = true;
                                        t_format.Name = "Thread_for_format_all_dats";
                                        WriteReportToInfoBox("Action - Format only header for - " + C_Diagnostic_downloader_form.CALDANIADiskDescription[indexSelectedDisk], true);

                                        //for end operation 
                                        C_Diagnostic_downloader_form.LastAction = 4;
                                        // LastAction 4 is shared with the data-only format.
                                        t_format.Start(indexSelectedDisk);
                                    }
                                }
                                else
                                {
                                    // Report 15: the flags stay as written, and only the header
                                    // timer is restored.
                                    DisEnableDiLReadHeaderTimerJDLG(true);
                                    MessageBox.Show(Settings.text_Report_15, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            else
                                DisEnableDiLReadHeaderTimerJDLG(true);
                        }
                        else
                        {
                            // Report 39 when the configuration check fails.
                            DisEnableDiLReadHeaderTimerJDLG(true);
                            MessageBox.Show(Settings.text_Report_39, Settings.text_Title_3, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                        MessageBox.Show(Settings.text_Report_164, Settings.text_Title_3, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                    MessageBox.Show(Settings.text_Report_166, Settings.text_Title_3, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
                MessageBox.Show(Settings.text_Report_165, Settings.text_Title_3, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Copy all data from disk
        /// </summary>
        private void Copy_data_from_disk(object sender, EventArgs e)
        {
            //variables
            int indexSelectedDisk;
            // Becomes true only once a save folder is picked in one of the dialogs below; together
            // with the folder still existing, it gates the start of the copy.
            bool folderSelected = false;
            // Becomes true when a new working folder was picked; it triggers writing that folder
            // to the user settings file.
            bool newFolderSelected = false;
            // Set by the licence gate below.
            bool allowContinue = false;
            // Counts the 100 ms sleeps of the workingWithMemory wait.
            int counterDiskSleep = 0;
            // Created when first needed: by the catch when the settings save fails, or at the bug
            // entry near the end, which reuses it if it is already set.
            System.Diagnostics.StackTrace stackTrace = null;

            //chceck selected disk  
            if (listBox_all_disk.SelectedIndex >= 0)
            {

                // Same row lookup as the format handlers; -1 ends in report 166.
                indexSelectedDisk = C_Diagnostic_downloader_form.FindIndexDisk(listBox_all_disk.SelectedItem.ToString());
                if (indexSelectedDisk != -1)
                {
                    //chceck application of disk -> if is diagnostic device
                    if (C_Diagnostic_downloader_form.diskFoundedArchive[indexSelectedDisk])
                    {
                        //if is not initialize
                        if (C_Diagnostic_downloader_form.CALDANIADiskApplication[indexSelectedDisk].Equals("Neexistuje"))
                        {
                            allowContinue = true;
                        }
                        else
                        //by application - denied diagnostic devices from data- - > licence
                        {
                            for (int index = 0; index < User.licenceCountApplication; index++)
                            {
                                // Same substring licence gate; with no licensed entries, no disk
                                // with an application passes.
                                if (C_Diagnostic_downloader_form.CALDANIADiskApplication[indexSelectedDisk].Contains(User.licenceApplication[index]))
                                {
                                    allowContinue = true;
                                }
                            }
                        }
                    }
                    else
                        allowContinue = true;

                        // Unlike the formats, the copy runs no identification or configuration
                        // check; it goes straight to choosing a folder.
                        if (allowContinue)
                    {
                        //set panel
                        SetDefaultParsePanel();

                        // With an existing WorkingFolder, the save dialog opens there. Otherwise
                        // the user is first offered to pick a new working folder with report 16.
                        if (Directory.Exists(WorkingFolder))
                        {
                            //selected folder to save
                            Folder_Browser_Dialog_diagnostic_data.SelectedPath = WorkingFolder;
                            Folder_Browser_Dialog_diagnostic_data.Description = Settings.text_Title_5;
                            // Cancel leaves folderToSave at its previous value and folderSelected
                            // false.
                            if (Folder_Browser_Dialog_diagnostic_data.ShowDialog() == DialogResult.OK)
                            {
                                C_Diagnostic_downloader_form.folderToSave = Folder_Browser_Dialog_diagnostic_data.SelectedPath;
                                folderSelected = true;
                            }
                            else { folderSelected = false; }

                        }
                        else
                        {
                            // Yes leads to two dialogs, one for a new working folder and one for
                            // the save folder. No, or a cancelled first dialog, leads to the save
                            // dialog only.
                            if (MessageBox.Show(Settings.text_Report_16, Settings.text_Title_2, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                            {
                                //selected new folder for working files and for pc info
                                Folder_Browser_Dialog_diagnostic_data.Description = Settings.text_Title_6;
                                // SelectedPath is not set first in this branch, so the dialog
                                // opens at whatever path it last held.
                                if (Folder_Browser_Dialog_diagnostic_data.ShowDialog() == DialogResult.OK)
                                {
                                    // WorkingFolder changes in memory at once; it reaches the
                                    // settings file only through the newFolderSelected block
                                    // below.
                                    WorkingFolder = Folder_Browser_Dialog_diagnostic_data.SelectedPath;
                                    newFolderSelected = true;

                                    // The save dialog only follows when this box returns OK, and
                                    // it opens in the new working folder.
                                    if (MessageBox.Show(Settings.text_Report_66, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk) == DialogResult.OK)
                                    {
                                        //selected folder to save
                                        Folder_Browser_Dialog_diagnostic_data.SelectedPath = WorkingFolder;
                                        Folder_Browser_Dialog_diagnostic_data.Description = Settings.text_Title_5;
                                        if (Folder_Browser_Dialog_diagnostic_data.ShowDialog() == DialogResult.OK)
                                        {
                                            C_Diagnostic_downloader_form.folderToSave = Folder_Browser_Dialog_diagnostic_data.SelectedPath;
                                            folderSelected = true;
                                        }
                                        else { folderSelected = false; }
                                    }
                                    else
                                        folderSelected = false;
                                }
                                else
                                {
                                    //selected folder to save
                                    Folder_Browser_Dialog_diagnostic_data.Description = Settings.text_Title_5;
                                    // SelectedPath is left as it was, so this save dialog opens at
                                    // its last path.
                                    if (Folder_Browser_Dialog_diagnostic_data.ShowDialog() == DialogResult.OK)
                                    {
                                        C_Diagnostic_downloader_form.folderToSave = Folder_Browser_Dialog_diagnostic_data.SelectedPath;
                                        folderSelected = true;
                                    }
                                    else { folderSelected = false; }
                                }
                            }
                            else
                            {
                                //selected folder to save
                                Folder_Browser_Dialog_diagnostic_data.Description = Settings.text_Title_5;
                                // Same here: without a working folder, the save dialog opens at
                                // its last path.
                                if (Folder_Browser_Dialog_diagnostic_data.ShowDialog() == DialogResult.OK)
                                {
                                    C_Diagnostic_downloader_form.folderToSave = Folder_Browser_Dialog_diagnostic_data.SelectedPath;
                                    folderSelected = true;
                                }
                                else { folderSelected = false; }
                            }

                            //save new working folder
                            if (newFolderSelected)
                            {
                                // Runs only after a new working folder was picked. If the node
                                // /sddvzUsersFile/JDLGworkingFolder is missing and
                                // SelectSingleNode gives null, the resulting exception lands in
                                // the catch.
                                try
                                {
                                    loadedUserSettings.SelectSingleNode("/sddvzUsersFile/JDLGworkingFolder").InnerText = WorkingFolder;
                                    loadedUserSettings.Save(Settings.dataPath + "\\sddvzuser.xml");
                                }
                                catch (Exception err)
                                {
                                    // A failed save is logged to bug_list.xml and reported with
                                    // report 70, but the copy still goes on with the folder
                                    // already chosen.
                                    stackTrace = new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true));
                                    BugList.AddBugToFile(Settings.dataPath + "\\bug_list.xml", stackTrace, true, true, "Error save working folder - " + err.ToString());
                                    MessageBox.Show(Settings.text_Report_70, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }

                        //close timer & wait for workingMemory
                        DisEnableDiLReadHeaderTimerJDLG(false);
                        // This wait runs before folderSelected is checked, so a cancelled dialog
                        // can still spend up to about 10.1 s here before report 65.
                        while (C_Diagnostic_downloader_form.workingWithMemory && counterDiskSleep <= 100)
                        {
                            Thread.Sleep(100);
                            counterDiskSleep++;
                        }
                        // Report 79 at a count of 100 or more; nothing has been claimed yet on
                        // this path.
                        if (counterDiskSleep >= 100)
                        {
                            MessageBox.Show(Settings.text_Report_79, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }

                        //start thread for saving - all data
                        if (folderSelected && Directory.Exists(C_Diagnostic_downloader_form.folderToSave))
                        {

                            //values
                            C_Diagnostic_downloader_form.endDownloading = false;
                            // The memory is claimed before the index check below, and released
                            // again where no copy starts.
                            C_Diagnostic_downloader_form.workingWithMemory = true;
                            // Progress is reset only once a usable folder is known.
                            C_Diagnostic_downloader_form.finishedPercent = 0;
                            status_ProgressBar_finished_percent.Value = 0;
                            WriteToStatusLine((int)STATUS_BAR.FINISHED_PERCENT, "000 %");
                            // Cleared so that an earlier cancel does not stop this copy.
                            C_Diagnostic_downloader_form.UserCanceled = false;
                            // Tells SaveData to copy all memory, or only the recorded data when
                            // the copy-data button started it.
                            C_Diagnostic_downloader_form.copyAllMemory = sender != button_copy_data;
                            WriteToStatusLine((int)STATUS_BAR.ACTION, Settings.text_status_action + Settings.text_action_3);

                            // Same index cross-check as the formats: index 0, or a
                            // listboxDeviceIndex entry naming another disk, ends in report 15.
                            if (indexSelectedDisk > 0 && C_Diagnostic_downloader_form.listboxDeviceIndex[listBox_all_disk.SelectedIndex] == indexSelectedDisk)
                            {
                                //set all loaded info before - because return error at proceDataFormat etc.
                                C_Diagnostic_downloader_form.SetDiskInformation(C_Diagnostic_downloader_form, indexSelectedDisk);

                                //cchect if found archive
                                if (!C_Diagnostic_downloader_form.diskFoundedArchive[indexSelectedDisk])
                                {
                                    // Report 47 asks before reading a disk with no found archive;
                                    // going on sets LastActionWithDiLDisk to false.
                                    if (MessageBox.Show(Settings.text_Report_47, Settings.text_Title_2, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                                    {
                                        C_Diagnostic_downloader_form.LastActionWithDiLDisk = false;
                                        DisEnableHardDiskCountTimerJDLG(false);
                                        DisEnableUpdateTimerJDLG(true);
                                        // Control mode 1 in both copy branches, whatever
                                        // LastAction becomes.
                                        DisEnAbledComponentsForJDLGAction(false, 1);
                                        BeginCursor(Settings.text_Report_117);
                                        // SaveData receives only the disk index through Start;
                                        // folderToSave and copyAllMemory are set on the same
                                        // object beforehand.
                                        t_save = new Thread(new ParameterizedThreadStart(C_Diagnostic_downloader_form.SaveData));
                                        t_save.IsBackground = true;
                                        t_save.Name = "Thread_for_save_all_dats";
                                        // The info box says "Read all memory" for both kinds of
                                        // copy.
                                        WriteReportToInfoBox("Action - Read all memory for - " + C_Diagnostic_downloader_form.CALDANIADiskDescription[indexSelectedDisk], true);

                                        //for end operation 
                                        C_Diagnostic_downloader_form.LastAction = C_Diagnostic_downloader_form.copyAllMemory ? 1 : 2;
                                        // LastAction 1 (or 2 for the recorded data) is set before Start.
                                        t_save.Start(indexSelectedDisk);
                                    }
                                    else
                                    {
                                        C_Diagnostic_downloader_form.workingWithMemory = false;
                                        DisEnableDiLReadHeaderTimerJDLG(true);
                                    }
                                }
                                else
                                {
                                    // A disk with an archive starts without the report 47 question
                                    // and with LastActionWithDiLDisk true.
                                    C_Diagnostic_downloader_form.LastActionWithDiLDisk = true;
                                    DisEnableHardDiskCountTimerJDLG(false);
                                    DisEnableUpdateTimerJDLG(true);
                                    DisEnAbledComponentsForJDLGAction(false, 1);
                                    BeginCursor(Settings.text_Report_117);
                                    t_save = new Thread(new ParameterizedThreadStart(C_Diagnostic_downloader_form.SaveData));
                                    t_save.IsBackground = true;
                                    t_save.Name = "Thread_for_save_all_dats";
                                    WriteReportToInfoBox("Action - Read all memory for - " + C_Diagnostic_downloader_form.CALDANIADiskDescription[indexSelectedDisk], true);

                                    //for end operation 
                                    C_Diagnostic_downloader_form.LastAction = C_Diagnostic_downloader_form.copyAllMemory ? 1 : 2;
                                    // Start again follows the LastAction write, as in the
                                    // no-archive branch.
                                    t_save.Start(indexSelectedDisk);
                                }
                            }
                            else
                            {
                                C_Diagnostic_downloader_form.workingWithMemory = false;
                                DisEnableDiLReadHeaderTimerJDLG(true);
                                MessageBox.Show(Settings.text_Report_15, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            // Reached when no folder was picked or the picked one no longer
                            // exists. The memory was never claimed on this path, so only the timer
                            // is restored.
                            DisEnableDiLReadHeaderTimerJDLG(true);
                            // A bug entry is written only when folderToSave still names an
                            // existing folder. That happens when folderSelected is false, for
                            // example after a cancelled save dialog with an older folderToSave
                            // still present.
                            if (Directory.Exists(C_Diagnostic_downloader_form.folderToSave))
                            {
                                if (stackTrace == null)
                                    stackTrace = new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true));
                                BugList.AddBugToFile(Settings.dataPath + "\\bug_list.xml", stackTrace, true, true, "Error wit save path");
                            }

                            // Report 65 is shown on every path through this branch.
                            MessageBox.Show(Settings.text_Report_65, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                        MessageBox.Show(Settings.text_Report_164, Settings.text_Title_3, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                    MessageBox.Show(Settings.text_Report_166, Settings.text_Title_3, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
                MessageBox.Show(Settings.text_Report_165, Settings.text_Title_3, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Cancel of a running copy or format: the worker sees UserCanceled and stops.
        /// </summary>
        private void Cancel_disk_action(object sender, EventArgs e)
        {
            // Only the flag is written: t_format and t_save are not joined, and no control is
            // touched here. The flag stays true until the next format or copy start sets it back
            // to false.
            C_Diagnostic_downloader_form.UserCanceled = true;
        }

        /// <summary>
        /// Reads the selected disk's header and shows its used and empty share.
        /// </summary>
        private void Parse_disk(object sender, EventArgs e)
        {
            // Expects a selected row; unlike timer_DiL_read_header_Tick, nothing here checks
            // SelectedIndex before SelectedItem is read.
            int diskIndex = C_Diagnostic_downloader_form.FindIndexDisk(listBox_all_disk.SelectedItem.ToString());
            // The header is refreshed before the check below, so this call runs for index -1 or 0
            // as well.
            C_Diagnostic_downloader_form.RefreshChangedCALDANIADiskInformation(C_Diagnostic_downloader_form, diskIndex);
            // Index 0 and -1 both take the report 51 path. The > 0 test comes first, so
            // diskFoundedArchive is never read at -1. UpdateMemoryProgressBar gets the disk's
            // diskUsedPercent with 1 as its second argument.
            if (diskIndex > 0 && C_Diagnostic_downloader_form.diskFoundedArchive[diskIndex])
                UpdateMemoryProgressBar(C_Diagnostic_downloader_form.diskUsedPercent[diskIndex], 1);
            else
                MessageBox.Show(Settings.text_Report_51, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Reads the disks again, as entering tab 1 does, and lists them as the "all USB" box says.
        /// </summary>
        private void Refresh_disk_list(object sender, EventArgs e)
        {
            // SaveAllDiskInformation re-reads the disks through the WMI class Win32_DiskDrive. A
            // false result sets ListBlocked, shows report 33 and leaves the list as it was.
            C_Diagnostic_downloader_form.ListBlocked = !C_Diagnostic_downloader_form.SaveAllDiskInformation("Win32_DiskDrive");
            // The box has already toggled when its Click runs, so the flag follows it here.
            C_Diagnostic_downloader_form.EnabledAllUSB = checkBox_all_usb.Checked;
            // When the read succeeded, the list is redrawn with all USB disks or with only the DiL
            // disks, as the box's Checked state says.
            if (C_Diagnostic_downloader_form.ListBlocked)
                MessageBox.Show(Settings.text_Report_33, Settings.text_Title_3, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else if (checkBox_all_usb.Checked)
                ShowsAllUSBDisk();
            else
                ShowsOnlyDILDisk();
        }

        /// <summary>
        /// Reads the list again when the number of disks changed.
        /// </summary>
        private void timer_update_hard_disk_count_Tick(object sender, EventArgs e)
        {
            // The count is taken before the re-read, so a change shows up by comparing it with
            // DiskCount afterwards. Example: 3 before and 4 after plugging in a drive rebuilds the
            // list. A swap that keeps the count at 3 is not noticed here.
            int diskCount = C_Diagnostic_downloader_form.DiskCount;
            // A failed read does nothing this tick and leaves ListBlocked as it was.
            // Refresh_disk_list reads the disks once more on its own.
            if (C_Diagnostic_downloader_form.SaveAllDiskInformation("Win32_DiskDrive") && diskCount != C_Diagnostic_downloader_form.DiskCount)
                Refresh_disk_list(sender, e);
        }

        /// <summary>
        /// Reads the selected disk's header again and shows it in the information box.
        /// </summary>
        private void timer_DiL_read_header_Tick(object sender, EventArgs e)
        {
            // Nothing happens while no row is selected.
            if (listBox_all_disk.SelectedIndex >= 0)
            {
                // RefreshChangedCALDANIADiskInformation runs for any result, including -1 and 0;
                // only an index above 0 updates the shown text.
                int diskIndex = C_Diagnostic_downloader_form.FindIndexDisk(listBox_all_disk.SelectedItem.ToString());
                C_Diagnostic_downloader_form.RefreshChangedCALDANIADiskInformation(C_Diagnostic_downloader_form, diskIndex);
                // Only the text: the buttons keep the role's state that UpdateDiskInformation set.
                if (diskIndex > 0)
                    ShowsInformationAboutDisk(diskIndex, false);
            }
        }

        #endregion //button

    }
}
