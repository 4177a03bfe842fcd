/*
 * Keeps the main window's info box, status labels, progress bar, menus and action controls in step
 * with the logged-in role, the selected disk and the action that is running. Messages go to the
 * info text box and can be limited to administrators or users who are not logged in. The enable
 * methods set Enabled and Visible from C_Login_form.UID, LastActionWithDiLDisk,
 * checkBox_without_panel_ID and the first licence entry. The disk views fill listBox_all_disk and
 * textBox_info_disc from the per-disk arrays in C_Diagnostic_downloader_form and call
 * DisEnableJDLGComponents, so the buttons follow whichever disk view was drawn last. The timer
 * helpers start or stop form timers and log each change.
 */
using Microsoft.Win32;
using Renci.SshNet;
using Renci.SshNet.Common;
using System;
using System.Drawing;
using System.Management;
using System.Threading;
using System.Windows.Forms;

namespace Diagnostic_downloader
{
    public partial class Main_form : Form
    {
        /// <summary>
        /// This method initialized tooltip component in control panel (used to prepare the correct input for the server);
        /// </summary>
        public void InitTooltip()
        {
            // In WinForms, AutomaticDelay also sets the derived delays: 200 ms gives an initial
            // delay of 200 ms, a popup time of 2000 ms and a reshow delay of 40 ms. ShowAlways
            // keeps tips working when the form is not the active window.
            toolTip.AutomaticDelay = 200;
            toolTip.ShowAlways = true;
            // Each UIC part box gets a hint with one x per expected character and a few sample
            // values. The hints are only text, and nothing here checks what the user types.
            toolTip.SetToolTip(this.textBox_UIC_part1, "xx (CZ,SK,PL, ...)");
            toolTip.SetToolTip(this.textBox_UIC_part2, "xx (CD,ZSSKC, PKPC, ...)");
            toolTip.SetToolTip(this.textBox_UIC_part3, "xx (91,95,94, ...)");
            toolTip.SetToolTip(this.textBox_UIC_part4, "xx (54,56,51, ...)");
            toolTip.SetToolTip(this.textBox_UIC_part5, "x (7,..)");
            toolTip.SetToolTip(this.textBox_UIC_part6, "xxx (150,..)");
            toolTip.SetToolTip(this.textBox_UIC_part7, "xxx (215,..)");
            toolTip.SetToolTip(this.textBox_UIC_part8, "x (2,..)");
            // The product number, configuration and software boxes get the same kind of
            // pattern-and-example hint as the UIC parts above.
            toolTip.SetToolTip(this.textBox_product_number_p1, "xxx (001,..)");
            toolTip.SetToolTip(this.textBox_product_number_p2, "xxxxxxxxx (B1300003,..)");
            toolTip.SetToolTip(this.textBox_configuration, "(DKEMP,..)");
            toolTip.SetToolTip(this.textBox_sw, "(rel. x.x.x,..)");
        }

        /// <summary>
        /// This method write a report to report box.
        /// </summary>
        /// <param name="info_report">Report from events</param>
        /// <param name="adminPermission">Show the report only to administrator or not logged user</param>
        public void WriteReportToInfoBox(string info_report, bool adminPermission)
        {
            // When adminPermission is true, only an administrator or a session with no login sees
            // the message. Any other role drops it silently. When it is false, every user sees the
            // message.
            if (adminPermission)
            {
                // The role is read from the static C_Login_form.UID each time, so the filter
                // follows the current login without any refresh.
                if (C_Login_form.UID == C_Login.USER_ID.ADMIN || C_Login_form.UID == C_Login.USER_ID.NONE)
                {
                    // Each message gets two leading spaces and a CRLF ending. Moving
                    // SelectionStart to the end before ScrollToCaret keeps the newest line in
                    // view; without it the box would scroll to wherever the caret was before.
                    Text_Box_Info.Text += "  " + info_report + "\r\n";
                    Text_Box_Info.SelectionStart = Text_Box_Info.Text.Length;
                    Text_Box_Info.ScrollToCaret();
                }
            }
            else
            {
                // This is the same append-and-scroll path as the restricted branch, with no role
                // check.
                Text_Box_Info.Text += "  " + info_report + "\r\n";
                Text_Box_Info.SelectionStart = Text_Box_Info.Text.Length;
                Text_Box_Info.ScrollToCaret();
            }
        }

        /// <summary>
        /// This method write test to defined status line.
        /// </summary>
        /// <param name="position">Position status line</param>
        /// <param name="status_information">Text</param>
        public void WriteToStatusLine(int position, string status_information)
        {
            // Positions 1, 2 and 4 each write one status label. A position with no label
            // assignment, such as 0 or 5, changes nothing and raises no error.
            switch (position)
            {
                case 1:
                    Status_1.Text = status_information;
                    break;
                case 2:
                    Status_2.Text = status_information;
                    break;
                case 3:
                    break;
                case 4:
                    Status_4.Text = status_information;
                    break;
            }
        }

        /// <summary>
        /// Metoda pro zapis hodnoty do progressbaru
        /// </summary>
        /// <param name="value">Progress value in percent</param>
        public void WriteToProgressStatus(int value)
        {
            // Values outside 0..100 are ignored and the previous display stays. For example, 42
            // sets the bar to 42 and the label to "42 %", while 120 or -1 changes nothing. The
            // check matters because ProgressBar.Value throws when a value falls outside the bar's
            // Minimum–Maximum range.
            if ((value >= 0) && (value <= 100))
            {
                status_ProgressBar_finished_percent.Value = value;
                // The percentage text goes through WriteToStatusLine using the position stored in
                // STATUS_BAR.FINISHED_PERCENT, so the text only appears if that position is one
                // the switch handles.
                WriteToStatusLine((int)STATUS_BAR.FINISHED_PERCENT, value.ToString() + " %");
            }
        }

        /// <summary>
        /// Metoda pro nastaveni viditelnosti boxu info.
        /// </summary>
        /// <param name="info_visibility">Target state</param>
        public void VisibilityTextInfo(bool info_visibility)
        {
            // This only hides or shows the box. Its accumulated text is kept, and
            // WriteReportToInfoBox keeps appending even while the box is hidden.
            Text_Box_Info.Visible = info_visibility;
        }
        
        /// <summary>
        /// Update menu language detection
        /// </summary>
        public void UpdateAvailableLanguage()
        {
            // Each Available_* flag drives both Enabled and Visible of one language submenu item,
            // so an unavailable language is hidden, not just greyed out. The flags are read at
            // call time, so call this again after they change.
            if (Available_czech == true)
            {
                this.menu_4_1_1.Enabled = true;
                this.menu_4_1_1.Visible = true;
            }
            else
            {
                this.menu_4_1_1.Enabled = false;
                this.menu_4_1_1.Visible = false;
            }

            // The English flag works the same way and is independent of the others, so any mix of
            // the five languages can be offered.
            if (Available_english == true)
            {
                this.menu_4_1_2.Enabled = true;
                this.menu_4_1_2.Visible = true;
            }
            else
            {
                this.menu_4_1_2.Enabled = false;
                this.menu_4_1_2.Visible = false;
            }

            // The Polish flag controls menu_4_1_3 under the same show-and-enable rule.
            if (Available_polish == true)
            {
                this.menu_4_1_3.Enabled = true;
                this.menu_4_1_3.Visible = true;
            }
            else
            {
                this.menu_4_1_3.Enabled = false;
                this.menu_4_1_3.Visible = false;
            }

            // The German flag controls menu_4_1_4 under the same show-and-enable rule.
            if (Available_german == true)
            {
                this.menu_4_1_4.Enabled = true;
                this.menu_4_1_4.Visible = true;
            }
            else
            {
                this.menu_4_1_4.Enabled = false;
                this.menu_4_1_4.Visible = false;
            }

            // The Hungarian flag controls menu_4_1_5 under the same show-and-enable rule.
            if (Available_hungarian == true)
            {
                this.menu_4_1_5.Enabled = true;
                this.menu_4_1_5.Visible = true;
            }
            else
            {
                this.menu_4_1_5.Enabled = false;
                this.menu_4_1_5.Visible = false;
            }
        }

        /// <summary>
        /// This method visibility menu tab "Conext help"
        /// </summary>
        /// <param name="visible">Visibility value</param>
        public void VisibilityMenu4(bool visible)
        {
            // Both context-help items get the same value for Visible and Enabled, so they are
            // never visible but disabled through this method.
            this.menu_4_2.Visible = visible;
            this.menu_4_3.Visible = visible;
            this.menu_4_2.Enabled = visible;
            this.menu_4_3.Enabled = visible;
        }

        /// <summary>
        /// This method visibility menu tab "Tools"
        /// </summary>
        /// <param name="visible">Visibility value</param>
        public void VisibilityMenu3(bool visible)
        {
            //visible
            this.menu_3_1.Visible = visible;
            // Visibility of the Tools items follows the parameter for every item except menu_3_15,
            // which has its own licence and role gate below.
            this.menu_3_2.Visible = visible;
            this.menu_3_3.Visible = visible;
            this.menu_3_4.Visible = visible;
            this.menu_3_5.Visible = visible;
            this.menu_3_6.Visible = visible;
            this.menu_3_7.Visible = visible;
            this.menu_3_8.Visible = visible;
            this.menu_3_9.Visible = visible;
            this.menu_3_10.Visible = visible;
            this.menu_3_11.Visible = visible;
            this.menu_3_12.Visible = visible;
            this.menu_3_13.Visible = visible;
            this.menu_3_14.Visible = visible;
            // menu_3_15 is shown only when the first licence entry is not "KBS06" and the user is
            // an administrator. In every other case it is hidden, even when visible is true.
            // Reading index 0 needs licenceApplication to hold at least one entry.
            if ((User.licenceApplication[0] != "KBS06") && (C_Login_form.UID == C_Login.USER_ID.ADMIN))
                this.menu_3_15.Visible = visible;
            else
                this.menu_3_15.Visible = false;
            // menu_5_5 sits in another menu but is shown and hidden together with the Tools items.
            this.menu_5_5.Visible = visible;

            //enable
            this.menu_3_1.Enabled = visible;
            // The Enabled block mirrors the Visible block. Items 3_9 to 3_11 are visible to every
            // role, but the role check below can leave them greyed out.
            this.menu_3_2.Enabled = visible;
            this.menu_3_3.Enabled = visible;
            this.menu_3_4.Enabled = visible;
            this.menu_3_5.Enabled = visible;
            this.menu_3_6.Enabled = visible;
            this.menu_3_7.Enabled = visible;
            this.menu_3_8.Enabled = visible;

            // Administrators and service users get menu_3_9 and menu_3_10. Only administrators get
            // menu_3_11. For example, a SERVICE login with visible true sees all three items, but
            // menu_3_11 stays disabled. Any other role has all three disabled.
            if (C_Login_form.UID == C_Login.USER_ID.ADMIN || C_Login_form.UID == C_Login.USER_ID.SERVICE)
            {
                this.menu_3_9.Enabled = visible;
                this.menu_3_10.Enabled = visible;
                if (C_Login_form.UID == C_Login.USER_ID.ADMIN)
                    this.menu_3_11.Enabled = visible;
                else
                    this.menu_3_11.Enabled = false;
            }
            else
            {
                this.menu_3_9.Enabled = false;
                this.menu_3_10.Enabled = false;
                this.menu_3_11.Enabled = false;
            }

            // The remaining items follow the parameter directly. menu_3_15 repeats the licence and
            // role gate so that its Enabled value matches its Visible value.
            this.menu_3_12.Enabled = visible;
            this.menu_3_13.Enabled = visible;
            this.menu_3_14.Enabled = visible;
            if ((User.licenceApplication[0] != "KBS06") && (C_Login_form.UID == C_Login.USER_ID.ADMIN))
                this.menu_3_15.Enabled = visible;
            else
                this.menu_3_15.Enabled = false;
            // menu_5_5 is enabled together with the Tools items, matching its visibility above.
            this.menu_5_5.Enabled = visible;
        }

        /// <summary>
        /// This method helps make the settings of the state of program during asynchronous methods.
        /// </summary>
        /// <param name="state">Target state for program</param>
        /// <param name="action_index">Index of function</param>
        public void DisEnAbledComponentsForJDLGAction(bool state, int action_index)
        {
            //For all functions
            if (action_index < 5)
            {
                // Any action_index below 5, including 0 and negative values, first sets this
                // shared group of refresh, menu, disk list and parsing controls. Index 5 skips
                // this block, and its switch case is empty, so for 5 only the closing PRODUCE rule
                // is applied.
                this.button_refresh.Enabled = state;
                this.checkBox_all_usb.Enabled = state;
                this.menu_2_1.Enabled = state;
                this.menu_2_2.Enabled = state;
                this.menu_3_1.Enabled = state;
                this.menu_3_2.Enabled = state;
                this.menu_3_3.Enabled = state;
                this.menu_3_4.Enabled = state;
                this.menu_3_5.Enabled = state;
                this.menu_3_6.Enabled = state;
                this.menu_3_7.Enabled = state;
                this.menu_3_8.Enabled = state;

                // This uses the same role gate as VisibilityMenu3: menu_3_9 and menu_3_10 for
                // administrator or service users, and menu_3_11 only for administrators.
                if (C_Login_form.UID == C_Login.USER_ID.ADMIN || C_Login_form.UID == C_Login.USER_ID.SERVICE)
                {
                    this.menu_3_9.Enabled = state;
                    this.menu_3_10.Enabled = state;
                    if (C_Login_form.UID == C_Login.USER_ID.ADMIN)
                        this.menu_3_11.Enabled = state;
                    else
                        this.menu_3_11.Enabled = false;
                }
                else
                {
                    this.menu_3_9.Enabled = false;
                    this.menu_3_10.Enabled = false;
                    this.menu_3_11.Enabled = false;
                }
                this.menu_3_12.Enabled = state;
                this.menu_3_13.Enabled = state;
                this.menu_3_14.Enabled = state;
                // menu_3_15 keeps its licence and administrator gate, so locking and unlocking the
                // UI never enables it for users who may not see it.
                if ((User.licenceApplication[0] != "KBS06") && (C_Login_form.UID == C_Login.USER_ID.ADMIN))
                    this.menu_3_15.Enabled = state;
                else
                    this.menu_3_15.Enabled = false;
                this.menu_5_5.Enabled = state;
                this.menu_4_2.Enabled = state;
                this.listBox_all_disk.Enabled = state;
                this.textBox_info_disc.Enabled = state;
                this.panel_control_parsing.Enabled = state;
                // The parse button is only changed when the last action was with a DiL disk.
                // Otherwise it keeps whatever state it had before this call.
                if (C_Diagnostic_downloader_form.LastActionWithDiLDisk == true)
                    this.button_parse.Enabled = state;
            }

            // Cases 1 and 2 apply the same copy-action layout, and cases 3 and 4 apply the same
            // format-action layout. Other indices set no action-specific controls.
            switch (action_index)
            {
                case 1:
                    #region
                    // When state is true, button_copy_data is enabled only if
                    // LastActionWithDiLDisk is true and disabled otherwise. When state is false,
                    // it is always disabled. For example, finishing a copy on a non-DiL disk
                    // re-enables button_copy_all_data but not button_copy_data.
                    this.button_copy_all_data.Enabled = state;
                    if (state == true)
                    {
                        if (C_Diagnostic_downloader_form.LastActionWithDiLDisk == true)
                            this.button_copy_data.Enabled = state;
                        else
                            this.button_copy_data.Enabled = !state;
                    }
                    else
                        this.button_copy_data.Enabled = state;
                    // The copy cancel button takes the opposite value, so it is usable only while
                    // the copy runs (state false) and turns off when the controls come back.
                    this.button_copy_cancel.Enabled = !state;
                    // The whole format panel follows state, and the individual format buttons
                    // below are then set on top of it.
                    this.control_panel_format.Enabled = state;
                    // PRODUCE users never get fast format or format-all-memory, whatever the
                    // state. Header format still follows state for them.
                    if (C_Login_form.UID == C_Login.USER_ID.PRODUCE)
                    {
                        this.button_fast_format.Enabled = false;
                        this.button_format_all_memory.Enabled = false;
                        this.button_header_format.Enabled = state;
                    }
                    else
                    {
                        // For other roles, fast format uses the same DiL rule as button_copy_data.
                        // Header format and format-all follow state directly.
                        if (state == true)
                        {
                            if (C_Diagnostic_downloader_form.LastActionWithDiLDisk == true)
                                this.button_fast_format.Enabled = state;
                            else
                                this.button_fast_format.Enabled = !state;
                        }
                        else
                            this.button_fast_format.Enabled = state;
                        this.button_header_format.Enabled = state;
                        this.button_format_all_memory.Enabled = state;
                    }
                    // The format cancel button is always off during copy actions, because no
                    // format is running.
                    this.button_format_cancel.Enabled = false;
                    #endregion
                    break;

                case 2:
                    #region
                    // This case has the same body as case 1, so any change to the copy layout has
                    // to be made in both places.
                    this.button_copy_all_data.Enabled = state;
                    if (state == true)
                    {
                        if (C_Diagnostic_downloader_form.LastActionWithDiLDisk == true)
                            this.button_copy_data.Enabled = state;
                        else
                            this.button_copy_data.Enabled = !state;
                    }
                    else
                        this.button_copy_data.Enabled = state;
                    // The copy cancel button again tracks the opposite of state, so it is
                    // available only while this copy runs.
                    this.button_copy_cancel.Enabled = !state;
                    this.control_panel_format.Enabled = state;
                    // The PRODUCE format restriction is repeated here with the same effect as in
                    // case 1.
                    if (C_Login_form.UID == C_Login.USER_ID.PRODUCE)
                    {
                        this.button_fast_format.Enabled = false;
                        this.button_format_all_memory.Enabled = false;
                        this.button_header_format.Enabled = state;
                    }
                    else
                    {
                        if (state == true)
                        {
                            if (C_Diagnostic_downloader_form.LastActionWithDiLDisk == true)
                                this.button_fast_format.Enabled = state;
                            else
                                this.button_fast_format.Enabled = !state;
                        }
                        else
                            this.button_fast_format.Enabled = state;
                        this.button_header_format.Enabled = state;
                        this.button_format_all_memory.Enabled = state;
                    }
                    // As in case 1, format cancel stays off while copying.
                    this.button_format_cancel.Enabled = false;
                    #endregion
                    break;

                case 3:
                    #region
                    // Format actions lock the downloading panel and the copy buttons while they
                    // run, with the same DiL rule for button_copy_data.
                    this.panel_control_downloading.Enabled = state;
                    this.button_copy_all_data.Enabled = state;
                    if (state == true)
                    {
                        if (C_Diagnostic_downloader_form.LastActionWithDiLDisk == true)
                            this.button_copy_data.Enabled = state;
                        else
                            this.button_copy_data.Enabled = !state;
                    }
                    else
                        this.button_copy_data.Enabled = state;
                    // Copy cancel is always off during a format, because no copy is running.
                    this.button_copy_cancel.Enabled = false;
                    // The UIC part boxes follow state here, but the PRODUCE rule at the end of the
                    // method turns them off again for production users.
                    this.textBox_UIC_part1.Enabled = state;
                    this.textBox_UIC_part2.Enabled = state;
                    this.textBox_UIC_part3.Enabled = state;
                    this.textBox_UIC_part4.Enabled = state;
                    this.textBox_UIC_part5.Enabled = state;
                    this.textBox_UIC_part6.Enabled = state;
                    this.textBox_UIC_part7.Enabled = state;
                    this.textBox_UIC_part8.Enabled = state;

                    // With the no-panel-ID box checked, the product fields, the DiL group and the
                    // application list are forced off whatever the state, and the list is reset to
                    // its first entry. Setting SelectedIndex to 0 needs the list to hold at least
                    // one item.
                    if (this.checkBox_without_panel_ID.Checked)
                    {
                        this.textBox_product_number_p1.Enabled = false;
                        this.textBox_product_number_p2.Enabled = false;
                        this.textBox_configuration.Enabled = false;
                        this.textBox_sw.Enabled = false;

                        this.groupBox_selected_Dil.Enabled = false;
                        this.listBox_JDLG_app.SelectedIndex = 0;
                        this.listBox_JDLG_app.Enabled = false;
                    }
                    else
                    {
                        // Without that box, the application list, the DiL group and the product
                        // fields all follow state.
                        this.listBox_JDLG_app.Enabled = state;
                        this.groupBox_selected_Dil.Enabled = state;
                        this.textBox_product_number_p1.Enabled = state;
                        this.textBox_product_number_p2.Enabled = state;
                        this.textBox_configuration.Enabled = state;
                        this.textBox_sw.Enabled = state;
                    }

                    // PRODUCE users keep only header format. Other roles get fast format under the
                    // DiL rule, with header format and format-all following state.
                    if (C_Login_form.UID == C_Login.USER_ID.PRODUCE)
                    {
                        this.button_fast_format.Enabled = false;
                        this.button_format_all_memory.Enabled = false;
                        this.button_header_format.Enabled = state;
                    }
                    else
                    {
                        if (C_Login_form.UID == C_Login.USER_ID.PRODUCE)
                        {
                            this.button_fast_format.Enabled = false;
                            this.button_format_all_memory.Enabled = false;
                            this.button_header_format.Enabled = state;
                        }
                        else
                        {
                            if (state == true)
                            {
                                if (C_Diagnostic_downloader_form.LastActionWithDiLDisk == true)
                                    this.button_fast_format.Enabled = state;
                                else
                                    this.button_fast_format.Enabled = !state;
                            }
                            else
                                this.button_fast_format.Enabled = state;
                            this.button_header_format.Enabled = state;
                            this.button_format_all_memory.Enabled = state;
                        }
                    }
                    // Format cancel is the opposite of state, so it is usable only while the
                    // format runs.
                    this.button_format_cancel.Enabled = !state;
                    #endregion
                    break;  

                case 4:
                    #region
                    // This case has the same body as case 3, so the format layout has to be kept
                    // the same in both cases.
                    this.panel_control_downloading.Enabled = state;
                    this.button_copy_all_data.Enabled = state;
                    if (state == true)
                    {
                        if (C_Diagnostic_downloader_form.LastActionWithDiLDisk == true)
                            this.button_copy_data.Enabled = state;
                        else
                            this.button_copy_data.Enabled = !state;
                    }
                    else
                        this.button_copy_data.Enabled = state;
                    // As in case 3, copy cancel stays off while formatting.
                    this.button_copy_cancel.Enabled = false;
                    this.textBox_UIC_part1.Enabled = state;
                    this.textBox_UIC_part2.Enabled = state;
                    this.textBox_UIC_part3.Enabled = state;
                    this.textBox_UIC_part4.Enabled = state;
                    this.textBox_UIC_part5.Enabled = state;
                    this.textBox_UIC_part6.Enabled = state;
                    this.textBox_UIC_part7.Enabled = state;
                    this.textBox_UIC_part8.Enabled = state;

                    // The same no-panel-ID forcing as in case 3 applies, including resetting
                    // listBox_JDLG_app to its first entry.
                    if (this.checkBox_without_panel_ID.Checked)
                    {
                        this.textBox_product_number_p1.Enabled = false;
                        this.textBox_product_number_p2.Enabled = false;
                        this.textBox_configuration.Enabled = false;
                        this.textBox_sw.Enabled = false;

                        this.groupBox_selected_Dil.Enabled = false;
                        this.listBox_JDLG_app.SelectedIndex = 0;
                        this.listBox_JDLG_app.Enabled = false;
                    }
                    else
                    {
                        this.listBox_JDLG_app.Enabled = state;
                        this.groupBox_selected_Dil.Enabled = state;
                        this.textBox_product_number_p1.Enabled = state;
                        this.textBox_product_number_p2.Enabled = state;
                        this.textBox_configuration.Enabled = state;
                        this.textBox_sw.Enabled = state;
                    }
                    // The format buttons follow the same role and DiL rules as in case 3.
                    if (C_Login_form.UID == C_Login.USER_ID.PRODUCE)
                    {
                        this.button_fast_format.Enabled = false;
                        this.button_format_all_memory.Enabled = false;
                        this.button_header_format.Enabled = state;
                    }
                    else
                    {
                        if (C_Login_form.UID == C_Login.USER_ID.PRODUCE)
                        {
                            this.button_fast_format.Enabled = false;
                            this.button_format_all_memory.Enabled = false;
                            this.button_header_format.Enabled = state;
                        }
                        else
                        {
                            if (state == true)
                            {
                                if (C_Diagnostic_downloader_form.LastActionWithDiLDisk == true)
                                    this.button_fast_format.Enabled = state;
                                else
                                    this.button_fast_format.Enabled = !state;
                            }
                            else
                                this.button_fast_format.Enabled = state;
                            this.button_header_format.Enabled = state;
                            this.button_format_all_memory.Enabled = state;
                        }
                    }
                    // Format cancel is available only while this format runs.
                    this.button_format_cancel.Enabled = !state;
                    #endregion
                    break;

                case 5:
                    // Index 5 sets no controls in the switch, and it also skipped the shared block
                    // above.
                    break;
            }

            // This runs after every case, so production users always end with the UIC boxes
            // disabled, even where a case enabled them. It must stay last to override those
            // earlier assignments.
            if (C_Login_form.UID == C_Login.USER_ID.PRODUCE)
            {
                this.textBox_UIC_part1.Enabled = false;
                this.textBox_UIC_part2.Enabled = false;
                this.textBox_UIC_part3.Enabled = false;
                this.textBox_UIC_part4.Enabled = false;
                this.textBox_UIC_part5.Enabled = false;
                this.textBox_UIC_part6.Enabled = false;
                this.textBox_UIC_part7.Enabled = false;
                this.textBox_UIC_part8.Enabled = false;
            }
        }

        /// <summary>
        /// This method will the ENABLE/DISABLE timer
        /// </summary>
        /// <param name="timer_request">Enable value</param>
        public void DisEnableUpdateTimerJDLG(bool timer_request)
        {
            // This only switches timer_update_progress through Enabled. The log line goes through
            // the restricted report path, so only an administrator or a session with no login sees
            // it.
            this.timer_update_progress.Enabled = timer_request;

            // The ENABLED or DISABLED message matches the requested value, not the timer's
            // previous state.
            if (timer_request == true)
                WriteReportToInfoBox("Timer for update progress bar was ENABLED.", true);
            else
                WriteReportToInfoBox("Timer for update progress bar was DISABLED.", true);
        }

        /// <summary>
        /// This method will the ENABLE/DISABLE timer for updates
        /// </summary>
        /// <param name="timer_request">Enable value</param>
        public void DisEnableUpdatesTimer(bool timer_request)
        {
            // Enabled is set and Start or Stop is called with the same value, which leaves
            // timerUpdates running exactly when timer_request is true.
            this.timerUpdates.Enabled = timer_request;
            if (timer_request == true) {
                this.timerUpdates.Start();
                WriteReportToInfoBox("Timer for check updates was ENABLED.", true);
            } else {
                this.timerUpdates.Stop();
                WriteReportToInfoBox("Timer for check updates was DISABLED.", true);
            }
        }

        /// <summary>
        /// This method will the ENABLE/DISABLE timer for get capacity of hard disk
        /// </summary>
        /// <param name="hd_timer_request">Enable value</param>
        public void DisEnableHardDiskCountTimerJDLG(bool hd_timer_request)
        {
            // The hard-disk count timer is started or stopped and the change is logged to the
            // restricted info view.
            if (hd_timer_request == true)
            {
                this.timer_update_hard_disk_count.Start();
                WriteReportToInfoBox("Timer for update Hard disk count was ENABLED.", true);
            }
            else
            {
                this.timer_update_hard_disk_count.Stop();
                WriteReportToInfoBox("Timer for update Hard disk count was DISABLED.", true);
            }
        }

        /// <summary>
        /// This method will the ENABLE/DISABLE timer
        /// </summary>
        /// <param name="DRH_timer_request">Enable value</param>
        public void DisEnableDiLReadHeaderTimerJDLG(bool DRH_timer_request)
        {
            // The header-reading timer is started or stopped, with a restricted log line.
            if (DRH_timer_request == true)
            {
                this.timer_DiL_read_header.Start();
                WriteReportToInfoBox("Timer for readed DiL header was ENABLED.", true);
            }
            else
            {
                this.timer_DiL_read_header.Stop();
                WriteReportToInfoBox("Timer for readed DiL header was DISABLED.", true);
            }
        }

        /// <summary>
        /// This method will the ENABLE/DISABLE timer
        /// </summary>
        /// <param name="timer_request">Enable value</param>
        public void DisEnableJCDLTimer(bool timer_request)
        {
            // timerJCDL is started or stopped, with a restricted log line in the same style as the
            // other timer helpers.
            if (timer_request == true)
            {
                this.timerJCDL.Start();
                WriteReportToInfoBox("Timer for JCDL was ENABLED.", true);
            }
            else
            {
                this.timerJCDL.Stop();
                WriteReportToInfoBox("Timer for JCDL was DISABLED.", true);
            }
        }

        /// <summary>
        /// This method enable and disable tree components after login.
        /// </summary>
        /// <param name="state">Target state</param>
        public void DisEnableJDLGComponentsAfterLogin(bool state)
        {
            // After login, this toggles only the disk list, disk info, refresh button, both tab
            // controls and the all-USB box. Menus and action buttons are left to the other enable
            // methods.
            this.listBox_all_disk.Enabled = state;
            this.textBox_info_disc.Enabled = state;
            this.button_refresh.Enabled = state;
            this.tabControl_action.Enabled = state;
            this.tabControlUnits.Enabled = state;
            this.checkBox_all_usb.Enabled = state;
        }

        /// <summary>
        /// This method enable and disable the all components on main panel.
        /// </summary>
        /// <param name="state">Target state</param>
        /// <param name="all_panel">To enable/disable tho control/parsing panel</param>
        /// <param name="all_function">To enable/disable the all function</param>
        public void DisEnableJDLGComponents(bool state, bool all_panel, bool all_function)
        {
            // The copy buttons follow state with no DiL check. This is unlike
            // DisEnAbledComponentsForJDLGAction, which only enables button_copy_data after a DiL
            // disk action.
            this.button_copy_all_data.Enabled = state;
            this.button_copy_data.Enabled = state;
            // PRODUCE users never get fast format or format-all. Header format follows state for
            // every role.
            if (C_Login_form.UID == C_Login.USER_ID.PRODUCE)
            {
                this.button_fast_format.Enabled = false;
                this.button_format_all_memory.Enabled = false;
                this.button_header_format.Enabled = state;
            }
            else
            {
                this.button_fast_format.Enabled = state;
                this.button_format_all_memory.Enabled = state;
                this.button_header_format.Enabled = state;
            }
            // Here the parse button follows state unconditionally, so after this call it can be
            // enabled even if the last action was not with a DiL disk.
            this.button_parse.Enabled = state;

            // all_panel adds the format panel. For production users it also turns off the UIC
            // boxes. When the no-panel-ID box is unchecked, the product fields are left as they
            // were.
            if (all_panel == true)
            {
                this.control_panel_format.Enabled = state;
                if (C_Login_form.UID == C_Login.USER_ID.PRODUCE)
                {
                    this.textBox_UIC_part1.Enabled = false;
                    this.textBox_UIC_part2.Enabled = false;
                    this.textBox_UIC_part3.Enabled = false;
                    this.textBox_UIC_part4.Enabled = false;
                    this.textBox_UIC_part5.Enabled = false;
                    this.textBox_UIC_part6.Enabled = false;
                    this.textBox_UIC_part7.Enabled = false;
                    this.textBox_UIC_part8.Enabled = false;
                }

                // With no panel ID, the product fields, the DiL group and the application list are
                // forced off, and the list goes back to its first entry, which needs at least one
                // item.
                if (this.checkBox_without_panel_ID.Checked)
                {
                    this.textBox_product_number_p1.Enabled = false;
                    this.textBox_product_number_p2.Enabled = false;
                    this.textBox_configuration.Enabled = false;
                    this.textBox_sw.Enabled = false;

                    this.groupBox_selected_Dil.Enabled = false;
                    this.listBox_JDLG_app.SelectedIndex = 0;
                    this.listBox_JDLG_app.Enabled = false;
                }
            }

            // all_function adds the after-login controls and the Tools menu group, using the same
            // role and licence gates as VisibilityMenu3.
            if (all_function == true)
            {
                this.listBox_all_disk.Enabled = state;
                this.textBox_info_disc.Enabled = state;
                this.button_refresh.Enabled = state;
                this.tabControl_action.Enabled = state;
                this.tabControlUnits.Enabled = state;
                this.checkBox_all_usb.Enabled = state;
                this.menu_3_1.Enabled = state;
                this.menu_3_2.Enabled = state;
                this.menu_3_3.Enabled = state;
                this.menu_3_4.Enabled = state;
                this.menu_3_5.Enabled = state;
                this.menu_3_6.Enabled = state;
                this.menu_3_7.Enabled = state;
                this.menu_3_8.Enabled = state;
                // Administrators and service users get menu_3_9 and menu_3_10. Only administrators
                // get menu_3_11.
                if (C_Login_form.UID == C_Login.USER_ID.ADMIN || C_Login_form.UID == C_Login.USER_ID.SERVICE)
                {
                    this.menu_3_9.Enabled = state;
                    this.menu_3_10.Enabled = state;
                    if (C_Login_form.UID == C_Login.USER_ID.ADMIN)
                        this.menu_3_11.Enabled = state;
                    else
                        this.menu_3_11.Enabled = false;
                }
                else
                {
                    this.menu_3_9.Enabled = false;
                    this.menu_3_10.Enabled = false;
                    this.menu_3_11.Enabled = false;
                }
                this.menu_3_12.Enabled = state;
                this.menu_3_13.Enabled = state;
                this.menu_3_14.Enabled = state;

                // menu_3_15 needs a first licence entry other than "KBS06" and an administrator
                // login. Otherwise it stays disabled.
                if ((User.licenceApplication[0] != "KBS06") && (C_Login_form.UID == C_Login.USER_ID.ADMIN))
                    this.menu_3_15.Enabled = state;
                else
                    this.menu_3_15.Enabled = false;
                this.menu_5_5.Enabled = state;
                this.menu_4_2.Enabled = state;
            }
        }

        /// <summary>
        /// This method display information about disk.
        /// </summary>
        /// <param name="index_disk">Index of Disk</param>
        /// <param name="setComponents">False leaves the action buttons as they are</param>
        public void ShowsInformationAboutDisk(int index_disk, bool setComponents = true)
        {
            // index_disk must be a valid index into every per-disk array read below, and the box
            // is cleared first so each call shows only one disk.
            this.textBox_info_disc.Clear();
            // An archive disk shows its stored header fields in black and enables the actions. A
            // non-archive disk shows either hardware details or a blocked notice, in red.
            if (C_Diagnostic_downloader_form.diskFoundedArchive[index_disk] == true)
            {
                // Callers pass setComponents false to refresh the text without touching the
                // buttons, for example while an action has the controls locked.
                if (setComponents)
                    DisEnableJDLGComponents(true, true, false);
                this.textBox_info_disc.ForeColor = Color.Black;
                // Each line has the form " label - value", with the label taken from Settings and
                // the value from the stored header array for this disk.
                textBox_info_disc.Text += " " + Settings.text_disk_info_12 + " - " + C_Diagnostic_downloader_form.AZDDiskApplication[index_disk] + "\r\n";
                textBox_info_disc.Text += " " + Settings.text_disk_info_13 + " - " + C_Diagnostic_downloader_form.AZDDiskUnit[index_disk] + "\r\n";
                textBox_info_disc.Text += " " + Settings.text_disk_info_15 + " - " + C_Diagnostic_downloader_form.AZDDiskConfiguration[index_disk] + "\r\n";
                textBox_info_disc.Text += " " + Settings.text_disk_info_16 + " - " + C_Diagnostic_downloader_form.AZDDiskVersionSW[index_disk] + "\r\n";

                textBox_info_disc.Text += " " + Settings.text_disk_info_14 + " - " + C_Diagnostic_downloader_form.AZDDiskProductNumber[index_disk] + "\r\n";
                textBox_info_disc.Text += " " + Settings.text_disk_info_11 + " - " + C_Diagnostic_downloader_form.AZDDiskUIC[index_disk] + "\r\n";

                // The formatted-by and read-by entries are each followed by a date line, and both
                // date lines use the same label, text_disk_info_18.
                textBox_info_disc.Text += " " + Settings.text_disk_info_17 + " - " + C_Diagnostic_downloader_form.AZDDiskLastFormatedBy[index_disk] + "\r\n";
                textBox_info_disc.Text += " " + Settings.text_disk_info_18 + " - " + C_Diagnostic_downloader_form.DateAndTimeFormating[index_disk] + "\r\n";
                
                textBox_info_disc.Text += " " + Settings.text_disk_info_19 + " - " + C_Diagnostic_downloader_form.AZDDiskLastReadedBy[index_disk] + "\r\n";
                textBox_info_disc.Text += " " + Settings.text_disk_info_18 + " - " + C_Diagnostic_downloader_form.DateAndTimeReading[index_disk] + "\r\n";

                // Administrators also see the raw hardware data, such as model, size, sector count
                // and signature, after two blank lines.
                if (C_Login_form.UID == C_Login.USER_ID.ADMIN)
                {
                    textBox_info_disc.Text += "\r\n\r\n";
                    textBox_info_disc.Text += " " + Settings.text_disk_info_1 + C_Diagnostic_downloader_form.AZDDiskDescription[index_disk] + "\r\n\r\n";
                    textBox_info_disc.Text += " " + Settings.text_disk_info_2 + C_Diagnostic_downloader_form.diskModel[index_disk] + "\r\n";
                    textBox_info_disc.Text += " " + Settings.text_disk_info_3 + C_Diagnostic_downloader_form.diskInterfaceType[index_disk] + "\r\n";
                    textBox_info_disc.Text += " " + Settings.text_disk_info_4 + C_Diagnostic_downloader_form.diskSize[index_disk] + "\r\n";
                    textBox_info_disc.Text += " " + Settings.text_disk_info_5 + Convert.ToString(C_Diagnostic_downloader_form.diskFoundedArchive[index_disk]) + "\r\n";
                    textBox_info_disc.Text += " " + C_Diagnostic_downloader_form.diskLogicalDisk[index_disk] + "\r\n";
                    textBox_info_disc.Text += " " + Settings.text_disk_info_6 + C_Diagnostic_downloader_form.diskName[index_disk] + "\r\n";
                    textBox_info_disc.Text += " " + Settings.text_disk_info_7 + C_Diagnostic_downloader_form.disk_media_type[index_disk] + "\r\n";
                    textBox_info_disc.Text += " " + Settings.text_disk_info_8 + C_Diagnostic_downloader_form.diskCountSector[index_disk] + "\r\n";
                    textBox_info_disc.Text += " " + Settings.text_disk_info_9 + C_Diagnostic_downloader_form.diskBytesPerSector[index_disk] + "\r\n";
                    textBox_info_disc.Text += " " + Settings.text_disk_info_10 + Convert.ToString(C_Diagnostic_downloader_form.diskSignature[index_disk]) + "\r\n";
                }
            }
            else
            {
                // Red text marks every disk that is not an archive disk, whether its details are
                // shown or blocked.
                this.textBox_info_disc.ForeColor = Color.Red;
                // A protected disk always shows "INFO BLOCKED" and disables the action buttons.
                if (C_Diagnostic_downloader_form.diskProtection[index_disk] == false)
                {
                    // An unprotected non-archive disk shows details only when all-USB mode is on
                    // and the disk is a USB device. The extra hardware lines below are added only
                    // for administrators.
                    if (((C_Diagnostic_downloader_form.EnabledAllUSB == true) && (C_Diagnostic_downloader_form.diskUSBInterface[index_disk] == true)) || (C_Diagnostic_downloader_form.diskFoundedArchive[index_disk] == true))
                    {
                        textBox_info_disc.Text += " " + Settings.text_disk_info_1 + C_Diagnostic_downloader_form.AZDDiskDescription[index_disk] + "\r\n\r\n";
                        textBox_info_disc.Text += " " + Settings.text_disk_info_2 + C_Diagnostic_downloader_form.diskModel[index_disk] + "\r\n";
                        textBox_info_disc.Text += " " + Settings.text_disk_info_3 + C_Diagnostic_downloader_form.diskInterfaceType[index_disk] + "\r\n";
                        textBox_info_disc.Text += " " + Settings.text_disk_info_4 + C_Diagnostic_downloader_form.diskSize[index_disk] + "\r\n";
                        textBox_info_disc.Text += " " + Settings.text_disk_info_5 + Convert.ToString(C_Diagnostic_downloader_form.diskFoundedArchive[index_disk]) + "\r\n";
                        if (C_Login_form.UID == C_Login.USER_ID.ADMIN)
                        {
                            textBox_info_disc.Text += " " + Settings.text_disk_info_6 + C_Diagnostic_downloader_form.diskName[index_disk] + "\r\n";
                            textBox_info_disc.Text += " " + Settings.text_disk_info_7 + C_Diagnostic_downloader_form.disk_media_type[index_disk] + "\r\n";
                            textBox_info_disc.Text += " " + Settings.text_disk_info_8 + C_Diagnostic_downloader_form.diskCountSector[index_disk] + "\r\n";
                            textBox_info_disc.Text += " " + Settings.text_disk_info_9 + C_Diagnostic_downloader_form.diskBytesPerSector[index_disk] + "\r\n";
                            textBox_info_disc.Text += " " + Settings.text_disk_info_10 + Convert.ToString(C_Diagnostic_downloader_form.diskSignature[index_disk]) + "\r\n";
                        }
                        // A USB disk shown in all-USB mode enables the actions even though it is
                        // not an archive disk.
                        if (setComponents)
                            DisEnableJDLGComponents(true, true, false);
                    }
                    else
                    {
                        // Any other unprotected non-archive disk is blocked, and the action
                        // buttons are disabled when setComponents allows it.
                        this.textBox_info_disc.Text = "INFO BLOCKED";
                        if (setComponents)
                            DisEnableJDLGComponents(false, true, false);
                    }
                }
                else
                {
                    // Protected disks take the same blocked path, with the text replaced and the
                    // actions disabled.
                    textBox_info_disc.Text = "INFO BLOCKED";
                    if (setComponents)
                        DisEnableJDLGComponents(false, true, false);
                }
            }
        }

        /// <summary>
        /// This method display all possible disk, which are connected.
        /// </summary>
        public void ShowsAllDiskName()
        {
            // One item is added for each index from 0 to DiskCount-1, so a list position equals
            // the disk index in the per-disk arrays.
            this.listBox_all_disk.Items.Clear();
            for (int i = 0; i < C_Diagnostic_downloader_form.DiskCount; i++)
            {
                // Archive disks are listed under a fixed archive name instead of their device
                // name.
                if (C_Diagnostic_downloader_form.diskFoundedArchive[i] == true)
                {
                    //To DIL disk přidáme podle vzoru \\.\DILDISK
                    this.listBox_all_disk.Items.Add("\\\\.\\ARCHIVE DIL DISK");
                }
                else
                {
                    // A disk with an empty name is listed as a device path built from
                    // Settings.text_no_information, so it still takes up its slot and keeps list
                    // positions aligned with disk indices.
                    if (C_Diagnostic_downloader_form.diskName[i] != "")
                        this.listBox_all_disk.Items.Add(C_Diagnostic_downloader_form.diskName[i]); //Nový disk - přidá se do listboxu
                    else
                        this.listBox_all_disk.Items.Add("\\\\." + "\\" + Settings.text_no_information);
                }
            }
            // The first disk is selected and the actions are enabled whenever at least one disk is
            // listed, even if that disk is not an archive.
            if (this.listBox_all_disk.Items.Count > 0)
            {
                this.listBox_all_disk.SelectedIndex = 0;
                DisEnableJDLGComponents(true, true, false);
            }
            else
            {
                // With DiskCount 0, the info box shows the no-disk text and the action buttons are
                // disabled.
                this.textBox_info_disc.Text = Settings.text_none_disk;
                DisEnableJDLGComponents(false, true, false);
            }
        }

        /// <summary>
        /// This method display only found DIL disk, but only if ListBlocked == True
        /// </summary>
        public void ShowsOnlyDILDisk()
        {
            // foundDisks counts the disks listed so far and is also the next free slot in
            // listboxDeviceIndex.
            System.Int32 foundDisks = 0;

            // While ListBlocked is true, the list is emptied and the actions are disabled instead
            // of rebuilding the view.
            if (!C_Diagnostic_downloader_form.ListBlocked)  //listbox je zablokován v momentě, když se vytváří nebo čte archiv
            {
                if (this.checkBox_all_usb.Checked)       //jestliže je od startu programu vybráno zobrazování všech disků
                {                                        //tak po vložení scanu disockového pole zrušíme a disk do výberu nepřiměvame
                    // All-USB mode is switched off, both on the checkbox and in EnabledAllUSB, so
                    // only archive disks can be selected.
                    this.checkBox_all_usb.Checked = false;
                    C_Diagnostic_downloader_form.EnabledAllUSB = false;
                }
                // Every slot is reset to 255 first, so slots with no listed disk never keep a disk
                // index from an earlier scan.
                for (int i = 0; i < C_Diagnostic_downloader_form.listboxDeviceIndex.Length; i++)
                {
                    C_Diagnostic_downloader_form.listboxDeviceIndex[i] = 255;
                }

                this.listBox_all_disk.Items.Clear();
                // A disk is listed only if it has a name, is an archive and is not protected. For
                // example, if disks 0 and 2 qualify, the list shows their descriptions,
                // listboxDeviceIndex[0] = 0 and [1] = 2, and every other slot stays 255.
                for (int i = 0; i < C_Diagnostic_downloader_form.diskName.Length; i++)
                {
                    if ((C_Diagnostic_downloader_form.diskName[i] != "") && (C_Diagnostic_downloader_form.diskFoundedArchive[i] == true) && (C_Diagnostic_downloader_form.diskProtection[i] == false))
                    {
                        this.listBox_all_disk.Items.Add(C_Diagnostic_downloader_form.AZDDiskDescription[i]);
                        // This maps the list position to the real disk index, because this list
                        // can skip disks, unlike the one built by ShowsAllDiskName.
                        C_Diagnostic_downloader_form.listboxDeviceIndex[foundDisks] = i;
                        foundDisks++;
                    }
                }

                // The text colour is reset to black because ShowsInformationAboutDisk may have
                // left it red.
                this.textBox_info_disc.ForeColor = Color.Black;
                if (this.listBox_all_disk.Items.Count > 0)
                {
                    // The first archive disk is selected, and UpdateDiskInformation is then called
                    // to refresh the details.
                    this.listBox_all_disk.SelectedIndex = 0;
                    UpdateDiskInformation();
                }
                else
                {
                    // With no qualifying disk, the selection is cleared, the actions are disabled
                    // and the no-disk text is shown.
                    this.listBox_all_disk.SelectedIndex = -1;
                    this.listBox_all_disk.Items.Clear();
                    DisEnableJDLGComponents(false, true, false);
                    this.textBox_info_disc.Text = Settings.text_none_disk;
                }
            }
            else
            {
                // Only the list is cleared on this blocked path. The info text and
                // listboxDeviceIndex keep their previous values.
                this.listBox_all_disk.Items.Clear();
                DisEnableJDLGComponents(false, true, false);
            }
        }
    }
}
