/*
 * Runs the disk and settings side of the main window. ShowsAllUSBDisk rebuilds the disk list from
 * the arrays of C_Diagnostic_downloader_form and records in listboxDeviceIndex which disk index
 * each row stands for. UpdateDiskInformation checks the selection against that map, enables
 * buttons by user role and calls AutomaticFillIdentification, which fills the identification boxes
 * and stores their concatenation for AutomaticRecognitionIdentification to compare later. The
 * settings methods read the loaded configuration and user XML documents for SSH values, languages
 * and the device and application lists. Most failures are logged to bug_list.xml through BugList
 * and shown in a message box.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Xml;


namespace Diagnostic_downloader
{
    /// <summary>
    /// Trida obsahující metody a element pro uživatelské rozhraní
    /// </summary>
    public partial class Main_form : Form
    {
        #region UI events

        /// <summary>
        /// Metoda pro spusteni obsluhy udalosti pri prihlaseni/odhlaseni uzivatele
        /// </summary>
        public void ShowsAllUSBDisk()
        {
            // k counts the rows added so far and is the next free slot in listboxDeviceIndex, so
            // listbox row k maps to disk index listboxDeviceIndex[k].
            int k = 0; //inicializace hodnoty

            // When ListBlocked is set, the else branch only empties the list and switches the JDLG
            // components off, so no disk can be selected.
            if (!C_Diagnostic_downloader_form.ListBlocked) //pokud neni zablokovany listbox OK
            {
                #region reload found and parse disk elements - if login change

                // The rebuild runs with the all-USB checkbox checked and EnabledAllUSB set,
                // whatever the checkbox showed before.
                if (!checkBox_all_usb.Checked)
                {
                    checkBox_all_usb.Checked = true;
                    C_Diagnostic_downloader_form.EnabledAllUSB = true;
                }

                // Every slot is reset to 255 first, so a mapping left from an earlier scan cannot
                // match a disk index; slots not filled below keep 255.
                for (int z = 0; z < C_Diagnostic_downloader_form.listboxDeviceIndex.Length; z++)
                {
                    C_Diagnostic_downloader_form.listboxDeviceIndex[z] = 255; //prideleni invalidni hodnoty
                }

                listBox_all_disk.Items.Clear(); //vycisteni listbox seznamu USB diskuj
                // Only disks that have a name, sit on a USB interface and are not flagged in
                // diskProtection are listed. Example: if disks 2 and 5 qualify, rows 0 and 1 are
                // added and listboxDeviceIndex becomes {2, 5, 255, ...}.
                for (int j = 0; j < C_Diagnostic_downloader_form.diskName.Length; j++)
                {
                    if (C_Diagnostic_downloader_form.diskName[j] != null && C_Diagnostic_downloader_form.diskUSBInterface[j] && !C_Diagnostic_downloader_form.diskProtection[j])
                    {
                        listBox_all_disk.Items.Add(C_Diagnostic_downloader_form.CALDANIADiskDescription[j]); //pridani konkretniho disku
                        C_Diagnostic_downloader_form.listboxDeviceIndex[k] = j; //prideleni mapovaci hodnoty 
                        k++;
                    }
                }
                #endregion

                #region Controls the presence of found discus USB
                // The colour is set before either branch writes the info text.
                textBox_info_disc.ForeColor = Color.Red;
                //kontrola atributu na spravnou diskovou jednotku
                if (listBox_all_disk.Items.Count > 0)
                {
                    //vyber nalezeneho promazatelneho zarizeni
                    listBox_all_disk.SelectedIndex = 0;
                    // Selecting row 0 picks the first listed disk; UpdateDiskInformation is then
                    // called directly to validate it and fill the panels.
                    UpdateDiskInformation();
                }
                else
                {
                    // No eligible disk: the selection is cleared, the none-disk text is shown and
                    // the JDLG components are set as in the blocked case.
                    listBox_all_disk.SelectedIndex = -1; //nastaveni ze nic neni vybrano
                    listBox_all_disk.Items.Clear(); //uvodni smazani polozek v listboxu se jmenem disku
                    //Smazani informaci o disku jestlize neni na disku k diagnostice zadna dat
                    textBox_info_disc.Text = Settings.text_none_disk;

                    //funkcionality
                    DisEnableJDLGComponents(false, true, false);
                }
                #endregion
            }
            else //OK je zablokovan, nelze tyto operace provest
            {
                // Same end state as an empty scan, but without touching the checkbox, the mapping
                // array or the info text.
                listBox_all_disk.Items.Clear(); //vycisteni listbox seznamu USB diskuj

                //funkcionality
                DisEnableJDLGComponents(false, true, false);
            }
        }

        /// <summary>
        /// Metoda pro aktualizaci informaci o vybrane disku a pro aktualizaci dat
        /// </summary>
        public void UpdateDiskInformation()
        {
            // FindIndexDisk maps the selected description back to a disk index. With nothing
            // selected, SelectedItem is null and this line throws, so callers select a row first,
            // as ShowsAllUSBDisk does.
            int diskIndex = C_Diagnostic_downloader_form.FindIndexDisk(listBox_all_disk.SelectedItem.ToString());

            // The parse panel is reset before the check so a failed check leaves zeroed
            // percentages and a disabled parse button. The check then needs a selected row, an
            // index above zero, the row's listboxDeviceIndex entry equal to that index and no
            // protection flag; for example row 1 mapped to 5 passes only if FindIndexDisk also
            // returned 5.
            SetDefaultParsePanel();

            //kontrola atributu na spravnou diskovou jednotku
            if (listBox_all_disk.SelectedIndex >= 0 && (diskIndex > 0) && (C_Diagnostic_downloader_form.listboxDeviceIndex[listBox_all_disk.SelectedIndex] == diskIndex)
                                                    && !C_Diagnostic_downloader_form.diskProtection[diskIndex])
            {
                //doplneni informaci o disku a predvyplnenych info
                ShowsInformationAboutDisk(diskIndex);


                // predvyplnovani informaci z disku K61 na disku FD a IC
                if (C_Diagnostic_downloader_form.diskFoundedArchive[diskIndex] == true)
                {
                    //kontrola zda li je mozne provest parsovani dialogu
                    button_parse.Enabled = true;
                    //kontrola zda lze provest back operaci
                    button_copy_data.Enabled = true;
                    //kontrola pro funkci rychleho formatovani, celeho zapisovaciho prostoru a header formatovani
                    if (C_Login_form.UID == C_Login.USER_ID.ADMIN)
                    {
                        // Buttons are only enabled when the disk has an archive. ADMIN gets all
                        // three format actions.
                        button_fast_format.Enabled = true;
                        button_format_all_memory.Enabled = true;
                        button_header_format.Enabled = true;
                    }
                    else if (C_Login_form.UID == C_Login.USER_ID.PRODUCE)
                    {
                        // PRODUCE gets full-memory and header format but not fast format.
                        button_fast_format.Enabled = false;
                        button_format_all_memory.Enabled = true;
                        button_header_format.Enabled = true;
                    }
                    else
                    {
                        // Every other role, NONE included, gets only header format.
                        button_fast_format.Enabled = false;
                        button_format_all_memory.Enabled = false;
                        button_header_format.Enabled = true;
                    }

                    // The identification boxes are filled only for a disk whose diskFoundedArchive
                    // flag is set.
                    AutomaticFillIdentification();

                }
                else
                {
                    // Without an archive there is nothing to parse, copy or format, so every
                    // action is disabled and the identification boxes are reset.
                    button_parse.Enabled = false;
                    button_copy_data.Enabled = false;
                    button_fast_format.Enabled = false;
                    button_format_all_memory.Enabled = false;
                    button_header_format.Enabled = false;

                    AutomaticClearIdentification();
                }

            }
            else
            {
                // Reached when the selection does not map back to a valid, unprotected disk: the
                // user is told, all JDLG components are disabled and the boxes are reset.
                MessageBox.Show(Settings.text_Report_15, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                DisEnableJDLGComponents(false, false, false);
                textBox_info_disc.Text = Settings.text_none_disk;

                AutomaticClearIdentification();
            }
        }

        /// <summary>
        /// Metoda fro aktualizace progress baru na strance druha
        /// </summary>
        /// <param name="progress">Stav progresu v pomeru - 0%;100%</param>
        /// <param name="situation">Informace o zobrazeni progress baru - 1.....stav plneni parse bar, 2......stav plneni rewroted bar</param>
        public void UpdateMemoryProgressBar(int progress, int situation)
        {
            // situation 1 shows the filled part of memory, situation 2 the rewritten part; any
            // other value changes nothing.
            switch (situation)
            {
                #region Situation 1
                case 1:
                    // nastaveni spravnych pozadavku na panel v diskovem prostoru
                    panel_progress_part1.BackColor = Color.Lime;
                    panel_progress_part2.BackColor = Color.Gainsboro;

                    // progress is a percentage drawn at 6 pixels per percent on a 600-pixel bar.
                    // Example: progress 40 gives width 240, used "040" and empty "060"; anything
                    // above 100 is clamped to full width with used "100".
                    if ((progress * 6) <= 600)
                    {
                        panel_progress_part1.Width = progress * 6;
                        label_memory_rewroted_capacity_percent.Text = "000";
                        // D3 pads to three digits, so 7 is shown as "007".
                        label_memory_used_capacity_percent.Text = progress.ToString("D3");
                        label_memory_empty_capacity_percent.Text = (100 - progress).ToString("D3");
                    }
                    else
                    {
                        panel_progress_part1.Width = 600;
                        label_memory_rewroted_capacity_percent.Text = "000";
                        label_memory_used_capacity_percent.Text = "100";
                        label_memory_empty_capacity_percent.Text = "000";
                    }

                    break;
                #endregion
                #region Situation 2
                case 2:
                    // Here memory counts as fully used and the bar tracks rewriting. Example:
                    // progress 25 gives width 150 and rewritten "025"; above 100 the bar is
                    // clamped at 600.
                    if ((progress * 6) <= 600)
                    {
                        panel_progress_part1.Width = progress * 6;
                        label_memory_rewroted_capacity_percent.Text = progress.ToString("D3");
                        label_memory_used_capacity_percent.Text = "100";
                        label_memory_empty_capacity_percent.Text = "000";
                    }
                    else
                    {
                        panel_progress_part1.Width = 600;
                        label_memory_rewroted_capacity_percent.Text = "100";
                        label_memory_used_capacity_percent.Text = "100";
                        label_memory_empty_capacity_percent.Text = "000";
                    }
                    // nastaveni spravnych pozadavku na panel v diskovem prostoru
                    panel_progress_part1.BackColor = Color.Red;
                    // The colours mark situation 2: part1 red over a lime part2, the reverse of
                    // the green-on-grey of situation 1.
                    panel_progress_part2.BackColor = Color.Lime;
                    break;
                #endregion
            }
        }

        /// <summary>
        /// Metoda pro zakladni nastaveni spodni casti panelu zapisovaciho prostoru
        /// </summary>
        public void SetDefaultParsePanel()
        {
            // All three percentages start at "000" and the bar is emptied.
            label_memory_used_capacity_percent.Text = "000";
            label_memory_empty_capacity_percent.Text = "000";
            label_memory_rewroted_capacity_percent.Text = "000";

            panel_progress_part1.Width = 0;
            // The parse button stays off until UpdateDiskInformation finds an archive on the
            // selected disk.
            button_parse.Enabled = false; 
        }

        /// <summary>
        /// Metoda pro natahni informaci o aplikaci do formatovaciho a identifikacniho panelu
        /// </summary>
        public void AutomaticFillIdentification()
        {
            // Any exception during parsing, such as an offset past the end of the UIC, lands in
            // the catch below, which clears Automatic_fill and the boxes.
            try
            {
                // The selected row is dereferenced again, so a row must be selected here as well.
                int diskIndex = C_Diagnostic_downloader_form.FindIndexDisk(listBox_all_disk.SelectedItem.ToString());
                int pos = 0;
                string UIC;

                // Repeats the mapping check and adds the archive flag; if it fails nothing is
                // written and Automatic_fill keeps its earlier value. The length checks that
                // follow let the product number substrings run: at least 16 characters cover
                // offsets 10 to 12 and 14 onward.
                if (diskIndex > 0 && (C_Diagnostic_downloader_form.listboxDeviceIndex[listBox_all_disk.SelectedIndex] == diskIndex) && C_Diagnostic_downloader_form.diskFoundedArchive[diskIndex])
                {
                    //zkontroluj se zda vsechny hodnoty obsahuji platna data
                    if (C_Diagnostic_downloader_form.CALDANIADiskUIC[diskIndex].Length > 21 && C_Diagnostic_downloader_form.CALDANIADiskProductNumber[diskIndex].Length > 15
                        && C_Diagnostic_downloader_form.CALDANIADiskConfiguration[diskIndex].Length != 0 && C_Diagnostic_downloader_form.CALDANIADiskVersionSW[diskIndex].Length > 0)
                    {
                        #region operations for user - none and produce
                        // PRODUCE users get placeholder UIC values instead of the ones stored on
                        // the disk.
                        if (C_Login_form.UID == C_Login.USER_ID.PRODUCE)
                        {
                            // These placeholders still go into the snapshot string below, so
                            // AutomaticRecognitionIdentification compares against them.
                            textBox_UIC_part1.Text = "XX";
                            textBox_UIC_part2.Text = "XX";
                            textBox_UIC_part3.Text = "0";
                            textBox_UIC_part4.Text = "0";
                            textBox_UIC_part5.Text = "0";
                            textBox_UIC_part6.Text = "000";
                            textBox_UIC_part7.Text = "000";
                            textBox_UIC_part8.Text = "0";
                        }
                        else
                        {
                            #region standard operation for admin
                            //UIC predvyplneni	
                            UIC = C_Diagnostic_downloader_form.CALDANIADiskUIC[diskIndex];
                            // The UIC starts with a two-character part, then one separator at
                            // index 2; part2 starts at index 3 and ends at the first space after
                            // it.
                            textBox_UIC_part1.Text = UIC.Substring(0,2);
                            //hledani konce druhe casti UIC
                            for (int l = (3); l < UIC.Length; l++)
                            {
                                #region Check start the next UID part
                                if (UIC[l] == ' ')
                                {
                                    // pos becomes the length of part2. Example: a space at index 7
                                    // gives pos 4, so part2 is UIC[3..6]. If no space follows, pos
                                    // stays 0 and part2 is empty.
                                    pos = (l - 3);
                                    break;
                                }
                                #endregion
                            }
                            textBox_UIC_part2.Text = UIC.Substring(3, pos);
                            // The other parts sit at fixed offsets after part2, each after one
                            // separator. With pos 4, part3 is at 8–9, part4 at 11–12, part5 at 14,
                            // part6 at 16–18, part7 at 20–22 and part8 at 24. A UIC too short for
                            // these offsets throws ArgumentOutOfRangeException, which the catch
                            // handles.
                            textBox_UIC_part3.Text = UIC.Substring((4 + pos),2);
                            textBox_UIC_part4.Text = UIC.Substring((7 + pos), 2);
                            textBox_UIC_part5.Text = UIC.Substring((10 + pos), 1);
                            textBox_UIC_part6.Text = UIC.Substring((12 + pos), 3);
                            textBox_UIC_part7.Text = UIC.Substring((16 + pos), 3);
                            textBox_UIC_part8.Text = UIC.Substring((20 + pos), 1);
                            #endregion
                        }
                        #endregion

                        #region operations for user - all
                        // p1 takes the three characters at 10–12 and p2 everything from index 14.
                        // Example: a 16-character product number gives p2 of two characters.
                        textBox_product_number_p1.Text = C_Diagnostic_downloader_form.CALDANIADiskProductNumber[diskIndex].Substring(10, 3);
                        textBox_product_number_p2.Text = C_Diagnostic_downloader_form.CALDANIADiskProductNumber[diskIndex].Substring(14, (C_Diagnostic_downloader_form.CALDANIADiskProductNumber[diskIndex].Length - 14));

                        // Configuration and software version are copied as stored.
                        textBox_configuration.Text = C_Diagnostic_downloader_form.CALDANIADiskConfiguration[diskIndex];
                        textBox_sw.Text = C_Diagnostic_downloader_form.CALDANIADiskVersionSW[diskIndex];

                        // Refreshes the automatic product-number part and the SW version list for
                        // the selected JDLG device and application; both listboxes must have a
                        // selection or this throws into the catch.
                        SelectJDLGAppInfo(loadedConfFile, listBox_JDLG_device.SelectedItem.ToString(), listBox_JDLG_app.SelectedItem.ToString());

                        // Unit "A" selects radio button A and the suffix DIL_A; any other unit
                        // value selects B and DIL_B.
                        if (Misc.CompareString(C_Diagnostic_downloader_form.CALDANIADiskUnit[diskIndex], "A", false))
                        {
                            radioButton_A.Checked = true;
                            radioButton_B.Checked = false;
                            // The snapshot joins all twelve boxes, the selected application and
                            // the unit suffix. AutomaticRecognitionIdentification builds the same
                            // string in the same order, so the two must change together.
                            Compare_identification_string = textBox_UIC_part1.Text + textBox_UIC_part2.Text + textBox_UIC_part3.Text + textBox_UIC_part4.Text + textBox_UIC_part5.Text
                                                            + textBox_UIC_part6.Text + textBox_UIC_part7.Text + textBox_UIC_part8.Text + textBox_product_number_p1.Text + textBox_product_number_p2.Text
                                                            + textBox_configuration.Text + textBox_sw.Text + listBox_JDLG_app.SelectedItem.ToString() + "DIL_A";
                        }
                        else
                        {
                            radioButton_A.Checked = false;
                            radioButton_B.Checked = true;
                            Compare_identification_string = textBox_UIC_part1.Text + textBox_UIC_part2.Text + textBox_UIC_part3.Text + textBox_UIC_part4.Text + textBox_UIC_part5.Text
                                                            + textBox_UIC_part6.Text + textBox_UIC_part7.Text + textBox_UIC_part8.Text + textBox_product_number_p1.Text + textBox_product_number_p2.Text
                                                            + textBox_configuration.Text + textBox_sw.Text + listBox_JDLG_app.SelectedItem.ToString() + "DIL_B";
                        }
                        #endregion

                        // Marks the snapshot as valid for AutomaticRecognitionIdentification.
                        Automatic_fill = true;
                    }
                    else //nejaka hodnota je nenalezena - je nastaven default
                    {
                        // A required value is missing or too short, so no snapshot is kept and the
                        // boxes are reset.
                        Automatic_fill = false;

                        AutomaticClearIdentification();
                    }
                }
            }
            catch
            {
                // The failure is logged without a message box; the fill is treated as not done.
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + "\\bug_list.xml", stackTrace, true, true, "Error in automatic fill information");

                Automatic_fill = false;

                
                AutomaticClearIdentification();
            }
        }

        /// <summary>
        /// Kontroluje zda li souhlasi identifikace se serializovanym retezcem
        /// </summary>
        /// <returns>TRUE v pripade ze je vse v poradku, FALSE v ostatnich pripadech</returns>
        public bool AutomaticRecognitionIdentification()
        {
            // Rebuilt from the current boxes and selection in the same order as the snapshot in
            // AutomaticFillIdentification.
            string stringToCompare = "";

            // Without a completed automatic fill the identification never counts as matching.
            if (Automatic_fill)
            {
                // The radio button decides the suffix, so switching the unit after a fill changes
                // DIL_A to DIL_B and the comparison fails.
                if (radioButton_A.Checked)
                {
                    stringToCompare = textBox_UIC_part1.Text + textBox_UIC_part2.Text + textBox_UIC_part3.Text + textBox_UIC_part4.Text + textBox_UIC_part5.Text
                                                            + textBox_UIC_part6.Text + textBox_UIC_part7.Text + textBox_UIC_part8.Text + textBox_product_number_p1.Text + textBox_product_number_p2.Text
                                                            + textBox_configuration.Text + textBox_sw.Text + listBox_JDLG_app.SelectedItem.ToString() + "DIL_A";
                }
                else
                {
                    stringToCompare = textBox_UIC_part1.Text + textBox_UIC_part2.Text + textBox_UIC_part3.Text + textBox_UIC_part4.Text + textBox_UIC_part5.Text
                                                            + textBox_UIC_part6.Text + textBox_UIC_part7.Text + textBox_UIC_part8.Text + textBox_product_number_p1.Text + textBox_product_number_p2.Text
                                                            + textBox_configuration.Text + textBox_sw.Text + listBox_JDLG_app.SelectedItem.ToString() + "DIL_B";
                }

                // True only if nothing that feeds the string changed since the fill; editing any
                // box or picking another application gives false.
                if (Misc.CompareString(Compare_identification_string, stringToCompare, false) == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Metoda automaticky nastavi informace o disku a aplikaci do stavu jako informace nejsou nalezeny
        /// </summary>
        public void AutomaticClearIdentification()
        {
            // PRODUCE users get the same kind of placeholder UIC as in the fill, the other fields
            // are emptied; for other roles every field is emptied.
            if (C_Login_form.UID == C_Login.USER_ID.PRODUCE)
            {
                textBox_UIC_part1.Text = "XX";
                textBox_UIC_part2.Text = "XX";
                textBox_UIC_part3.Text = "00";
                textBox_UIC_part4.Text = "00";
                textBox_UIC_part5.Text = "0";
                textBox_UIC_part6.Text = "000";
                textBox_UIC_part7.Text = "000";
                textBox_UIC_part8.Text = "0";
                textBox_product_number_p1.Text = "";
                textBox_product_number_p2.Text = "";
                textBox_configuration.Text = "";
                textBox_sw.Text = "";
            }
            else
            {
                textBox_UIC_part1.Text = "";
                textBox_UIC_part2.Text = "";
                textBox_UIC_part3.Text = "";
                textBox_UIC_part4.Text = "";
                textBox_UIC_part5.Text = "";
                textBox_UIC_part6.Text = "";
                textBox_UIC_part7.Text = "";
                textBox_UIC_part8.Text = "";
                textBox_product_number_p1.Text = "";
                textBox_product_number_p2.Text = "";
                textBox_configuration.Text = "";
                textBox_sw.Text = "";
            }

        }

        /// <summary>
        /// Menu "Exit"
        /// </summary>
        private void menu_1_1_Click(object sender, EventArgs e)
        {
            // Closes the main form, which ends the application's main window.
            Close();
        }

        /// <summary>
        /// Menu "Log in": the licence file and password dialog.
        /// </summary>
        private void Login(object sender, EventArgs e)
        {
            // The login form gets this form so it can act on it; it is shown modally.
            Login_form loginForm = new Login_form(this);
            loginForm.ShowDialog();
            // A form shown with ShowDialog is hidden, not disposed, when closed, so it is disposed
            // here.
            loginForm.Dispose();
        }

        /// <summary>
        /// Menu "Log out": back to the state Load_form leaves before a login.
        /// </summary>
        private void Logout(object sender, EventArgs e)
        {
            // A connection to the unit is closed first, which also lets the tab change.
            if (C_SSH_form.SFTPconnected)
                ConnectJCDL(sender, e);
            // The tab is reset only after any SFTP connection has been closed above.
            tabControlUnits.SelectedIndex = 0;

            // User data, login flag and role are cleared before InitGUI, so the GUI is rebuilt for
            // role NONE.
            User.ClearUserInformation();
            C_Login_form.CorrectLogin = false;
            C_Login_form.UID = C_Login.USER_ID.NONE;
            InitGUI();
            checkBox_without_panel_ID.Visible = false;
            // Only the log-in item stays enabled; log-out and password change need a login again.
            menu_2_1.Enabled = true;
            menu_2_2.Enabled = false;
            menu_2_3.Enabled = false;
            Text = "Stahovač diagnostických dat VZ";
            // The log-out is reported in the info box.
            WriteReportToInfoBox(Settings.text_Report_4, false);
        }

        /// <summary>
        /// Menu "Change password"
        /// </summary>
        private void ChangePassword(object sender, EventArgs e)
        {
            // Same modal pattern as the login dialog: shown, then disposed.
            Password_form passwordForm = new Password_form(this);
            passwordForm.ShowDialog();
            passwordForm.Dispose();
        }

        /// <summary>
        /// Menu items 4_1_1 to 4_1_5, in the order of UpdateAvailableLanguage: the language is
        /// loaded, shown at once and kept in the user settings for the next start.
        /// </summary>
        private void SelectLanguage(object sender, EventArgs e)
        {
            // items and languages are parallel arrays, so the sender's position picks the
            // language. Example: menu_4_1_3 gives "polish". A sender not in items gives index -1
            // and the lookup throws.
            ToolStripMenuItem[] items = { menu_4_1_1, menu_4_1_2, menu_4_1_3, menu_4_1_4, menu_4_1_5 };
            string[] languages = { "czech", "english", "polish", "german", "hungarian" };

            LastLanguage = languages[Array.IndexOf(items, sender)];
            // LoadLanguages loads the resource for LastLanguage; texts are refreshed and the
            // choice saved only when it returns true.
            if (LoadLanguages(loadedConfFile))
            {
                SetTexts();
                try
                {
                    // A missing selectedLanguage node or a failed save is only logged; the
                    // language stays active for this run.
                    loadedUserSettings.SelectSingleNode("/sddvzUsersFile/selectedLanguage").InnerText = LastLanguage;
                    loadedUserSettings.Save(Settings.dataPath + "\\sddvzuser.xml");
                }
                catch (Exception ex)
                {
                    StackTrace stackTrace = new StackTrace(new StackFrame(true));
                    BugList.AddBugToFile(Settings.dataPath + "\\bug_list.xml", stackTrace, true, true, ex.ToString());
                }
            }
        }

        #endregion

        #region Metody z tabu Settings
        /// <summary>
        /// This method loads from file SSH associated settings. 
        /// </summary>
        /// <param name="confXmlFile">Instance of ‘confXmlFile’ file loaded in memory</param>
        /// <param name="userXmlFile">Instance of ‘userXmlFile’ file loaded in memory</param>
        /// <returns>TRUE – if it is possible to save settings, FALSE – if it is not possible to save settings or some error do not saving settings</returns>
        public bool LoadSSHSettings(XmlDocument confXmlFile, XmlDocument userXmlFile)
        {
            // Stays true unless reading the settings or saving them fails.
            bool StateOK = true;

            try 
            {
                //precteni spravne hodnoty jsou v souboru
                XmlNode node = userXmlFile.SelectSingleNode("/sddvzUsersFile/JCDLSSH/ip");
                // SelectSingleNode returns null for a missing node and reading InnerText then
                // throws, which the outer catch handles; this holds for every node read below.
                C_SSH_form.SSHIPAdress = node.InnerText;

                node = userXmlFile.SelectSingleNode("/sddvzUsersFile/JCDLSSH/port");
                // An empty port keeps the current SSHPort; text that Convert.ToInt32 rejects is
                // logged and 10022 is used instead.
                if (node.InnerText != "")
                {
                    try
                    {
                        C_SSH_form.SSHPort = Convert.ToInt32(node.InnerText);
                    }
                    catch(Exception exep)
                    {
                        StackTrace stackTrace = new StackTrace(new StackFrame(true));
                        BugList.AddBugToFile(Settings.dataPath + "\\bug_list.xml", stackTrace, true, true, exep.ToString());
                        C_SSH_form.SSHPort = 10022; //nastaveni default hodnoty
                    }
                }

                node = userXmlFile.SelectSingleNode("/sddvzUsersFile/JCDLSSH/user");
                C_SSH_form.SSHUserName= node.InnerText;

                node = userXmlFile.SelectSingleNode("/sddvzUsersFile/JCDLSSH/key");
                //testovani zda je v souboru normal nebo relatine cesta
                if (node.InnerText == "APPPath")
                {
                    C_SSH_form.SSHKeyPath = Settings.applicationPath + @"\AZDPrivateKey.ppk";
                }
                else
                {
                    C_SSH_form.SSHKeyPath = node.InnerText;
                }

                //Defaultni hodnota pro SSH
                node = confXmlFile.SelectSingleNode("/sddvzSettingsFile/jcdlSettings/sshSettings/defaultIp");
                // The defaults come from the configuration file and follow the same rules for
                // empty port text, bad port text and "APPPath".
                C_SSH_form.SSHIPAdressDefault = node.InnerText;

                node = confXmlFile.SelectSingleNode("/sddvzSettingsFile/jcdlSettings/sshSettings/defaultPort");
                if (node.InnerText != "")
                {
                    try
                    {
                        C_SSH_form.SSHPortDefault = Convert.ToInt32(node.InnerText);
                    }
                    catch (Exception exep)
                    {
                        StackTrace stackTrace = new StackTrace(new StackFrame(true));
                        BugList.AddBugToFile(Settings.dataPath + "\\bug_list.xml", stackTrace, true, true, exep.ToString());
                        C_SSH_form.SSHPortDefault = 10022; //nastaveni default hodnoty
                    }
                }

                node = confXmlFile.SelectSingleNode("/sddvzSettingsFile/jcdlSettings/sshSettings/defaultUser");
                C_SSH_form.SSHUserNameDefault = node.InnerText;

                node = confXmlFile.SelectSingleNode("/sddvzSettingsFile/jcdlSettings/sshSettings/defaultKey");
                //testovani zda je v souboru normal nebo relatine cesta
                if (node.InnerText == "APPPath")
                {
                    C_SSH_form.SSHKeyPathDefault = Settings.applicationPath + @"\AZDPrivateKey.ppk";
                }
                else
                {
                    C_SSH_form.SSHKeyPathDefault = node.InnerText;
                }
            }
            
            catch (Exception exep)
            {
                // Values read before the failure stay set, the rest keep their earlier values.
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + "\\bug_list.xml", stackTrace, true, true, exep.ToString());

                //chybovy text
                if (Settings.text_Report_24 == "")
                {
                    // An English fallback text is used when no translated text is available.
                    MessageBox.Show("Error - Corrupted settings file!", "File manager", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else //lze prelozit string
                {
                    MessageBox.Show(Settings.text_Report_24, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                StateOK = false;
            }

            // Saving runs even after a read failure, with whatever values are set at that point; a
            // failed save also makes the method return false.
            if (C_SSH_form.SSHSaveSettings(C_SSH_form.SSHIPAdress, C_SSH_form.SSHPort, C_SSH_form.SSHUserName, C_SSH_form.SSHKeyPath) == false)
            {
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + "\\bug_list.xml", stackTrace, true, true, "Error in save SSH settings");
                MessageBox.Show(Settings.text_Report_150, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                StateOK = false;
            }
            return StateOK;
        }

        /// <summary>
        /// Metoda pro nahrani povolanych jazyku - funkcionalni citani z konfiguraku
        /// </summary>
        /// <param name="confXmlFile">Instance of ‘confXmlFile’ file loaded in memory</param>
        /// <returns>TRUE - pro ok, FALSE v ostatnich pripadech</returns>
        public bool LoadLanguages(XmlDocument confXmlFile)
        {
            // returnState turns false on a read failure or when the language resource cannot be
            // loaded.
            bool returnState = true; //inicializace
            bool languageFound = false;//inicialiazce
            //Zjisteni dostupnych jazyku
            Available_czech = false;
            Available_english = false;
            Available_polish = false;
            Available_german = false;
            Available_hungarian = false;

            try
            {
                // Each language node needs a name child; without one the indexer returns null and
                // the read throws into the catch.
                XmlNodeList nodeNames = confXmlFile.SelectNodes("/sddvzSettingsFile/availableLanguages/language");

                for (int loop = 0; loop < nodeNames.Count; loop++)
                {
                    if (nodeNames[loop]["name"].InnerText == "czech")
                    {
                        Available_czech = true;
                        languageFound = true;
                    }
                    if (nodeNames[loop]["name"].InnerText == "english")
                    {
                        Available_english = true;
                        languageFound = true;
                    }
                    if (nodeNames[loop]["name"].InnerText == "polish")
                    {
                        Available_polish = true;
                        languageFound = true;
                    }
                    if (nodeNames[loop]["name"].InnerText == "german")
                    {
                        Available_german = true;
                        languageFound = true;
                    }
                    if (nodeNames[loop]["name"].InnerText == "hungarian")
                    {
                        Available_hungarian = true;
                        languageFound = true;
                    }
                }
            }
            catch
            {
                returnState = false; //osetreni nemoznosti cteni jazyku
                languageFound = false;
                //hlaska
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + "\\bug_list.xml", stackTrace, true, true, "Error in load language settings");
                MessageBox.Show(Settings.text_Report_150, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // languageFound is true only if at least one known language was found. Without one,
            // neither the language menu nor the resources are updated.
            if (languageFound)
            {

                // The language menu is updated before the resource is loaded.
                UpdateAvailableLanguage();

                //nacitani resources
                //Zjisteni posledniho zvoleneho jazyku a jeho dostupnosti, nastaveni docasneho aktualniho jazyku
                switch (LastLanguage)
                {
                    // LastLanguage picks the resx file; a value matching no case loads nothing and
                    // leaves returnState unchanged.
                    case "czech":
                        if (Settings.Load_Language(Settings.applicationPath + @"\language_files\cz_lang.resx") == false)
                        {
                            returnState = false;
                        }
                        break;
                    case "english":
                        if (Settings.Load_Language(Settings.applicationPath + @"\language_files\en_lang.resx") == false)
                        {
                            returnState = false;
                        }
                        break;
                    case "polish":
                        if (Settings.Load_Language(Settings.applicationPath + @"\language_files\pl_lang.resx") == false)
                        {
                            returnState = false;
                        }
                        break;
                    case "german":
                        if (Settings.Load_Language(Settings.applicationPath + @"\language_files\ger_lang.resx") == false)
                        {
                            returnState = false;
                        }
                        break;
                    case "hungarian":
                        if (Settings.Load_Language(Settings.applicationPath + @"\language_files\hun_lang.resx") == false)
                        {
                            returnState = false;
                        }
                        break;
                }
            }

            return returnState;
        }

        /// <summary>
        /// Metoda pro nacteni listboxu JDLG zarizeni
        /// </summary>
        /// <param name="confXmlFile">Instance of ‘confXmlFile’ file loaded in memory</param>
        /// <returns>True - pokud je operace uspesna</returns>
        public bool FillListBoxJDLGDevice(XmlDocument confXmlFile)
        {
            // count drives whether a first device is selected.
            int count = 0;
            bool returnState = false;

            try
            {
                //vycisteni listboxu pred novym nacitanim udaju
                listBox_JDLG_device.Items.Clear();

                // Device names are added in document order; a device node without a name child
                // throws into the catch.
                XmlNodeList nodeNames = confXmlFile.SelectNodes("/sddvzSettingsFile/jdlgSettings/devices/device");
                count = nodeNames.Count;
                foreach (XmlNode myNode in nodeNames)
                {
                    listBox_JDLG_device.Items.Add(myNode["name"].InnerText);
                }
                // The first device is selected and its applications loaded; with no device the
                // application list is left as it was.
                if (count > 0)
                {
                    listBox_JDLG_device.SelectedIndex = 0;

                    // FillListBoxJdlgApp shows its own errors, so returnState here reflects only
                    // this method's reading.
                    FillListBoxJdlgApp(confXmlFile, listBox_JDLG_device.SelectedItem.ToString());

                }
                returnState = true;
            }
            catch
            {
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + "\\bug_list.xml", stackTrace, true, true, "Error in fill JDLG device");
                MessageBox.Show(Settings.text_Report_45, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                returnState = false;
            }

            return returnState;
        }

        /// <summary>
        /// Metoda pro nahrani parametru pro ListBox aplikaci a pro textboxy JDlG
        /// </summary>
        /// <param name="confXmlFile">Instance of ‘confXmlFile’ file loaded in memory</param>
        /// <param name="deviceName">Jmeno zarizeni pro ktere maji byt aplikace vypsany</param>
        /// <returns>True - pokud je operace uspesna</returns>
        public bool FillListBoxJdlgApp(XmlDocument confXmlFile, string deviceName)
        {
            // Stays true when no device matches; the application list is then left empty.
            bool returnState = true; //inicializace promene
            bool deviceFound = false;
            //vycisteni vsech informaci v listboxu s vybranym zarizeni
            listBox_JDLG_app.Items.Clear();
            try
            {
                // A missing devices node makes SelectSingleNode return null and this line throw
                // into the catch.
                XmlNodeList devices = confXmlFile.SelectSingleNode("/sddvzSettingsFile/jdlgSettings/devices").ChildNodes;


                for (int i1 = 0; i1 < devices.Count; i1++)
                {

                    XmlNodeList deviceItem = devices[i1].ChildNodes;
                    //kompares device with string inside the list box
                    for (int i2 = 0; i2 < deviceItem.Count; i2++)
                    {
                        // string.Compare with false is case-sensitive, so the name must match
                        // exactly in case.
                        if (deviceItem[i2].Name == "name" && string.Compare(deviceItem[i2].InnerText, deviceName, false) == 0)
                        {
                            deviceFound = true;
                        }
                    }

                    if (deviceFound == true)
                    {
                        // The flag is reset for the next device; the break below stops at the
                        // first matching device, so later duplicates are ignored.
                        deviceFound = false;

                        //nahrani hledanych parametru z konkretniho xml souboru a prvku deviceName
                        for (int i3 = 0; i3 < deviceItem.Count; i3++)
                        {
                            if (deviceItem[i3].Name == "applications")
                            {

                                XmlNodeList appItemList = deviceItem[i3].ChildNodes;

                                // Every application adds its name to the list, but only the first
                                // one (i4 == 0) fills the product number and SW versions, matching
                                // the row 0 selected below.
                                for (int i4 = 0; i4 < appItemList.Count; i4++)
                                {
                                    XmlNodeList appItem = appItemList[i4].ChildNodes;

                                    for (int i5 = 0; i5 < appItem.Count; i5++)
                                    {
                                        if (appItem[i5].Name == "name")
                                        {
                                            listBox_JDLG_app.Items.Add(appItem[i5].InnerText);
                                        }

                                        //naplneni boxu pouze pri prvnim vstupu do loopu
                                        if (i4 == 0)
                                        {
                                            if (appItem[i5].Name == "productNumber")
                                            {
                                                textBox_product_number_aut_part.Text = appItem[i5].InnerText;
                                            }
                                            if (appItem[i5].Name == "swVersions")
                                            {

                                                XmlNodeList deviceSwItemList = appItem[i5].ChildNodes;
                                                // The count is stored and the buffer cleared before
                                                // filling; more versions than the array holds throws
                                                // into the catch.
                                                C_Diagnostic_downloader_form.jdlgSwVersionsCount = deviceSwItemList.Count;
                                                //vymazani bufferu
                                                Array.Clear(C_Diagnostic_downloader_form.jdlgSwVersions, 0, C_Diagnostic_downloader_form.jdlgSwVersions.Length);

                                                for (int i6 = 0; i6 < deviceSwItemList.Count; i6++)
                                                {
                                                    C_Diagnostic_downloader_form.jdlgSwVersions[i6] = deviceSwItemList[i6].InnerText;
                                                }
                                            }
                                        }
                                    }

                                    // Set after each application's entries; the final selection is
                                    // row 0, the first application, whose data was loaded above.
                                    listBox_JDLG_app.SelectedIndex = 0;
                                }
                            }
                        }

                        break;
                    }
                }
            }
            catch
            {
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + "\\bug_list.xml", stackTrace, true, true, "Error in fill JDLG device");

                MessageBox.Show(Settings.text_Report_45, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                returnState = false;
            }
            return returnState;
        }

        /// <summary>
        /// Metoda pro vyber konkretnich informaci v zavislosti na konkretni aplikaci.
        /// </summary>
        /// <param name="confXmlFile">Instance of ‘confXmlFile’ file loaded in memory</param>
        /// <param name="deviceName">Jmeno zarizeni pro ktere maji byt informace vybrany</param>
        /// <param name="appName">Jmeno aplikace pro ktere maji byt informace vybrany</param>
        public void SelectJDLGAppInfo(XmlDocument confXmlFile, string deviceName, string appName)
        {
            // Walks the same device tree as FillListBoxJdlgApp but loads the data of the named
            // application instead of the first one.
            bool deviceFound = false;
            bool appFound = false;


            try
            {
                // If nothing matches, the product-number box and the SW version buffer keep their
                // previous contents.
                XmlNodeList devices = confXmlFile.SelectSingleNode("/sddvzSettingsFile/jdlgSettings/devices").ChildNodes;


                for (int i1 = 0; i1 < devices.Count; i1++)
                {

                    XmlNodeList deviceItem = devices[i1].ChildNodes;
                    //porovnani zda se jedna o zarizeni
                    for (int i2 = 0; i2 < deviceItem.Count; i2++)
                    {
                        if (deviceItem[i2].Name == "name" && string.Compare(deviceItem[i2].InnerText, deviceName, false) == 0)
                        {
                            deviceFound = true;
                        }
                    }

                    if (deviceFound == true)
                    {
                        deviceFound = false;

                        //nahrani hledanych parametru z konkretniho xml souboru a prvku deviceName
                        for (int i3 = 0; i3 < deviceItem.Count; i3++)
                        {
                            if (deviceItem[i3].Name == "applications")
                            {

                                XmlNodeList appItemList = deviceItem[i3].ChildNodes;

                                for (int i4 = 0; i4 < appItemList.Count; i4++)
                                {
                                    XmlNodeList appItem = appItemList[i4].ChildNodes;

                                    for (int i5 = 0; i5 < appItem.Count; i5++)
                                    {
                                        // Same case-sensitive comparison as for the device name.
                                        if (appItem[i5].Name == "name" && string.Compare(appItem[i5].InnerText, appName, false) == 0)
                                        {
                                            appFound = true;
                                        }
                                    }

                                    if (appFound == true)
                                    {
                                        // The break below stops at the first matching application;
                                        // the one further down stops at the first matching device.
                                        appFound = false;

                                        for (int i6 = 0; i6 < appItem.Count; i6++)
                                        {
                                            if (appItem[i6].Name == "productNumber")
                                            {
                                                textBox_product_number_aut_part.Text = appItem[i6].InnerText;
                                            }
                                            if (appItem[i6].Name == "swVersions")
                                            {

                                                XmlNodeList deviceSwItemList = appItem[i6].ChildNodes;
                                                // Same clearing and filling of the shared SW version
                                                // buffer as in FillListBoxJdlgApp.
                                                C_Diagnostic_downloader_form.jdlgSwVersionsCount = deviceSwItemList.Count;
                                                //vymazani bufferu
                                                Array.Clear(C_Diagnostic_downloader_form.jdlgSwVersions, 0, C_Diagnostic_downloader_form.jdlgSwVersions.Length);

                                                for (int i7 = 0; i7 < deviceSwItemList.Count; i7++)
                                                {
                                                    C_Diagnostic_downloader_form.jdlgSwVersions[i7] = deviceSwItemList[i7].InnerText;
                                                }
                                            }
                                        }
                                        break;
                                    }
                                }
                            }
                        }

                        break;
                    }
                }
            }
            catch 
            {
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + "\\bug_list.xml", stackTrace, true, true, "Error in fill JDLG device");

                // No result is returned; the caller only sees the message box.
                MessageBox.Show(Settings.text_Report_45, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Metody z tabu JCDL

        /// <summary>
        /// Mezi top strip pomoci metoda pro povoleni JCDL ovladacich prvku - TOPStripe bar
        /// </summary>
        /// <param name="state"></param>
        public void DisEnableALLJCDLComponents(bool state)
        {
            // The connect and download buttons and most menu items follow state directly.
            btnConnectJCDL.Enabled = state;
            btnDownloadDiagnosticJCDL.Enabled = state;
            menu_3_2.Enabled = state;
            menu_3_3.Enabled = state;
            menu_3_4.Enabled = state;
            menu_3_5.Enabled = state;
            menu_3_6.Enabled = state;
            menu_3_7.Enabled = state;
            menu_3_8.Enabled = state;
            // menu_3_9 and menu_3_10 follow state only for ADMIN or SERVICE, menu_3_11 only for
            // ADMIN; for other roles they are disabled whatever state is.
            if (C_Login_form.UID == C_Login.USER_ID.ADMIN || C_Login_form.UID == C_Login.USER_ID.SERVICE)
            {
                menu_3_9.Enabled = state;
                menu_3_10.Enabled = state;
                if (C_Login_form.UID == C_Login.USER_ID.ADMIN)
                {
                    menu_3_11.Enabled = state;
                }
                else
                {
                    menu_3_11.Enabled = false;
                }
            }
            else
            {
                menu_3_9.Enabled = false;
                menu_3_10.Enabled = false;
                menu_3_11.Enabled = false;
            }
            menu_3_12.Enabled = state;
            menu_3_13.Enabled = state;
            menu_3_14.Enabled = state;
        
            // menu_3_15 follows state only for ADMIN and when the first licence application entry
            // differs from the listed value; otherwise it is disabled. licenceApplication needs at
            // least one entry here.
            if (User.licenceApplication[0] != "KBS06" && C_Login_form.UID == C_Login.USER_ID.ADMIN)
            {
                menu_3_15.Enabled = state;
            }
            else
            {
                menu_3_15.Enabled = false;
            }

            // menu_4_3 follows state for every role.
            menu_4_3.Enabled=state;
        }

        /// <summary>
        /// Metoda pro kontrolu bezicich procesu
        /// </summary>
        public void CheckAllProcess()
        {
            //kontrola procesu - pouze informativni hodnota
            diagConcRunning = C_JCDL_form.CheckProcess("DiagConc", C_SSH_form);			//hodnota ze zda je process nalezen
            // Each process is checked separately through C_SSH_form, and the results are stored in
            // the form's fields.
            refresherRunning = C_JCDL_form.CheckProcess("refresher.sh", C_SSH_form);			//hodnota ze zda je process nalezen
            flashDownloaderRunning = C_JCDL_form.CheckProcess("flashDownloader", C_SSH_form);			//hodnota ze zda je process nalezen
            archivePrepareRunning = C_JCDL_form.CheckProcess("archivePrepare", C_SSH_form);			//hodnota ze zda je process nalezen
        }     
    #endregion
    }
}
