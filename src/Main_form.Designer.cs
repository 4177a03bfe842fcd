namespace Diagnostic_downloader
{
    partial class Main_form
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main_form));
            this.timer_update_progress = new System.Windows.Forms.Timer(this.components);
            this.timer_update_hard_disk_count = new System.Windows.Forms.Timer(this.components);
            this.timer_DiL_read_header = new System.Windows.Forms.Timer(this.components);
            this.timerJCDL = new System.Windows.Forms.Timer(this.components);
            this.timerSSHConnection = new System.Windows.Forms.Timer(this.components);
            this.timerUpdates = new System.Windows.Forms.Timer(this.components);
            this.imageListCursor = new System.Windows.Forms.ImageList(this.components);
            this.imageList_flag = new System.Windows.Forms.ImageList(this.components);
            this.image_list_login = new System.Windows.Forms.ImageList(this.components);
            this.Folder_Browser_Dialog_diagnostic_data = new System.Windows.Forms.FolderBrowserDialog();
            this.openJCDLFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.menu_main = new System.Windows.Forms.MenuStrip();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.Status_1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.Status_2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.status_ProgressBar_finished_percent = new System.Windows.Forms.ToolStripProgressBar();
            this.Status_4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tabControlUnits = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.Text_Box_Info = new System.Windows.Forms.TextBox();
            this.pictureBoxCursor = new System.Windows.Forms.PictureBox();
            this.labelInformation = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox_panel_CALDANIA_1 = new System.Windows.Forms.PictureBox();
            this.label_about_main = new System.Windows.Forms.Label();
            this.label_appVer = new System.Windows.Forms.Label();
            this.label_version_main = new System.Windows.Forms.Label();
            this.panel_list_of_disk = new System.Windows.Forms.Panel();
            this.label_list_of_disk = new System.Windows.Forms.Label();
            this.listBox_all_disk = new System.Windows.Forms.ListBox();
            this.checkBox_all_usb = new System.Windows.Forms.CheckBox();
            this.button_refresh = new System.Windows.Forms.Button();
            this.label_disk_info = new System.Windows.Forms.Label();
            this.textBox_info_disc = new System.Windows.Forms.TextBox();
            this.panel_action = new System.Windows.Forms.Panel();
            this.tabControl_action = new System.Windows.Forms.TabControl();
            this.tabPage_copy = new System.Windows.Forms.TabPage();
            this.tabPage_format = new System.Windows.Forms.TabPage();
            this.tabPage_parse = new System.Windows.Forms.TabPage();
            this.panel_control_downloading = new System.Windows.Forms.Panel();
            this.button_copy_all_data = new System.Windows.Forms.Button();
            this.button_copy_data = new System.Windows.Forms.Button();
            this.button_copy_cancel = new System.Windows.Forms.Button();
            this.control_panel_format = new System.Windows.Forms.Panel();
            this.label_train_identification = new System.Windows.Forms.Label();
            this.textBox_UIC_part1 = new System.Windows.Forms.TextBox();
            this.textBox_UIC_part2 = new System.Windows.Forms.TextBox();
            this.textBox_UIC_part3 = new System.Windows.Forms.TextBox();
            this.textBox_UIC_part4 = new System.Windows.Forms.TextBox();
            this.textBox_UIC_part5 = new System.Windows.Forms.TextBox();
            this.textBox_UIC_part6 = new System.Windows.Forms.TextBox();
            this.textBox_UIC_part7 = new System.Windows.Forms.TextBox();
            this.textBox_UIC_part8 = new System.Windows.Forms.TextBox();
            this.label_product_number = new System.Windows.Forms.Label();
            this.textBox_product_number_aut_part = new System.Windows.Forms.TextBox();
            this.textBox_product_number_p1 = new System.Windows.Forms.TextBox();
            this.textBox_product_number_p2 = new System.Windows.Forms.TextBox();
            this.label_configuration = new System.Windows.Forms.Label();
            this.textBox_configuration = new System.Windows.Forms.TextBox();
            this.label_version_sw = new System.Windows.Forms.Label();
            this.textBox_sw = new System.Windows.Forms.TextBox();
            this.label_subsystem_1 = new System.Windows.Forms.Label();
            this.listBox_JDLG_device = new System.Windows.Forms.ListBox();
            this.label_application = new System.Windows.Forms.Label();
            this.listBox_JDLG_app = new System.Windows.Forms.ListBox();
            this.groupBox_selected_Dil = new System.Windows.Forms.GroupBox();
            this.radioButton_A = new System.Windows.Forms.RadioButton();
            this.radioButton_B = new System.Windows.Forms.RadioButton();
            this.checkBox_without_panel_ID = new System.Windows.Forms.CheckBox();
            this.button_fast_format = new System.Windows.Forms.Button();
            this.button_header_format = new System.Windows.Forms.Button();
            this.button_format_all_memory = new System.Windows.Forms.Button();
            this.button_format_cancel = new System.Windows.Forms.Button();
            this.panel_control_parsing = new System.Windows.Forms.Panel();
            this.button_parse = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.panel_progress_background = new System.Windows.Forms.Panel();
            this.panel_progress_part2 = new System.Windows.Forms.Panel();
            this.panel_progress_part1 = new System.Windows.Forms.Panel();
            this.label_dot = new System.Windows.Forms.Label();
            this.label_memory_used_capacity_percent = new System.Windows.Forms.Label();
            this.label_percent = new System.Windows.Forms.Label();
            this.label_full_place = new System.Windows.Forms.Label();
            this.label_dot2 = new System.Windows.Forms.Label();
            this.label_memory_empty_capacity_percent = new System.Windows.Forms.Label();
            this.label_percent2 = new System.Windows.Forms.Label();
            this.label_empty_place = new System.Windows.Forms.Label();
            this.label_dot3 = new System.Windows.Forms.Label();
            this.label_memory_rewroted_capacity_percent = new System.Windows.Forms.Label();
            this.label_percent3 = new System.Windows.Forms.Label();
            this.label_rewritten_place = new System.Windows.Forms.Label();
            this.btnConnectJCDL = new System.Windows.Forms.Button();
            this.btnDownloadDiagnosticJCDL = new System.Windows.Forms.Button();
            this.labelJCDLDeviceInf = new System.Windows.Forms.Label();
            this.tB_JCDL_Info = new System.Windows.Forms.TextBox();
            this.menu_1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_1_1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_2_1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_2_2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_2_3 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_3 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_3_1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_3_2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_3_3 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_3_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_3_5 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_3_6 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_3_7 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_3_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_3_9 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_3_10 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_3_11 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_3_12 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_3_13 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_3_14 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_3_15 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_4_1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_4_1_1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_4_1_2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_4_1_3 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_4_1_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_4_1_5 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_4_2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_4_3 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_5 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_5_1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_5_2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_5_3 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_5_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_5_4_1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_5_4_2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_5_5 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_main.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.tabControlUnits.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel_list_of_disk.SuspendLayout();
            this.panel_action.SuspendLayout();
            this.tabControl_action.SuspendLayout();
            this.tabPage_copy.SuspendLayout();
            this.tabPage_format.SuspendLayout();
            this.tabPage_parse.SuspendLayout();
            this.panel_control_downloading.SuspendLayout();
            this.control_panel_format.SuspendLayout();
            this.groupBox_selected_Dil.SuspendLayout();
            this.panel_control_parsing.SuspendLayout();
            this.panel_progress_background.SuspendLayout();
            this.panel_progress_part2.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer_update_progress
            // 
            this.timer_update_progress.Interval = 200;
            this.timer_update_progress.Tick += new System.EventHandler(this.Update_Progress_Bar);
            // 
            // timer_update_hard_disk_count
            // 
            this.timer_update_hard_disk_count.Interval = 2000;
            this.timer_update_hard_disk_count.Tick += new System.EventHandler(this.timer_update_hard_disk_count_Tick);
            // 
            // timer_DiL_read_header
            // 
            this.timer_DiL_read_header.Interval = 3000;
            this.timer_DiL_read_header.Tick += new System.EventHandler(this.timer_DiL_read_header_Tick);
            // 
            // timerJCDL
            // 
            this.timerJCDL.Interval = 5000;
            this.timerJCDL.Tick += new System.EventHandler(this.timerJCDL_Tick);
            // 
            // timerSSHConnection
            // 
            this.timerSSHConnection.Interval = 300;
            this.timerSSHConnection.Tick += new System.EventHandler(this.timerSSHConnection_Tick);
            // 
            // timerUpdates
            // 
            this.timerUpdates.Interval = 500;
            this.timerUpdates.Tick += new System.EventHandler(this.TickTimerUpdates);
            // 
            // imageListCursor
            // 
            this.imageListCursor.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListCursor.ImageSize = new System.Drawing.Size(20, 20);
            // TimerTick shows images 0 to 11 in turn; blank placeholders here.
            this.imageListCursor.Images.AddRange(new System.Drawing.Image[] {
            new System.Drawing.Bitmap(20, 20),
            new System.Drawing.Bitmap(20, 20),
            new System.Drawing.Bitmap(20, 20),
            new System.Drawing.Bitmap(20, 20),
            new System.Drawing.Bitmap(20, 20),
            new System.Drawing.Bitmap(20, 20),
            new System.Drawing.Bitmap(20, 20),
            new System.Drawing.Bitmap(20, 20),
            new System.Drawing.Bitmap(20, 20),
            new System.Drawing.Bitmap(20, 20),
            new System.Drawing.Bitmap(20, 20),
            new System.Drawing.Bitmap(20, 20)});
            // 
            // imageList_flag
            // 
            this.imageList_flag.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            // 
            // image_list_login
            // 
            this.image_list_login.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            // 
            // Folder_Browser_Dialog_diagnostic_data
            // 
            // 
            // openJCDLFileDialog
            // 
            // 
            // menu_main
            // 
            this.menu_main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_1,
            this.menu_2,
            this.menu_3,
            this.menu_4,
            this.menu_5});
            this.menu_main.Location = new System.Drawing.Point(0, 0);
            this.menu_main.Size = new System.Drawing.Size(900, 24);
            this.menu_main.Name = "menu_main";
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Status_1,
            this.Status_2,
            this.status_ProgressBar_finished_percent,
            this.Status_4});
            this.statusStrip.Location = new System.Drawing.Point(0, 668);
            this.statusStrip.Size = new System.Drawing.Size(900, 22);
            this.statusStrip.Name = "statusStrip";
            // 
            // Status_1
            // 
            this.Status_1.Text = "oprávnění";
            // 
            // Status_2
            // 
            this.Status_2.Spring = true;
            this.Status_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Status_2.Text = "akce";
            // 
            // status_ProgressBar_finished_percent
            // 
            this.status_ProgressBar_finished_percent.Size = new System.Drawing.Size(150, 16);
            // 
            // Status_4
            // 
            this.Status_4.Text = "000 %";
            // 
            // tabControlUnits
            // 
            this.tabControlUnits.Controls.Add(this.tabPage1);
            this.tabControlUnits.Controls.Add(this.tabPage2);
            this.tabControlUnits.Controls.Add(this.tabPage3);
            this.tabControlUnits.Location = new System.Drawing.Point(8, 30);
            this.tabControlUnits.Size = new System.Drawing.Size(884, 480);
            this.tabControlUnits.Name = "tabControlUnits";
            this.tabControlUnits.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControlUnits_Selecting);
            this.tabControlUnits.Selected += new System.Windows.Forms.TabControlEventHandler(this.SelectedUnitTab);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panel4);
            this.tabPage1.Text = "úvod";
            this.tabPage1.Name = "tabPage1";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panel_list_of_disk);
            this.tabPage2.Controls.Add(this.label_disk_info);
            this.tabPage2.Controls.Add(this.textBox_info_disc);
            this.tabPage2.Controls.Add(this.panel_action);
            this.tabPage2.Text = "JDLG";
            this.tabPage2.Name = "tabPage2";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.btnConnectJCDL);
            this.tabPage3.Controls.Add(this.btnDownloadDiagnosticJCDL);
            this.tabPage3.Controls.Add(this.labelJCDLDeviceInf);
            this.tabPage3.Controls.Add(this.tB_JCDL_Info);
            this.tabPage3.Text = "JCDL";
            this.tabPage3.Name = "tabPage3";
            // 
            // Text_Box_Info
            // 
            this.Text_Box_Info.Location = new System.Drawing.Point(8, 516);
            this.Text_Box_Info.Size = new System.Drawing.Size(884, 120);
            this.Text_Box_Info.Multiline = true;
            this.Text_Box_Info.ReadOnly = true;
            this.Text_Box_Info.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.Text_Box_Info.Name = "Text_Box_Info";
            // 
            // pictureBoxCursor
            // 
            this.pictureBoxCursor.Location = new System.Drawing.Point(8, 642);
            this.pictureBoxCursor.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxCursor.Visible = false;
            this.pictureBoxCursor.Name = "pictureBoxCursor";
            // 
            // labelInformation
            // 
            this.labelInformation.AutoSize = true;
            this.labelInformation.Location = new System.Drawing.Point(34, 645);
            this.labelInformation.Visible = false;
            this.labelInformation.Name = "labelInformation";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.pictureBox1);
            this.panel4.Controls.Add(this.pictureBox_panel_CALDANIA_1);
            this.panel4.Controls.Add(this.label_about_main);
            this.panel4.Controls.Add(this.label_appVer);
            this.panel4.Controls.Add(this.label_version_main);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Name = "panel4";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(16, 16);
            this.pictureBox1.Size = new System.Drawing.Size(120, 120);
            this.pictureBox1.Name = "pictureBox1";
            // 
            // pictureBox_panel_CALDANIA_1
            // 
            this.pictureBox_panel_CALDANIA_1.Location = new System.Drawing.Point(720, 16);
            this.pictureBox_panel_CALDANIA_1.Size = new System.Drawing.Size(130, 60);
            this.pictureBox_panel_CALDANIA_1.Name = "pictureBox_panel_CALDANIA_1";
            // 
            // label_about_main
            // 
            this.label_about_main.AutoSize = true;
            this.label_about_main.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label_about_main.Location = new System.Drawing.Point(160, 30);
            this.label_about_main.Text = "Stahovač diagnostických dat VZ";
            this.label_about_main.Name = "label_about_main";
            // 
            // label_appVer
            // 
            this.label_appVer.AutoSize = true;
            this.label_appVer.Location = new System.Drawing.Point(160, 80);
            this.label_appVer.Text = "verze";
            this.label_appVer.Name = "label_appVer";
            // 
            // label_version_main
            // 
            this.label_version_main.AutoSize = true;
            this.label_version_main.Location = new System.Drawing.Point(160, 105);
            this.label_version_main.Name = "label_version_main";
            // 
            // panel_list_of_disk
            // 
            this.panel_list_of_disk.Controls.Add(this.label_list_of_disk);
            this.panel_list_of_disk.Controls.Add(this.listBox_all_disk);
            this.panel_list_of_disk.Controls.Add(this.checkBox_all_usb);
            this.panel_list_of_disk.Controls.Add(this.button_refresh);
            this.panel_list_of_disk.Location = new System.Drawing.Point(6, 6);
            this.panel_list_of_disk.Size = new System.Drawing.Size(300, 190);
            this.panel_list_of_disk.Name = "panel_list_of_disk";
            // 
            // label_list_of_disk
            // 
            this.label_list_of_disk.AutoSize = true;
            this.label_list_of_disk.Location = new System.Drawing.Point(0, 0);
            this.label_list_of_disk.Text = "seznam disků";
            this.label_list_of_disk.Name = "label_list_of_disk";
            // 
            // listBox_all_disk
            // 
            this.listBox_all_disk.Location = new System.Drawing.Point(0, 20);
            this.listBox_all_disk.Size = new System.Drawing.Size(300, 121);
            this.listBox_all_disk.Name = "listBox_all_disk";
            this.listBox_all_disk.SelectedIndexChanged += new System.EventHandler(this.Change_information_about_disc);
            // 
            // checkBox_all_usb
            // 
            this.checkBox_all_usb.AutoSize = true;
            this.checkBox_all_usb.Location = new System.Drawing.Point(0, 150);
            this.checkBox_all_usb.Text = "všechny USB disky";
            this.checkBox_all_usb.Name = "checkBox_all_usb";
            this.checkBox_all_usb.Click += new System.EventHandler(this.Refresh_disk_list);
            // 
            // button_refresh
            // 
            this.button_refresh.Location = new System.Drawing.Point(200, 146);
            this.button_refresh.Size = new System.Drawing.Size(100, 28);
            this.button_refresh.Text = "obnovit";
            this.button_refresh.Name = "button_refresh";
            this.button_refresh.Click += new System.EventHandler(this.Refresh_disk_list);
            // 
            // label_disk_info
            // 
            this.label_disk_info.AutoSize = true;
            this.label_disk_info.Location = new System.Drawing.Point(312, 6);
            this.label_disk_info.Text = "informace o disku";
            this.label_disk_info.Name = "label_disk_info";
            // 
            // textBox_info_disc
            // 
            this.textBox_info_disc.Location = new System.Drawing.Point(312, 26);
            this.textBox_info_disc.Size = new System.Drawing.Size(556, 170);
            this.textBox_info_disc.Multiline = true;
            this.textBox_info_disc.ReadOnly = true;
            this.textBox_info_disc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_info_disc.Name = "textBox_info_disc";
            // 
            // panel_action
            // 
            this.panel_action.Controls.Add(this.tabControl_action);
            this.panel_action.Location = new System.Drawing.Point(6, 202);
            this.panel_action.Size = new System.Drawing.Size(862, 246);
            this.panel_action.Name = "panel_action";
            // 
            // tabControl_action
            // 
            this.tabControl_action.Controls.Add(this.tabPage_copy);
            this.tabControl_action.Controls.Add(this.tabPage_format);
            this.tabControl_action.Controls.Add(this.tabPage_parse);
            this.tabControl_action.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_action.Name = "tabControl_action";
            this.tabControl_action.Selected += new System.Windows.Forms.TabControlEventHandler(this.SelectedJDLGTab);
            // 
            // tabPage_copy
            // 
            this.tabPage_copy.Controls.Add(this.panel_control_downloading);
            this.tabPage_copy.Text = "kopírování";
            this.tabPage_copy.Name = "tabPage_copy";
            // 
            // tabPage_format
            // 
            this.tabPage_format.Controls.Add(this.control_panel_format);
            this.tabPage_format.Text = "formátování";
            this.tabPage_format.Name = "tabPage_format";
            // 
            // tabPage_parse
            // 
            this.tabPage_parse.Controls.Add(this.panel_control_parsing);
            this.tabPage_parse.Text = "analýza";
            this.tabPage_parse.Name = "tabPage_parse";
            // 
            // panel_control_downloading
            // 
            this.panel_control_downloading.Controls.Add(this.button_copy_all_data);
            this.panel_control_downloading.Controls.Add(this.button_copy_data);
            this.panel_control_downloading.Controls.Add(this.button_copy_cancel);
            this.panel_control_downloading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_control_downloading.Name = "panel_control_downloading";
            // 
            // button_copy_all_data
            // 
            this.button_copy_all_data.Location = new System.Drawing.Point(16, 16);
            this.button_copy_all_data.Size = new System.Drawing.Size(220, 32);
            this.button_copy_all_data.Text = "kopírovat vše";
            this.button_copy_all_data.Name = "button_copy_all_data";
            this.button_copy_all_data.Click += new System.EventHandler(this.Copy_data_from_disk);
            // 
            // button_copy_data
            // 
            this.button_copy_data.Location = new System.Drawing.Point(16, 56);
            this.button_copy_data.Size = new System.Drawing.Size(220, 32);
            this.button_copy_data.Text = "kopírovat data";
            this.button_copy_data.Name = "button_copy_data";
            this.button_copy_data.Click += new System.EventHandler(this.Copy_data_from_disk);
            // 
            // button_copy_cancel
            // 
            this.button_copy_cancel.Location = new System.Drawing.Point(16, 96);
            this.button_copy_cancel.Size = new System.Drawing.Size(220, 32);
            this.button_copy_cancel.Text = "storno";
            this.button_copy_cancel.Name = "button_copy_cancel";
            this.button_copy_cancel.Click += new System.EventHandler(this.Cancel_disk_action);
            // 
            // control_panel_format
            // 
            this.control_panel_format.Controls.Add(this.label_train_identification);
            this.control_panel_format.Controls.Add(this.textBox_UIC_part1);
            this.control_panel_format.Controls.Add(this.textBox_UIC_part2);
            this.control_panel_format.Controls.Add(this.textBox_UIC_part3);
            this.control_panel_format.Controls.Add(this.textBox_UIC_part4);
            this.control_panel_format.Controls.Add(this.textBox_UIC_part5);
            this.control_panel_format.Controls.Add(this.textBox_UIC_part6);
            this.control_panel_format.Controls.Add(this.textBox_UIC_part7);
            this.control_panel_format.Controls.Add(this.textBox_UIC_part8);
            this.control_panel_format.Controls.Add(this.label_product_number);
            this.control_panel_format.Controls.Add(this.textBox_product_number_aut_part);
            this.control_panel_format.Controls.Add(this.textBox_product_number_p1);
            this.control_panel_format.Controls.Add(this.textBox_product_number_p2);
            this.control_panel_format.Controls.Add(this.label_configuration);
            this.control_panel_format.Controls.Add(this.textBox_configuration);
            this.control_panel_format.Controls.Add(this.label_version_sw);
            this.control_panel_format.Controls.Add(this.textBox_sw);
            this.control_panel_format.Controls.Add(this.label_subsystem_1);
            this.control_panel_format.Controls.Add(this.listBox_JDLG_device);
            this.control_panel_format.Controls.Add(this.label_application);
            this.control_panel_format.Controls.Add(this.listBox_JDLG_app);
            this.control_panel_format.Controls.Add(this.groupBox_selected_Dil);
            this.control_panel_format.Controls.Add(this.checkBox_without_panel_ID);
            this.control_panel_format.Controls.Add(this.button_fast_format);
            this.control_panel_format.Controls.Add(this.button_header_format);
            this.control_panel_format.Controls.Add(this.button_format_all_memory);
            this.control_panel_format.Controls.Add(this.button_format_cancel);
            this.control_panel_format.Dock = System.Windows.Forms.DockStyle.Fill;
            this.control_panel_format.Name = "control_panel_format";
            // 
            // label_train_identification
            // 
            this.label_train_identification.AutoSize = true;
            this.label_train_identification.Location = new System.Drawing.Point(8, 8);
            this.label_train_identification.Text = "identifikace vozidla";
            this.label_train_identification.Name = "label_train_identification";
            // 
            // textBox_UIC_part1
            // 
            this.textBox_UIC_part1.Location = new System.Drawing.Point(8, 28);
            this.textBox_UIC_part1.MaxLength = 2;
            this.textBox_UIC_part1.Size = new System.Drawing.Size(30, 20);
            this.textBox_UIC_part1.Name = "textBox_UIC_part1";
            // 
            // textBox_UIC_part2
            // 
            this.textBox_UIC_part2.Location = new System.Drawing.Point(42, 28);
            this.textBox_UIC_part2.MaxLength = 5;
            this.textBox_UIC_part2.Size = new System.Drawing.Size(60, 20);
            this.textBox_UIC_part2.Name = "textBox_UIC_part2";
            // 
            // textBox_UIC_part3
            // 
            this.textBox_UIC_part3.Location = new System.Drawing.Point(106, 28);
            this.textBox_UIC_part3.MaxLength = 2;
            this.textBox_UIC_part3.Size = new System.Drawing.Size(30, 20);
            this.textBox_UIC_part3.Name = "textBox_UIC_part3";
            // 
            // textBox_UIC_part4
            // 
            this.textBox_UIC_part4.Location = new System.Drawing.Point(140, 28);
            this.textBox_UIC_part4.MaxLength = 2;
            this.textBox_UIC_part4.Size = new System.Drawing.Size(30, 20);
            this.textBox_UIC_part4.Name = "textBox_UIC_part4";
            // 
            // textBox_UIC_part5
            // 
            this.textBox_UIC_part5.Location = new System.Drawing.Point(174, 28);
            this.textBox_UIC_part5.MaxLength = 1;
            this.textBox_UIC_part5.Size = new System.Drawing.Size(22, 20);
            this.textBox_UIC_part5.Name = "textBox_UIC_part5";
            // 
            // textBox_UIC_part6
            // 
            this.textBox_UIC_part6.Location = new System.Drawing.Point(200, 28);
            this.textBox_UIC_part6.MaxLength = 3;
            this.textBox_UIC_part6.Size = new System.Drawing.Size(40, 20);
            this.textBox_UIC_part6.Name = "textBox_UIC_part6";
            // 
            // textBox_UIC_part7
            // 
            this.textBox_UIC_part7.Location = new System.Drawing.Point(244, 28);
            this.textBox_UIC_part7.MaxLength = 3;
            this.textBox_UIC_part7.Size = new System.Drawing.Size(40, 20);
            this.textBox_UIC_part7.Name = "textBox_UIC_part7";
            // 
            // textBox_UIC_part8
            // 
            this.textBox_UIC_part8.Location = new System.Drawing.Point(288, 28);
            this.textBox_UIC_part8.MaxLength = 1;
            this.textBox_UIC_part8.Size = new System.Drawing.Size(22, 20);
            this.textBox_UIC_part8.Name = "textBox_UIC_part8";
            // 
            // label_product_number
            // 
            this.label_product_number.AutoSize = true;
            this.label_product_number.Location = new System.Drawing.Point(8, 58);
            this.label_product_number.Text = "výrobní číslo";
            this.label_product_number.Name = "label_product_number";
            // 
            // textBox_product_number_aut_part
            // 
            this.textBox_product_number_aut_part.Location = new System.Drawing.Point(8, 78);
            this.textBox_product_number_aut_part.ReadOnly = true;
            this.textBox_product_number_aut_part.Size = new System.Drawing.Size(90, 20);
            this.textBox_product_number_aut_part.Name = "textBox_product_number_aut_part";
            // 
            // textBox_product_number_p1
            // 
            this.textBox_product_number_p1.Location = new System.Drawing.Point(102, 78);
            this.textBox_product_number_p1.MaxLength = 3;
            this.textBox_product_number_p1.Size = new System.Drawing.Size(40, 20);
            this.textBox_product_number_p1.Name = "textBox_product_number_p1";
            // 
            // textBox_product_number_p2
            // 
            this.textBox_product_number_p2.Location = new System.Drawing.Point(146, 78);
            this.textBox_product_number_p2.Size = new System.Drawing.Size(110, 20);
            this.textBox_product_number_p2.Name = "textBox_product_number_p2";
            // 
            // label_configuration
            // 
            this.label_configuration.AutoSize = true;
            this.label_configuration.Location = new System.Drawing.Point(8, 108);
            this.label_configuration.Text = "konfigurace";
            this.label_configuration.Name = "label_configuration";
            // 
            // textBox_configuration
            // 
            this.textBox_configuration.Location = new System.Drawing.Point(8, 128);
            this.textBox_configuration.Size = new System.Drawing.Size(120, 20);
            this.textBox_configuration.Name = "textBox_configuration";
            // 
            // label_version_sw
            // 
            this.label_version_sw.AutoSize = true;
            this.label_version_sw.Location = new System.Drawing.Point(140, 108);
            this.label_version_sw.Text = "verze SW";
            this.label_version_sw.Name = "label_version_sw";
            // 
            // textBox_sw
            // 
            this.textBox_sw.Location = new System.Drawing.Point(140, 128);
            this.textBox_sw.Size = new System.Drawing.Size(116, 20);
            this.textBox_sw.Name = "textBox_sw";
            // 
            // label_subsystem_1
            // 
            this.label_subsystem_1.AutoSize = true;
            this.label_subsystem_1.Location = new System.Drawing.Point(330, 8);
            this.label_subsystem_1.Text = "zařízení";
            this.label_subsystem_1.Name = "label_subsystem_1";
            // 
            // listBox_JDLG_device
            // 
            this.listBox_JDLG_device.Location = new System.Drawing.Point(330, 28);
            this.listBox_JDLG_device.Size = new System.Drawing.Size(150, 56);
            this.listBox_JDLG_device.Name = "listBox_JDLG_device";
            this.listBox_JDLG_device.SelectedIndexChanged += new System.EventHandler(this.lBChangeDeviceItem);
            // 
            // label_application
            // 
            this.label_application.AutoSize = true;
            this.label_application.Location = new System.Drawing.Point(490, 8);
            this.label_application.Text = "aplikace";
            this.label_application.Name = "label_application";
            // 
            // listBox_JDLG_app
            // 
            this.listBox_JDLG_app.Location = new System.Drawing.Point(490, 28);
            this.listBox_JDLG_app.Size = new System.Drawing.Size(150, 56);
            this.listBox_JDLG_app.Name = "listBox_JDLG_app";
            this.listBox_JDLG_app.SelectedIndexChanged += new System.EventHandler(this.SelectJDLGApp);
            // 
            // groupBox_selected_Dil
            // 
            this.groupBox_selected_Dil.Controls.Add(this.radioButton_A);
            this.groupBox_selected_Dil.Controls.Add(this.radioButton_B);
            this.groupBox_selected_Dil.Location = new System.Drawing.Point(330, 96);
            this.groupBox_selected_Dil.Size = new System.Drawing.Size(150, 50);
            this.groupBox_selected_Dil.Text = "DiL";
            this.groupBox_selected_Dil.Name = "groupBox_selected_Dil";
            // 
            // radioButton_A
            // 
            this.radioButton_A.Location = new System.Drawing.Point(10, 20);
            this.radioButton_A.Size = new System.Drawing.Size(50, 24);
            this.radioButton_A.Text = "A";
            this.radioButton_A.Name = "radioButton_A";
            // 
            // radioButton_B
            // 
            this.radioButton_B.Location = new System.Drawing.Point(70, 20);
            this.radioButton_B.Size = new System.Drawing.Size(50, 24);
            this.radioButton_B.Text = "B";
            this.radioButton_B.Name = "radioButton_B";
            // 
            // checkBox_without_panel_ID
            // 
            this.checkBox_without_panel_ID.AutoSize = true;
            this.checkBox_without_panel_ID.Location = new System.Drawing.Point(490, 100);
            this.checkBox_without_panel_ID.Text = "bez identifikace panelu";
            this.checkBox_without_panel_ID.Visible = false;
            this.checkBox_without_panel_ID.Name = "checkBox_without_panel_ID";
            // 
            // button_fast_format
            // 
            this.button_fast_format.Location = new System.Drawing.Point(660, 8);
            this.button_fast_format.Size = new System.Drawing.Size(180, 30);
            this.button_fast_format.Text = "formátovat data";
            this.button_fast_format.Name = "button_fast_format";
            this.button_fast_format.Click += new System.EventHandler(this.Format_only_useful_data);
            // 
            // button_header_format
            // 
            this.button_header_format.Location = new System.Drawing.Point(660, 44);
            this.button_header_format.Size = new System.Drawing.Size(180, 30);
            this.button_header_format.Text = "formátovat hlavičku";
            this.button_header_format.Name = "button_header_format";
            this.button_header_format.Click += new System.EventHandler(this.Format_only_header);
            // 
            // button_format_all_memory
            // 
            this.button_format_all_memory.Location = new System.Drawing.Point(660, 80);
            this.button_format_all_memory.Size = new System.Drawing.Size(180, 30);
            this.button_format_all_memory.Text = "formátovat vše";
            this.button_format_all_memory.Name = "button_format_all_memory";
            this.button_format_all_memory.Click += new System.EventHandler(this.Format_all_memory);
            // 
            // button_format_cancel
            // 
            this.button_format_cancel.Location = new System.Drawing.Point(660, 116);
            this.button_format_cancel.Size = new System.Drawing.Size(180, 30);
            this.button_format_cancel.Text = "storno";
            this.button_format_cancel.Name = "button_format_cancel";
            this.button_format_cancel.Click += new System.EventHandler(this.Cancel_disk_action);
            // 
            // panel_control_parsing
            // 
            this.panel_control_parsing.Controls.Add(this.button_parse);
            this.panel_control_parsing.Controls.Add(this.label4);
            this.panel_control_parsing.Controls.Add(this.panel_progress_background);
            this.panel_control_parsing.Controls.Add(this.label_dot);
            this.panel_control_parsing.Controls.Add(this.label_memory_used_capacity_percent);
            this.panel_control_parsing.Controls.Add(this.label_percent);
            this.panel_control_parsing.Controls.Add(this.label_full_place);
            this.panel_control_parsing.Controls.Add(this.label_dot2);
            this.panel_control_parsing.Controls.Add(this.label_memory_empty_capacity_percent);
            this.panel_control_parsing.Controls.Add(this.label_percent2);
            this.panel_control_parsing.Controls.Add(this.label_empty_place);
            this.panel_control_parsing.Controls.Add(this.label_dot3);
            this.panel_control_parsing.Controls.Add(this.label_memory_rewroted_capacity_percent);
            this.panel_control_parsing.Controls.Add(this.label_percent3);
            this.panel_control_parsing.Controls.Add(this.label_rewritten_place);
            this.panel_control_parsing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_control_parsing.Name = "panel_control_parsing";
            // 
            // button_parse
            // 
            this.button_parse.Location = new System.Drawing.Point(8, 8);
            this.button_parse.Size = new System.Drawing.Size(180, 30);
            this.button_parse.Text = "analyzovat";
            this.button_parse.Name = "button_parse";
            this.button_parse.Click += new System.EventHandler(this.Parse_disk);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 48);
            this.label4.Text = "využití paměti";
            this.label4.Name = "label4";
            // 
            // panel_progress_background
            // 
            this.panel_progress_background.Controls.Add(this.panel_progress_part2);
            this.panel_progress_background.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_progress_background.Location = new System.Drawing.Point(8, 68);
            this.panel_progress_background.Size = new System.Drawing.Size(602, 30);
            this.panel_progress_background.Name = "panel_progress_background";
            // 
            // panel_progress_part2
            // 
            this.panel_progress_part2.Controls.Add(this.panel_progress_part1);
            this.panel_progress_part2.BackColor = System.Drawing.Color.Gainsboro;
            this.panel_progress_part2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_progress_part2.Name = "panel_progress_part2";
            // 
            // panel_progress_part1
            // 
            this.panel_progress_part1.BackColor = System.Drawing.Color.Lime;
            this.panel_progress_part1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel_progress_part1.Size = new System.Drawing.Size(0, 28);
            this.panel_progress_part1.Name = "panel_progress_part1";
            // 
            // label_dot
            // 
            this.label_dot.BackColor = System.Drawing.Color.Lime;
            this.label_dot.Location = new System.Drawing.Point(8, 108);
            this.label_dot.Size = new System.Drawing.Size(14, 14);
            this.label_dot.Name = "label_dot";
            // 
            // label_memory_used_capacity_percent
            // 
            this.label_memory_used_capacity_percent.AutoSize = true;
            this.label_memory_used_capacity_percent.Location = new System.Drawing.Point(28, 108);
            this.label_memory_used_capacity_percent.Text = "000";
            this.label_memory_used_capacity_percent.Name = "label_memory_used_capacity_percent";
            // 
            // label_percent
            // 
            this.label_percent.AutoSize = true;
            this.label_percent.Location = new System.Drawing.Point(60, 108);
            this.label_percent.Text = "%";
            this.label_percent.Name = "label_percent";
            // 
            // label_full_place
            // 
            this.label_full_place.AutoSize = true;
            this.label_full_place.Location = new System.Drawing.Point(80, 108);
            this.label_full_place.Text = "obsazeno";
            this.label_full_place.Name = "label_full_place";
            // 
            // label_dot2
            // 
            this.label_dot2.BackColor = System.Drawing.Color.Gainsboro;
            this.label_dot2.Location = new System.Drawing.Point(8, 132);
            this.label_dot2.Size = new System.Drawing.Size(14, 14);
            this.label_dot2.Name = "label_dot2";
            // 
            // label_memory_empty_capacity_percent
            // 
            this.label_memory_empty_capacity_percent.AutoSize = true;
            this.label_memory_empty_capacity_percent.Location = new System.Drawing.Point(28, 132);
            this.label_memory_empty_capacity_percent.Text = "000";
            this.label_memory_empty_capacity_percent.Name = "label_memory_empty_capacity_percent";
            // 
            // label_percent2
            // 
            this.label_percent2.AutoSize = true;
            this.label_percent2.Location = new System.Drawing.Point(60, 132);
            this.label_percent2.Text = "%";
            this.label_percent2.Name = "label_percent2";
            // 
            // label_empty_place
            // 
            this.label_empty_place.AutoSize = true;
            this.label_empty_place.Location = new System.Drawing.Point(80, 132);
            this.label_empty_place.Text = "volné";
            this.label_empty_place.Name = "label_empty_place";
            // 
            // label_dot3
            // 
            this.label_dot3.BackColor = System.Drawing.Color.Red;
            this.label_dot3.Location = new System.Drawing.Point(8, 156);
            this.label_dot3.Size = new System.Drawing.Size(14, 14);
            this.label_dot3.Name = "label_dot3";
            // 
            // label_memory_rewroted_capacity_percent
            // 
            this.label_memory_rewroted_capacity_percent.AutoSize = true;
            this.label_memory_rewroted_capacity_percent.Location = new System.Drawing.Point(28, 156);
            this.label_memory_rewroted_capacity_percent.Text = "000";
            this.label_memory_rewroted_capacity_percent.Name = "label_memory_rewroted_capacity_percent";
            // 
            // label_percent3
            // 
            this.label_percent3.AutoSize = true;
            this.label_percent3.Location = new System.Drawing.Point(60, 156);
            this.label_percent3.Text = "%";
            this.label_percent3.Name = "label_percent3";
            // 
            // label_rewritten_place
            // 
            this.label_rewritten_place.AutoSize = true;
            this.label_rewritten_place.Location = new System.Drawing.Point(80, 156);
            this.label_rewritten_place.Text = "přepsáno";
            this.label_rewritten_place.Name = "label_rewritten_place";
            // 
            // btnConnectJCDL
            // 
            this.btnConnectJCDL.Location = new System.Drawing.Point(8, 8);
            this.btnConnectJCDL.Size = new System.Drawing.Size(180, 32);
            this.btnConnectJCDL.Text = "připojit";
            this.btnConnectJCDL.Name = "btnConnectJCDL";
            this.btnConnectJCDL.Click += new System.EventHandler(this.ConnectJCDL);
            // 
            // btnDownloadDiagnosticJCDL
            // 
            this.btnDownloadDiagnosticJCDL.Location = new System.Drawing.Point(196, 8);
            this.btnDownloadDiagnosticJCDL.Size = new System.Drawing.Size(180, 32);
            this.btnDownloadDiagnosticJCDL.Text = "stáhnout";
            this.btnDownloadDiagnosticJCDL.Name = "btnDownloadDiagnosticJCDL";
            this.btnDownloadDiagnosticJCDL.Click += new System.EventHandler(this.DownloadJCDLArchive);
            // 
            // labelJCDLDeviceInf
            // 
            this.labelJCDLDeviceInf.AutoSize = true;
            this.labelJCDLDeviceInf.Location = new System.Drawing.Point(8, 50);
            this.labelJCDLDeviceInf.Text = "informace o zařízení";
            this.labelJCDLDeviceInf.Name = "labelJCDLDeviceInf";
            // 
            // tB_JCDL_Info
            // 
            this.tB_JCDL_Info.Location = new System.Drawing.Point(8, 70);
            this.tB_JCDL_Info.Size = new System.Drawing.Size(860, 376);
            this.tB_JCDL_Info.Multiline = true;
            this.tB_JCDL_Info.ReadOnly = true;
            this.tB_JCDL_Info.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tB_JCDL_Info.Name = "tB_JCDL_Info";
            // 
            // menu_1
            // 
            this.menu_1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_1_1});
            this.menu_1.Name = "menu_1";
            this.menu_1.Text = "menu_1";
            // 
            // menu_1_1
            // 
            this.menu_1_1.Name = "menu_1_1";
            this.menu_1_1.Text = "menu_1_1";
            this.menu_1_1.Click += new System.EventHandler(this.menu_1_1_Click);
            // 
            // menu_2
            // 
            this.menu_2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_2_1,
            this.menu_2_2,
            this.menu_2_3});
            this.menu_2.Name = "menu_2";
            this.menu_2.Text = "menu_2";
            // 
            // menu_2_1
            // 
            this.menu_2_1.Name = "menu_2_1";
            this.menu_2_1.Text = "menu_2_1";
            this.menu_2_1.Click += new System.EventHandler(this.Login);
            // 
            // menu_2_2
            // 
            this.menu_2_2.Name = "menu_2_2";
            this.menu_2_2.Text = "menu_2_2";
            this.menu_2_2.Enabled = false;
            this.menu_2_2.Click += new System.EventHandler(this.Logout);
            // 
            // menu_2_3
            // 
            this.menu_2_3.Name = "menu_2_3";
            this.menu_2_3.Text = "menu_2_3";
            this.menu_2_3.Enabled = false;
            this.menu_2_3.Click += new System.EventHandler(this.ChangePassword);
            // 
            // menu_3
            // 
            this.menu_3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_3_1,
            this.menu_3_2,
            this.menu_3_3,
            this.menu_3_4,
            this.menu_3_5,
            this.menu_3_6,
            this.menu_3_7,
            this.menu_3_8,
            this.menu_3_9,
            this.menu_3_10,
            this.menu_3_11,
            this.menu_3_12,
            this.menu_3_13,
            this.menu_3_14,
            this.menu_3_15});
            this.menu_3.Name = "menu_3";
            this.menu_3.Text = "menu_3";
            // 
            // menu_3_1
            // 
            this.menu_3_1.Name = "menu_3_1";
            this.menu_3_1.Text = "menu_3_1";
            // 
            // menu_3_2
            // 
            this.menu_3_2.Name = "menu_3_2";
            this.menu_3_2.Text = "menu_3_2";
            this.menu_3_2.Click += new System.EventHandler(this.ConnectJCDL);
            // 
            // menu_3_3
            // 
            this.menu_3_3.Name = "menu_3_3";
            this.menu_3_3.Text = "menu_3_3";
            // 
            // menu_3_4
            // 
            this.menu_3_4.Name = "menu_3_4";
            this.menu_3_4.Text = "menu_3_4";
            this.menu_3_4.Click += new System.EventHandler(this.SetDateTimeJCDL);
            // 
            // menu_3_5
            // 
            this.menu_3_5.Name = "menu_3_5";
            this.menu_3_5.Text = "menu_3_5";
            this.menu_3_5.Click += new System.EventHandler(this.buttonEraseArchiveJCDL_Click);
            // 
            // menu_3_6
            // 
            this.menu_3_6.Name = "menu_3_6";
            this.menu_3_6.Text = "menu_3_6";
            // 
            // menu_3_7
            // 
            this.menu_3_7.Name = "menu_3_7";
            this.menu_3_7.Text = "menu_3_7";
            this.menu_3_7.Click += new System.EventHandler(this.ShowDateTime);
            // 
            // menu_3_8
            // 
            this.menu_3_8.Name = "menu_3_8";
            this.menu_3_8.Text = "menu_3_8";
            this.menu_3_8.Click += new System.EventHandler(this.CreateAccessArchive);
            // 
            // menu_3_9
            // 
            this.menu_3_9.Name = "menu_3_9";
            this.menu_3_9.Text = "menu_3_9";
            this.menu_3_9.Click += new System.EventHandler(this.buttonUpdateJCDL_Click);
            // 
            // menu_3_10
            // 
            this.menu_3_10.Name = "menu_3_10";
            this.menu_3_10.Text = "menu_3_10";
            this.menu_3_10.Click += new System.EventHandler(this.RestartJCDL);
            // 
            // menu_3_11
            // 
            this.menu_3_11.Name = "menu_3_11";
            this.menu_3_11.Text = "menu_3_11";
            this.menu_3_11.Click += new System.EventHandler(this.ShowTerminalForm_Click);
            // 
            // menu_3_12
            // 
            this.menu_3_12.Name = "menu_3_12";
            this.menu_3_12.Text = "menu_3_12";
            this.menu_3_12.Click += new System.EventHandler(this.MenuCheckNecessaryFiles);
            // 
            // menu_3_13
            // 
            this.menu_3_13.Name = "menu_3_13";
            this.menu_3_13.Text = "menu_3_13";
            this.menu_3_13.Click += new System.EventHandler(this.CheckDiagConc);
            // 
            // menu_3_14
            // 
            this.menu_3_14.Name = "menu_3_14";
            this.menu_3_14.Text = "menu_3_14";
            // 
            // menu_3_15
            // 
            this.menu_3_15.Name = "menu_3_15";
            this.menu_3_15.Text = "menu_3_15";
            this.menu_3_15.Click += new System.EventHandler(this.menu_3_15_Click);
            // 
            // menu_4
            // 
            this.menu_4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_4_1,
            this.menu_4_2,
            this.menu_4_3});
            this.menu_4.Name = "menu_4";
            this.menu_4.Text = "menu_4";
            // 
            // menu_4_1
            // 
            this.menu_4_1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_4_1_1,
            this.menu_4_1_2,
            this.menu_4_1_3,
            this.menu_4_1_4,
            this.menu_4_1_5});
            this.menu_4_1.Name = "menu_4_1";
            this.menu_4_1.Text = "menu_4_1";
            // 
            // menu_4_1_1
            // 
            this.menu_4_1_1.Name = "menu_4_1_1";
            this.menu_4_1_1.Text = "menu_4_1_1";
            this.menu_4_1_1.Click += new System.EventHandler(this.SelectLanguage);
            // 
            // menu_4_1_2
            // 
            this.menu_4_1_2.Name = "menu_4_1_2";
            this.menu_4_1_2.Text = "menu_4_1_2";
            this.menu_4_1_2.Click += new System.EventHandler(this.SelectLanguage);
            // 
            // menu_4_1_3
            // 
            this.menu_4_1_3.Name = "menu_4_1_3";
            this.menu_4_1_3.Text = "menu_4_1_3";
            this.menu_4_1_3.Click += new System.EventHandler(this.SelectLanguage);
            // 
            // menu_4_1_4
            // 
            this.menu_4_1_4.Name = "menu_4_1_4";
            this.menu_4_1_4.Text = "menu_4_1_4";
            this.menu_4_1_4.Click += new System.EventHandler(this.SelectLanguage);
            // 
            // menu_4_1_5
            // 
            this.menu_4_1_5.Name = "menu_4_1_5";
            this.menu_4_1_5.Text = "menu_4_1_5";
            this.menu_4_1_5.Click += new System.EventHandler(this.SelectLanguage);
            // 
            // menu_4_2
            // 
            this.menu_4_2.Name = "menu_4_2";
            this.menu_4_2.Text = "menu_4_2";
            // 
            // menu_4_3
            // 
            this.menu_4_3.Name = "menu_4_3";
            this.menu_4_3.Text = "menu_4_3";
            this.menu_4_3.Click += new System.EventHandler(this.SetJCDLSettings);
            // 
            // menu_5
            // 
            this.menu_5.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_5_1,
            this.menu_5_2,
            this.menu_5_3,
            this.menu_5_4,
            this.menu_5_5});
            this.menu_5.Name = "menu_5";
            this.menu_5.Text = "menu_5";
            // 
            // menu_5_1
            // 
            this.menu_5_1.Name = "menu_5_1";
            this.menu_5_1.Text = "menu_5_1";
            // 
            // menu_5_2
            // 
            this.menu_5_2.Name = "menu_5_2";
            this.menu_5_2.Text = "menu_5_2";
            // 
            // menu_5_3
            // 
            this.menu_5_3.Name = "menu_5_3";
            this.menu_5_3.Text = "menu_5_3";
            this.menu_5_3.Click += new System.EventHandler(this.CheckUpdatesMenu);
            // 
            // menu_5_4
            // 
            this.menu_5_4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_5_4_1,
            this.menu_5_4_2});
            this.menu_5_4.Name = "menu_5_4";
            this.menu_5_4.Text = "menu_5_4";
            // 
            // menu_5_4_1
            // 
            this.menu_5_4_1.Name = "menu_5_4_1";
            this.menu_5_4_1.Text = "menu_5_4_1";
            this.menu_5_4_1.Click += new System.EventHandler(this.UpdateConfigurationFileFromWeb);
            // 
            // menu_5_4_2
            // 
            this.menu_5_4_2.Name = "menu_5_4_2";
            this.menu_5_4_2.Text = "menu_5_4_2";
            this.menu_5_4_2.Click += new System.EventHandler(this.UpdateConfigurationFileFromDirectory);
            // 
            // menu_5_5
            // 
            this.menu_5_5.Name = "menu_5_5";
            this.menu_5_5.Text = "menu_5_5";
            // 
            // Main_form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 690);
            this.Controls.Add(this.menu_main);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.tabControlUnits);
            this.Controls.Add(this.Text_Box_Info);
            this.Controls.Add(this.pictureBoxCursor);
            this.Controls.Add(this.labelInformation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menu_main;
            this.MaximizeBox = false;
            this.Name = "Main_form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Stahovač diagnostických dat VZ";
            this.Load += new System.EventHandler(this.Load_form);
            this.panel_progress_part2.ResumeLayout(false);
            this.panel_progress_part2.PerformLayout();
            this.panel_progress_background.ResumeLayout(false);
            this.panel_progress_background.PerformLayout();
            this.panel_control_parsing.ResumeLayout(false);
            this.panel_control_parsing.PerformLayout();
            this.groupBox_selected_Dil.ResumeLayout(false);
            this.groupBox_selected_Dil.PerformLayout();
            this.control_panel_format.ResumeLayout(false);
            this.control_panel_format.PerformLayout();
            this.panel_control_downloading.ResumeLayout(false);
            this.panel_control_downloading.PerformLayout();
            this.tabPage_parse.ResumeLayout(false);
            this.tabPage_parse.PerformLayout();
            this.tabPage_format.ResumeLayout(false);
            this.tabPage_format.PerformLayout();
            this.tabPage_copy.ResumeLayout(false);
            this.tabPage_copy.PerformLayout();
            this.tabControl_action.ResumeLayout(false);
            this.panel_action.ResumeLayout(false);
            this.panel_action.PerformLayout();
            this.panel_list_of_disk.ResumeLayout(false);
            this.panel_list_of_disk.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabControlUnits.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.menu_main.ResumeLayout(false);
            this.menu_main.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
