/*
 * Holds the main window's controls and the program's shared state, and runs the startup steps that
 * prepare data files, settings and the visible texts. CheckDataFiles must run first, because it
 * sets Settings.applicationPath and Settings.dataPath, which every later method uses to build file
 * paths. LoadUserSettings fills the user-settings document, and LoadConfiguration then reads that
 * document through LoadSSHSettings. LoadConfiguration runs language loading, version checking, SSH
 * settings and device-list filling in order, and stops at the first step that fails. ChangeUID
 * applies the logged-in level to the window, and SetTexts and InitGUI copy the chosen language's
 * strings into the controls.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Diagnostic_downloader
{
    public partial class Main_form : Form
    {
        /// <summary>
        /// Helper objects built in the constructor; the login and downloader helpers receive this
        /// form, and the JCDL helper receives the same SSH instance that is stored here.
        /// </summary>
        public C_Login C_Login_form;
        public C_Diagnostic_downloader C_Diagnostic_downloader_form;
        public SSH C_SSH_form;
        public JCDL C_JCDL_form;
        /// <summary>
        /// Thread handles for save, format and archive download work; they are not started in this
        /// part of the class.
        /// </summary>
        private System.Threading.Thread t_save;
        private System.Threading.Thread t_format;
        private System.Threading.Thread threadDownloadArchive;
        /// <summary>
        /// The four XML documents are created empty in the constructor, so they are never null, but
        /// they hold no content until a load method fills them.
        /// </summary>
        public XmlDocument archiveInfoFile;
        public XmlDocument archiveInfoSigFile;
        public XmlDocument loadedConfFile;
        public XmlDocument loadedUserSettings;
        public int counter;
        private int cursorPosition;
        private int waitingIndexJCDLDownloading;
        private bool skipDownloadJCDL;
        private bool automatic_fill;
        /// <summary>
        /// These running flags are volatile, so a write made on one thread is seen by reads on
        /// another without a lock.
        /// </summary>
        private volatile bool diagConcRunning;
        private volatile bool refresherRunning;
        private volatile bool flashDownloaderRunning;
        private volatile bool archivePrepareRunning;
        /// <summary>
        /// Per-language availability flags; outside code reads and writes them through the
        /// Available_* properties.
        /// </summary>
        private bool availableEnglish;
        private bool availableCzech;
        private bool availablePolish;
        private bool availableGerman;
        private bool availableHungarian;
        private int swCount;
        /// <summary>
        /// Public and volatile, so other classes and other threads can read and set it directly.
        /// </summary>
        public volatile bool waitToUpdates;
        private bool prohibitChangeUnit;
        private bool usersRestart;
        private int progressValue;
        /// <summary>
        /// Designer container for components that need disposing along with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Designer-created controls. They are null until InitializeComponent runs, which is why
        /// the constructor calls it before anything else touches them.
        /// </summary>
        public ImageList image_list_login;
        public ListBox listBox_all_disk;
        public TextBox textBox_info_disc;
        public Button button_fast_format;
        public Button button_copy_all_data;
        public FolderBrowserDialog Folder_Browser_Dialog_diagnostic_data;
        public Timer timer_update_progress;
        public Button button_copy_data;
        public Button button_format_all_memory;
        public ImageList imageList_flag;
        public MenuStrip menu_main;
        public ToolStripMenuItem menu_4_1_1;
        public ToolStripMenuItem menu_4_1_2;
        public ToolStripMenuItem menu_4_1_3;
        public ToolStripMenuItem menu_4_1_4;
        public ToolStripMenuItem menu_4_1_5;
        public ToolStripMenuItem menu_1;
        public ToolStripMenuItem menu_1_1;
        public ToolStripMenuItem menu_4;
        public ToolStripMenuItem menu_4_1;
        public TextBox textBox_UIC_part3;
        public TextBox textBox_UIC_part5;
        public TextBox textBox_configuration;
        public TextBox textBox_sw;
        public TextBox textBox_product_number_p2;
        public TextBox textBox_UIC_part1;
        public TextBox textBox_UIC_part8;
        public TextBox textBox_UIC_part6;
        public TextBox textBox_UIC_part4;
        public TextBox textBox_UIC_part2;
        public RadioButton radioButton_B;
        public RadioButton radioButton_A;
        public Panel control_panel_format;
        public ListBox listBox_JDLG_app;
        public TextBox textBox_product_number_p1;
        public Button button_refresh;
        public CheckBox checkBox_all_usb;
        public TextBox textBox_UIC_part7;
        private Label label_dot;
        public TextBox textBox_product_number_aut_part;
        private Label label_full_place;
        public Panel panel_progress_background;
        public Panel panel_progress_part1;
        public Label label_memory_used_capacity_percent;
        public Button button_parse;
        private Label label_rewritten_place;
        private Label label_empty_place;
        public Label label_memory_rewroted_capacity_percent;
        public Label label_memory_empty_capacity_percent;
        public Label label4;
        public Label label_dot2;
        public Label label_dot3;
        public Label label_percent3;
        public Label label_percent2;
        public Label label_percent;
        public Panel panel_progress_part2;
        public Button button_copy_cancel;
        public ToolStripMenuItem menu_5;
        public Timer timer_update_hard_disk_count;
        public Label label_train_identification;
        public Label label_configuration;
        public Label label_version_sw;
        public Label label_product_number;
        public Label label_application;
        public Label label_subsystem_1;
        public ToolStripMenuItem menu_5_2;
        public ToolStripMenuItem menu_5_1;
        public Button button_format_cancel;
        private TabPage tabPage_parse;
        private TabPage tabPage_copy;
        private TabPage tabPage_format;
        public Panel panel_action;
        public Panel panel_list_of_disk;
        public ToolStripMenuItem menu_2;
        public ToolStripMenuItem menu_2_1;
        public ToolStripMenuItem menu_2_2;
        public ToolStripMenuItem menu_3;
        public Panel panel_control_downloading;
        public Label label_disk_info;
        public Label label_list_of_disk;
        public ToolStripMenuItem menu_2_3;
        public GroupBox groupBox_selected_Dil;
        private StatusStrip statusStrip;
        public ToolStripStatusLabel Status_1;
        public ToolStripStatusLabel Status_2;
        public ToolStripStatusLabel Status_4;
        public Panel panel_control_parsing;
        public ToolStripProgressBar status_ProgressBar_finished_percent;
        private PictureBox pictureBox1;
        private Panel panel4;
        private Label label_about_main;
        public Label label_version_main;
        public PictureBox pictureBox_panel_CALDANIA_1;
        public Timer timer_DiL_read_header;
        public CheckBox checkBox_without_panel_ID;
        private TabPage tabPage2;
        public TabControl tabControlUnits;
        private Timer timerJCDL;
        public ImageList imageListCursor;
        private TabPage tabPage3;
        public Label labelInformation;
        public PictureBox pictureBoxCursor;
        public Button btnDownloadDiagnosticJCDL;
        public Button btnConnectJCDL;
        public OpenFileDialog openJCDLFileDialog;
        private TabPage tabPage1;
        public TextBox Text_Box_Info;
        public ListBox listBox_JDLG_device;
        public Label label_appVer;
        private Timer timerSSHConnection;
        private ToolStripMenuItem menu_3_1;
        private ToolStripMenuItem menu_3_2;
        private ToolStripMenuItem menu_3_3;
        private ToolStripMenuItem menu_3_4;
        private ToolStripMenuItem menu_3_5;
        private ToolStripMenuItem menu_3_6;
        private ToolStripMenuItem menu_3_7;
        private ToolStripMenuItem menu_3_8;
        private ToolStripMenuItem menu_3_9;
        private ToolStripMenuItem menu_3_10;
        private ToolStripMenuItem menu_3_11;
        private ToolStripMenuItem menu_3_12;
        private ToolStripMenuItem menu_3_13;
        private ToolStripMenuItem menu_3_14;
        private ToolStripMenuItem menu_5_3;
        private ToolStripMenuItem menu_5_4;
        private ToolStripMenuItem menu_5_5;
        private ToolStripMenuItem menu_5_4_1;
        private ToolStripMenuItem menu_5_4_2;
        private Timer timerUpdates;
        private Label labelJCDLDeviceInf;
        private ToolStripMenuItem menu_4_2;
        private ToolStripMenuItem menu_4_3;
        public Button button_header_format;
        public TextBox tB_JCDL_Info;
        public TabControl tabControl_action;
        private ToolStripMenuItem menu_3_15;

        /// <summary>
        /// Starts at None until an update action is chosen.
        /// </summary>
        private Main_form.UpdateAction currentUpdateAction = Main_form.UpdateAction.None;
        /// <summary>
        /// Created with the form, so it exists before InitTooltip configures it.
        /// </summary>
        public ToolTip toolTip = new ToolTip();
        /// <summary>
        /// The path and language strings start empty and keep that value until LoadUserSettings or
        /// the matching property sets them.
        /// </summary>
        private string application_path = "";
        private string data_path = "";
        private string compare_identification_string = "";
        /// <summary>
        /// Starts true, so the first login form is treated as the initial one.
        /// </summary>
        private bool first_login_form = true;
        private bool showInformationForm = true;
        private string lastLicensePath = "";
        private string workingFolder = "";
        private string lastJCDLPath = "";
        private string lastLanguage = "";
        private bool allowSwitchTab = true;
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread by default, not on the UI
        /// thread.
        /// </summary>
        private System.Timers.Timer timerCursor = new System.Timers.Timer();

        /// <summary>
        /// Plain pass-through properties: none of them validates, trims or raises a change event,
        /// so an empty or null value is stored as given.
        /// </summary>
        public string Application_path
        {
            get { return application_path; }
            set { application_path = value; }
        }

        public string Data_path
        {
            get { return data_path; }
            set { data_path = value; }
        }

        public bool Automatic_fill
        {
            get { return automatic_fill; }
            set { automatic_fill = value; }
        }

        public string Compare_identification_string
        {
            get { return compare_identification_string; }
            set { compare_identification_string = value; }
        }

        public bool First_login_form
        {
            get { return first_login_form; }
            set { first_login_form = value; }
        }

        public bool ShowInformationForm
        {
            get { return showInformationForm; }
            set { showInformationForm = value; }
        }

        /// <summary>
        /// Language-availability flags exposed for other classes; they only hold values and do not
        /// change the menus by themselves.
        /// </summary>
        public bool Available_czech
        {
            get { return availableCzech; }
            set { availableCzech = value; }
        }

        public bool Available_english
        {
            get { return availableEnglish; }
            set { availableEnglish = value; }
        }

        public bool Available_polish
        {
            get { return availablePolish; }
            set { availablePolish = value; }
        }

        public bool Available_german
        {
            get { return availableGerman; }
            set { availableGerman = value; }
        }

        public bool Available_hungarian
        {
            get { return availableHungarian; }
            set { availableHungarian = value; }
        }

        /// <summary>
        /// Wraps lastLicensePath; the property name spells "Licence" differently from the field.
        /// </summary>
        public string LastLicencePath
        {
            get { return lastLicensePath; }
            set { lastLicensePath = value; }
        }

        public string WorkingFolder
        {
            get { return workingFolder; }
            set { workingFolder = value; }
        }

        public string LastJCDLPath
        {
            get { return lastJCDLPath; }
            set { lastJCDLPath = value; }
        }

        public string LastLanguage
        {
            get { return lastLanguage; }
            set { lastLanguage = value; }
        }

        /// <summary>
        /// Wraps swCount with no range check; negative values are accepted.
        /// </summary>
        public int Sw_count
        {
            get { return swCount; }
            set { swCount = value; }
        }

        /// <summary>
        /// Controls must exist before the helpers are created, because the login and downloader
        /// helpers receive this form. JCDL is given the SSH instance just created, so both work
        /// through one object.
        /// </summary>
        public Main_form()
        {
            InitializeComponent();

            this.C_Login_form = new C_Login(this);
            this.C_Diagnostic_downloader_form = new C_Diagnostic_downloader(this);
            this.C_SSH_form = new SSH();
            this.C_JCDL_form = new JCDL(this.C_SSH_form);

            this.archiveInfoFile = new XmlDocument();
            this.archiveInfoSigFile = new XmlDocument();
            this.loadedConfFile = new XmlDocument();
            this.loadedUserSettings = new XmlDocument();

            // Nastavení časovače pro kurzor
            this.timerCursor.Interval = 100;
            // Sets a 100 ms tick and attaches the handler; the timer is not started here.
            this.timerCursor.Elapsed += TimerTick;
        }

        /// <summary>
        /// Must run after language texts have been loaded into Settings, because it first copies
        /// them into the controls. It then hides the JCDL and JDLG parts and shows the login prompt
        /// in the status line.
        /// </summary>
        public void InitGUI()
        {
            // Naplňení textů grafického rozhraní
            this.SetTexts();

            // Zneviditelnění tabů V2
            this.VisibilityMenu3(false);
            // Menus 3 and 4 start hidden; other code is expected to show them after login.
            this.VisibilityMenu4(false);
            // Zneviditelnění komponent V2
            this.DisEnableALLJCDLComponents(false);
            // Starts the JCDL and JDLG controls disabled, so they cannot be used before login.
            this.DisEnableJDLGComponents(false, true, true);

            // Výchozí stav programu
            this.WriteToStatusLine((int)STATUS_BAR.ACTION, Settings.text_status_action + " " + Settings.text_login);
            // Clears the report text so startup begins with an empty info box.
            this.C_Diagnostic_downloader_form.ReportToInfo = "";

            this.InitTooltip();
            this.SetDefaultParsePanel();

            // Builds the version label from two numbers. For example, VersionSw 3 and RevisionSw
            // 12 give text_version followed by ": 3.12".
            this.label_version_main.Text = Settings.text_version + ": " + this.C_Diagnostic_downloader_form.VersionSw + "." + this.C_Diagnostic_downloader_form.RevisionSw;
        }

        /// <summary>
        /// Metoda testuje přítomnost souborů SDDVZ v profilu uživatele. / TestOfDataFiles
        /// </summary>
        /// <remarks>
        /// Za normálních okolností by pro každého uživatele název adresáře profilu měl být: 
        /// C:\Users\%uživatelské_jmeno%\AppData\Roaming\CALDANIA_Praha\SDDVZ_data\
        /// </remarks>
        /// <param name="overwriteFiles">Příznak přepsání souborů výchozími soubory aplikace</param>
        /// <returns>Vrací true, pokud testování proběhlo v pořádku.</returns>
        public bool CheckDataFiles(bool overwriteFiles)
        {
            // Stays false unless every step inside the try finishes, so any exception makes the
            // method return false.
            bool checkFileOK = false;
            // Sets the static paths that the other methods rely on; this runs before the try, so
            // the paths are set even if copying fails later.
            Settings.applicationPath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath); // cesta k aplikaci
            // The profile data folder lives under the user's roaming application-data folder.
            Settings.dataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\CALDANIA_Praha\\SDDVZ_data"; // cesta ke konfiguračním datům

            try
            {   // Testování zda existuje složka s daty aplikace
                // CreateDirectory also creates any missing parent folders.
                if (!Directory.Exists(Settings.dataPath))
                {   // neexistuje
                    Directory.CreateDirectory(Settings.dataPath);
                }
                // Testování, zda existuje soubor s konfigurací aplikace
                if (!File.Exists(Settings.dataPath + "\\sddvzconf.xml") || overwriteFiles)
                {   // patrně zřejmě neexistuje
                    // The XML configuration and its .bin companion are always copied together, so
                    // the profile never ends up with a new copy of one next to an old copy of the
                    // other.
                    File.Copy(Settings.applicationPath + "\\sddvzconf.xml", Settings.dataPath + "\\sddvzconf.xml", true);
                    File.Copy(Settings.applicationPath + "\\sddvzconfcode.bin", Settings.dataPath + "\\sddvzconfcode.bin", true);
                }
                // Testování, zda existuje soubor s uživatelskými nastaveními aplikace
                if (!File.Exists(Settings.dataPath + "\\sddvzuser.xml") || overwriteFiles)
                {   // patrně zřejmě neexistuje
                    // With overwriteFiles true, the user settings are replaced by the shipped
                    // defaults and the saved language and paths are lost.
                    File.Copy(Settings.applicationPath + "\\sddvzuser.xml", Settings.dataPath + "\\sddvzuser.xml", true);
                }
                // A missing .bin file also causes both configuration files to be copied again,
                // keeping the pair consistent even when only the XML was present.
                if (!File.Exists(Settings.dataPath + "\\sddvzconfcode.bin") || overwriteFiles)
                {   // patrně zřejmě neexistuje
                    File.Copy(Settings.applicationPath + "\\sddvzconf.xml", Settings.dataPath + "\\sddvzconf.xml", true);
                    File.Copy(Settings.applicationPath + "\\sddvzconfcode.bin", Settings.dataPath + "\\sddvzconfcode.bin", true);
                }
                // Testování, zda existuje soubor s nálezy chyb aplikace
                if (!File.Exists(Settings.dataPath + "\\bug_list.xml") || overwriteFiles)
                {   // patrně zřejmě neexistuje
                    // The source name starts with a capital letter and the target does not; on
                    // Windows file names ignore case, so the profile copy is simply named in
                    // lowercase.
                    File.Copy(Settings.applicationPath + "\\Bug_list.xml", Settings.dataPath + "\\bug_list.xml", true);
                }

                // Reached only if every existence check and copy succeeded.
                checkFileOK = true;
            }
            catch (Exception ex)
            {   // došlo k chybě při zajišťování datových souborů aplikace
                // Failures are written to the profile's bug list as well as shown in a dialog.
                // Logging can only succeed if the data folder was created before the error
                // occurred.
                StackTrace st = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + "\\bug_list.xml", st, true, true, "Save bug report - " + ex.ToString());
                // Oznámení o vzniku chyby
                MessageBox.Show(Settings.text_Report_78, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // A false result tells the caller the profile files may be missing or incomplete.
            return checkFileOK;
        }

        /// <summary>
        /// Metoda načte z xml souboru uživatelská nastavíní / LoadUserSettings
        /// </summary>
        /// <remarks>Tato metoda načítá z XML souboru sddvzuser.xml poslední zvolený jazyk rozhraní, cestu umístění janového klíče, pracovní cestu k programu a XML odpovědi JCDL.</remarks>
        /// <param name="xmlDoc">XmlDocument, kam se metoda pokouší načístat XML soubor</param>
        /// <param name="settingsPath">Složka, kde je uloženo uživatelské nastavení</param>
        /// <returns>Metoda vrací true, pokud načtení dokubentu do XmlDocument proběhlo v pořádku.</returns>
        public bool LoadUserSettings(XmlDocument xmlDoc, string settingsPath)
        {
            // True only when the file loads and all four nodes are read.
            bool returnValue = false;

            try
            {
                // If loading fails without an exception, the method returns false and leaves the
                // current values unchanged; no defaults are applied on that path.
                if (FilesManager.LoadXMLFile(settingsPath, xmlDoc))
                {
                    // If a node is missing, SelectSingleNode returns null and reading InnerText
                    // throws a NullReferenceException. That lands in the catch, where the defaults
                    // are set.
                    XmlNode element = xmlDoc.SelectSingleNode("/sddvzUsersFile/selectedLanguage");
                    this.LastLanguage = element.InnerText;
                    element = xmlDoc.SelectSingleNode("/sddvzUsersFile/lastLicenseFile");
                    this.LastLicencePath = element.InnerText;
                    element = xmlDoc.SelectSingleNode("/sddvzUsersFile/JDLGworkingFolder");
                    this.WorkingFolder = element.InnerText;
                    element = xmlDoc.SelectSingleNode("/sddvzUsersFile/JCDLLastFolder");
                    this.LastJCDLPath = element.InnerText;
                    // Set only after all four values have been read, so a partly read file still
                    // returns false.
                    returnValue = true;
                }
            }
            catch
            {
                // Fallback values are applied on any exception. LastJCDLPath is not reset and
                // keeps whatever value it held before.
                LastLanguage = "czech";
                LastLicencePath = "";
                WorkingFolder = "";

                StackTrace st = new StackTrace(new StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + "\\bug_list.xml", st, true, true, "Error in save SSH settings");
            }

            return returnValue;
        }

        /// <summary>
        /// Each step runs only if the one before it returned true, so a false result means some
        /// step failed and the later steps did not run. loadedUserSettings should already be filled
        /// by LoadUserSettings before this is called.
        /// </summary>
        public bool LoadConfiguration(XmlDocument confXmlFile, string confFilePath)
        {
            bool returnValue = false;

            // The loaded document stays in confXmlFile, so the later steps read it from memory and
            // do not read the file again.
            if (FilesManager.LoadXMLFile(confFilePath, confXmlFile))
            {   // Dokument již není třeba dále načítat z disku
                if (this.LoadLanguages(confXmlFile))
                { // jazyk načten a máme nastaven default
                    if (this.CheckVersions(confXmlFile))
                    { // konfigurace je OK, pokračujeme dál
                        // The SSH step reads both the configuration and the user-settings field,
                        // not just the passed-in document.
                        if(this.LoadSSHSettings(confXmlFile, loadedUserSettings))
                        {
                            if(this.FillListBoxJDLGDevice(confXmlFile))
                            {
                                returnValue = true;
                            }
                        }
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Compares the configuration shipped next to the executable with the given configuration,
        /// which is usually the profile copy. If the shipped one is newer, the profile files are
        /// replaced and the form is closed. The method also reports the versions and warns when the
        /// application is older than the configuration's minimum version.
        /// </summary>
        public bool CheckVersions(XmlDocument configuration)
        {
            // Holds the shipped configuration from the application folder, not the profile copy.
            XmlDocument localConfiguration = new XmlDocument();
            bool returnValue = true;
            string releaseConf = "";
            string versionConf = "";
            // 255 is the starting value for every version part, so a part that fails to parse
            // stays 255 in the comparisons below.
            int versionMinorConf = 255;
            int versionMajorConf = 255;
            int shiftMinorConf = 0;
            string releaseConfLoc = "";
            string versionConfLoc = "";
            string toVersionConfLoc = "";
            string toVersionConf = "";
            int versionMinor = 255;
            int versionMajor = 255;
            int shiftMinor = 0;
            int minVersionMinor = 255;
            int minVersionMajor = 255;
            int shiftMinVersion = 0;
            bool requestToUpdateFile = false;

            // The shipped file is read from the application folder, which CheckDataFiles set.
            FilesManager.LoadXMLFile(Settings.applicationPath + "\\sddvzconf.xml", localConfiguration);

            releaseConfLoc = localConfiguration.SelectSingleNode("/sddvzSettingsFile/info/releaseConf").InnerText;
            versionConfLoc = localConfiguration.SelectSingleNode("/sddvzSettingsFile/info/versionConf").InnerText;
            toVersionConfLoc = localConfiguration.SelectSingleNode("/sddvzSettingsFile/info/minVersionApp").InnerText;

            releaseConf = configuration.SelectSingleNode("/sddvzSettingsFile/info/releaseConf").InnerText;
            versionConf = configuration.SelectSingleNode("/sddvzSettingsFile/info/versionConf").InnerText;
            toVersionConf = configuration.SelectSingleNode("/sddvzSettingsFile/info/minVersionApp").InnerText;

            // These conversions sit outside any try. A missing release node or an unparsable date
            // throws out of the method to the caller.
            DateTime dateReleaseConfLoc = System.Convert.ToDateTime(releaseConfLoc);
            DateTime dateReleaseConf = System.Convert.ToDateTime(releaseConf);

            try
            {
                // Splits "major.minor" at the first dot. For "2.15", IndexOf gives 1, Substring(0,
                // 1) gives "2" and Substring(2, 2) gives "15". With no dot, IndexOf gives -1,
                // Substring throws, and returnValue becomes false.
                shiftMinor = versionConfLoc.IndexOf('.');
                versionMajor = System.Convert.ToInt32(versionConfLoc.Substring(0, shiftMinor));
                versionMinor = System.Convert.ToInt32(versionConfLoc.Substring(shiftMinor + 1, versionConfLoc.Length - (shiftMinor + 1)));
            }
            catch
            {
                returnValue = false;
            }

            try
            {
                shiftMinorConf = versionConf.IndexOf('.');
                versionMajorConf = System.Convert.ToInt32(versionConf.Substring(0, shiftMinorConf));
                versionMinorConf = System.Convert.ToInt32(versionConf.Substring(shiftMinorConf + 1, versionConf.Length - (shiftMinorConf + 1)));
                // The given configuration's version is stored on the downloader helper only when
                // both parts parse; otherwise it keeps its previous values.
                this.C_Diagnostic_downloader_form.ConfVersionMajor = versionMajorConf;
                this.C_Diagnostic_downloader_form.ConfVersionMinor = versionMinorConf;
            }
            catch
            {
                returnValue = false;
            }

            // The release date decides first: a shipped file with a later date always forces
            // replacement. If the dates do not decide it, a higher shipped major, or an equal
            // major with a higher minor, also forces it. For example, shipped 3.2 against profile
            // 3.1 with equal dates matches the minor branch.
            if (DateTime.Compare(dateReleaseConfLoc, dateReleaseConf) > 0)
            {   // datum release loc souboru version je vyšší než datum release "stahovaného" souboru version
                requestToUpdateFile = true;
            }
            else if (versionMajor > versionMajorConf)
            { // major loc souboru version je vyšší než major "stahovaného" souboru version
                requestToUpdateFile = true;
            }
            else if (versionMajor == versionMajorConf)
            { // major loc souboru version je stejný než major "stahovaného" souboru version
                if (versionMinor > versionMinorConf)
                {   // minor loc souboru version je vyšší než minor "stahovaného" souboru version
                    requestToUpdateFile = true;
                }
            }
            else
            {
                requestToUpdateFile = false;
            }

            // The profile configuration pair and the user settings are deleted and replaced with
            // the shipped files, so user choices such as the language return to their defaults.
            if (requestToUpdateFile)
            {
                if (File.Exists(Settings.dataPath + "\\sddvzconf.xml"))
                {
                    File.Delete(Settings.dataPath + "\\sddvzconf.xml");
                }
                if (File.Exists(Settings.dataPath + "\\sddvzconfcode.bin"))
                {
                    File.Delete(Settings.dataPath + "\\sddvzconfcode.bin");
                }
                if (File.Exists(Settings.dataPath + "\\sddvzuser.xml"))
                {
                    File.Delete(Settings.dataPath + "\\sddvzuser.xml");
                }
                File.Copy(Settings.applicationPath + "\\sddvzconf.xml", Settings.dataPath + "\\sddvzconf.xml", true);
                File.Copy(Settings.applicationPath + "\\sddvzconfcode.bin", Settings.dataPath + "\\sddvzconfcode.bin", true);
                File.Copy(Settings.applicationPath + "\\sddvzuser.xml", Settings.dataPath + "\\sddvzuser.xml", true);

                // Close is called after the message, but the method does not stop here; it
                // continues to the report lines and the minimum-version check below.
                MessageBox.Show(Settings.text_Report_221, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // uzavření aplikace
                this.Close();
            }

            // The release, version and minimum application version of the given configuration are
            // written to the info box, followed by a blank separator line.
            this.WriteReportToInfoBox(Settings.text_confRelease +": " + releaseConf, false);
            this.WriteReportToInfoBox(Settings.text_confVersion + ": " + versionConf, false);
            this.WriteReportToInfoBox(Settings.text_to_version + ": " + toVersionConf, false);
            this.WriteReportToInfoBox(" ", false);

            try
            {
                // Parses the minimum application version the same way as above; if it cannot be
                // parsed, both parts stay 255 and the result becomes false.
                shiftMinVersion = toVersionConf.IndexOf('.');
                minVersionMajor = System.Convert.ToInt32(toVersionConf.Substring(0, shiftMinVersion));
                minVersionMinor = System.Convert.ToInt32(toVersionConf.Substring(shiftMinVersion + 1, toVersionConf.Length - (shiftMinVersion + 1)));
            }
            catch
            {
                returnValue = false;
            }

            // A configuration that needs a newer major version asks the user, and Yes opens the
            // web page through the shell. Only this branch forces a false result.
            if (minVersionMajor > this.C_Diagnostic_downloader_form.VersionMajor)
            {
                DialogResult clickedButton = MessageBox.Show(Settings.text_Report_173, Settings.text_Title_10, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                if (clickedButton == DialogResult.Yes)
                {
                    System.Diagnostics.Process.Start(@"https://www.signal-systems.example/cs");
                }
                returnValue = false;
            }
            else if (minVersionMajor == this.C_Diagnostic_downloader_form.VersionMajor && minVersionMinor > this.C_Diagnostic_downloader_form.VersionMinor)
            {
                DialogResult clickedButton = MessageBox.Show(Settings.text_Report_173, Settings.text_Title_10, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                if (clickedButton == DialogResult.Yes)
                {
                    System.Diagnostics.Process.Start(@"https://www.signal-systems.example/cs");
                }
            }

            // True only if every parse succeeded and the major version is high enough.
            return returnValue;
        }

        /// <summary>
        /// Returns true when a downloaded configuration should replace the profile copy. The
        /// comparisons run in the opposite direction from CheckVersions: a profile copy older, or
        /// with a lower version, than the download triggers an update.
        /// </summary>
        public bool CheckUpdateVersions(XmlDocument downloadedConfiguration)
        {
            // Here the local document is the profile copy in the data folder, compared against the
            // downloaded one.
            XmlDocument localConfiguration = new XmlDocument();
            string releaseConf = "";
            string versionConf = "";
            int versionMinorConf = 255;
            int versionMajorConf = 255;
            int shiftMinorConf = 0;
            string releaseConfLoc = "";
            string versionConfLoc = "";
            string toVersionConfLoc = "";
            int versionMinor = 255;
            int versionMajor = 255;
            int shiftMinor = 0;
            bool requestToUpdateFile = false;

            // Reads from Settings.dataPath, so CheckDataFiles must already have set that path.
            FilesManager.LoadXMLFile(Settings.dataPath + "\\sddvzconf.xml", localConfiguration);

            releaseConfLoc = localConfiguration.SelectSingleNode("/sddvzSettingsFile/info/releaseConf").InnerText;
            versionConfLoc = localConfiguration.SelectSingleNode("/sddvzSettingsFile/info/versionConf").InnerText;
            toVersionConfLoc = localConfiguration.SelectSingleNode("/sddvzSettingsFile/info/minVersionApp").InnerText;

            releaseConf = downloadedConfiguration.SelectSingleNode("/sddvzSettingsFile/info/releaseConf").InnerText;
            versionConf = downloadedConfiguration.SelectSingleNode("/sddvzSettingsFile/info/versionConf").InnerText;
            toVersionConfLoc = downloadedConfiguration.SelectSingleNode("/sddvzSettingsFile/info/minVersionApp").InnerText;

            // As in CheckVersions, these date conversions are outside a try, so a bad date throws
            // to the caller.
            DateTime dateReleaseConfLoc = System.Convert.ToDateTime(releaseConfLoc);
            DateTime dateReleaseConf = System.Convert.ToDateTime(releaseConf);

            try
            {
                // A profile version that cannot be parsed marks the file for update.
                shiftMinor = versionConfLoc.IndexOf('.');
                versionMajor = System.Convert.ToInt32(versionConfLoc.Substring(0, shiftMinor));
                versionMinor = System.Convert.ToInt32(versionConfLoc.Substring(shiftMinor + 1, versionConfLoc.Length - (shiftMinor + 1)));
            }
            catch
            {
                requestToUpdateFile = true;
            }

            try
            {
                shiftMinorConf = versionConf.IndexOf('.');
                versionMajorConf = System.Convert.ToInt32(versionConf.Substring(0, shiftMinorConf));
                versionMinorConf = System.Convert.ToInt32(versionConf.Substring(shiftMinorConf + 1, versionConf.Length - (shiftMinorConf + 1)));
            }
            catch
            {
                requestToUpdateFile = true;
            }

            // A downloaded file with a later release date is taken. For example, a profile at 2.4
            // and a download at 2.5 with equal dates reach the minor comparison and return true.
            if (DateTime.Compare(dateReleaseConfLoc, dateReleaseConf) < 0)
            {
                requestToUpdateFile = true;
            }
            else if (versionMajorConf > versionMajor)
            {
                requestToUpdateFile = true;
            }
            else if (versionMajor == versionMajorConf)
            {
                if (versionMinorConf > versionMinor)
                {
                    requestToUpdateFile = true;
                }
            }
            else
            {
                requestToUpdateFile = false;
            }

            // Only reports whether to update; no file is replaced here.
            return requestToUpdateFile;
        }

        /// <summary>
        /// Metoda nastavující uživatelská oprávnění aplikace / ChangeUID
        /// </summary>
        /// <remarks>
        /// Metoda provádí změnu v uživatelských oprávněních pro vstup uživatelů programu do tzv. security levelů.
        /// </remarks>
        /// <param name="stateChange">Hodnota stavu security levelu</param>
        /// <returns>Metoda vrací true pokud proběhla změna security levelu v pořádku.</returns>
        public bool ChangeUID(int stateChange)
        {
            bool changeOK = true;
            this.tabControlUnits.Enabled = true;
            // Codes 0 to 3 select the four levels in order. The one larger code selects the admin
            // ID, and any other value falls to default.
            switch (stateChange)
            {
                case 0:	// user
                    this.C_Login_form.UID = C_Login.USER_ID.USER;
                    this.WriteToStatusLine(1, Settings.text_status_1 + Settings.text_authorization_0);
                    this.WriteReportToInfoBox(Settings.text_about_authorization + Settings.text_authorization_0, false);
                    this.VisibilityTextInfo(true);
                    this.C_Login_form.user_authorization = Settings.text_user1;
                    // The checkbox for working without panel identification is shown and enabled
                    // only for PRODUCE and ADMIN; the other levels hide it.
                    this.checkBox_without_panel_ID.Visible = false;
                    this.checkBox_without_panel_ID.Enabled = false;
                    break;
                case 1:	// maintenance
                    this.C_Login_form.UID = C_Login.USER_ID.MAINTENANCE;
                    this.WriteToStatusLine(1, Settings.text_status_1 + Settings.text_authorization_1);
                    this.WriteReportToInfoBox(Settings.text_about_authorization + Settings.text_authorization_1, false);
                    this.VisibilityTextInfo(true);
                    this.C_Login_form.user_authorization = Settings.text_user2;
                    this.checkBox_without_panel_ID.Visible = false;
                    this.checkBox_without_panel_ID.Enabled = false;
                    break;
                case 2:	// produce
                    this.C_Login_form.UID = C_Login.USER_ID.PRODUCE;
                    this.WriteToStatusLine(1, Settings.text_status_1 + Settings.text_authorization_2);
                    this.WriteReportToInfoBox(Settings.text_about_authorization + Settings.text_authorization_2, false);
                    this.VisibilityTextInfo(true);
                    this.C_Login_form.user_authorization = Settings.text_user3;
                    this.checkBox_without_panel_ID.Visible = true;
                    this.checkBox_without_panel_ID.Enabled = true;
                    break;
                case 3:	// service
                    this.C_Login_form.UID = C_Login.USER_ID.SERVICE;
                    this.WriteToStatusLine(1, Settings.text_status_1 + Settings.text_authorization_3);
                    this.WriteReportToInfoBox(Settings.text_about_authorization + Settings.text_authorization_3, false);
                    this.VisibilityTextInfo(true);
                    this.C_Login_form.user_authorization = Settings.text_user4;
                    this.checkBox_without_panel_ID.Visible = false;
                    this.checkBox_without_panel_ID.Enabled = false;
                    break;
                case 43211234:  // adminModeCode
                    this.C_Login_form.UID = C_Login.USER_ID.ADMIN;
                    this.WriteToStatusLine(1, Settings.text_status_1 + Settings.text_authorization_4);
                    this.WriteReportToInfoBox(Settings.text_about_authorization + Settings.text_authorization_4, false);
                    this.VisibilityTextInfo(true);
                    this.C_Login_form.user_authorization = Settings.text_user5;
                    this.checkBox_without_panel_ID.Visible = true;
                    this.checkBox_without_panel_ID.Enabled = true;
                    break;
                default:
                    // An unknown code returns false and does not change UID or the status line,
                    // but a blank line is still written to the info box.
                    changeOK = false;
                    break;
            }
            // Adds a blank line to the info box after the authorization report.
            this.WriteReportToInfoBox(" ", false);

            return changeOK;
        }

        /// <summary>
        /// Metoda naplní ovládací prvky aplikace texty zvoleného jazyka / SetTexts
        /// </summary>
        public void SetTexts()
        {   
            // menu položky v hlavní liště
            // část T1
            this.menu_1.Text = Settings.text_menu_1;
            // Each menu caption comes from the Settings field whose name matches the menu item's
            // numbering.
            this.menu_1_1.Text = Settings.text_menu_1_1;
            // část T2
            this.menu_2.Text = Settings.text_menu_2;
            this.menu_2_1.Text = Settings.text_menu_2_1;
            this.menu_2_2.Text = Settings.text_menu_2_2;
            this.menu_2_3.Text = Settings.text_menu_2_3;
            // část T3
            this.menu_3.Text = Settings.text_menu_3;
            this.menu_3_1.Text = Settings.text_menu_3_1;
            // This item takes the field named text_menu_3_2a rather than one matching the item's
            // number.
            this.menu_3_2.Text = Settings.text_menu_3_2a;
            this.menu_3_3.Text = Settings.text_menu_3_3;
            this.menu_3_4.Text = Settings.text_menu_3_4;
            this.menu_3_5.Text = Settings.text_menu_3_5;
            this.menu_3_6.Text = Settings.text_menu_3_6;
            this.menu_3_7.Text = Settings.text_menu_3_7;
            this.menu_3_8.Text = Settings.text_menu_3_8;
            this.menu_3_9.Text = Settings.text_menu_3_9;
            this.menu_3_10.Text = Settings.text_menu_3_10;
            this.menu_3_11.Text = Settings.text_menu_3_11;
            this.menu_3_12.Text = Settings.text_menu_3_12;
            this.menu_3_13.Text = Settings.text_menu_3_13;
            this.menu_3_14.Text = Settings.text_menu_3_14;
            this.menu_3_15.Text = Settings.text_menu_3_15;
            this.menu_5_5.Text = Settings.text_menu_5_5;
            // část T4
            this.menu_4.Text = Settings.text_menu_4;
            this.menu_4_1.Text = Settings.text_menu_4_1;
            this.menu_4_1_1.Text = Settings.text_menu_4_1_1;
            this.menu_4_1_2.Text = Settings.text_menu_4_1_2;
            this.menu_4_1_3.Text = Settings.text_menu_4_1_3;
            this.menu_4_1_4.Text = Settings.text_menu_4_1_4;
            this.menu_4_1_5.Text = Settings.text_menu_4_1_5;
            this.menu_4_2.Text = Settings.text_menu_4_2;
            this.menu_4_3.Text = Settings.text_menu_4_3;
            // část T5
            this.menu_5.Text = Settings.text_menu_5;
            this.menu_5_1.Text = Settings.text_menu_5_1;
            this.menu_5_2.Text = Settings.text_menu_5_2;
            this.menu_5_3.Text = Settings.text_menu_5_3;
            this.menu_5_4.Text = Settings.text_menu_5_4;
            this.menu_5_4_1.Text = Settings.text_menu_5_4_1;
            this.menu_5_4_2.Text = Settings.text_menu_5_4_2;
            this.menu_5_5.Text = Settings.text_menu_5_5;

            // tlačítka v okně
            this.button_copy_all_data.Text = Settings.text_button_copy_all;
            // The copy and format panels both use the same cancel text.
            this.button_copy_data.Text = Settings.text_button_copy_data;
            this.button_copy_cancel.Text = Settings.text_button_cancel;
            this.button_fast_format.Text = Settings.text_button_fast_format;
            this.button_header_format.Text = Settings.text_button_header;
            this.button_format_all_memory.Text = Settings.text_button_format_all_memory;
            this.button_format_cancel.Text = Settings.text_button_cancel;
            this.button_refresh.Text = Settings.text_button_refresh;
            this.button_parse.Text = Settings.text_button_parse;
            this.btnConnectJCDL.Text = Settings.text_jcdl_connect;
            this.btnDownloadDiagnosticJCDL.Text = Settings.text_button_downloadJCDL;
            // záložky v okně
            this.tabControlUnits.TabPages[1].Text = Settings.text_jdlg;
            this.tabControlUnits.TabPages[2].Text = Settings.text_jcdl;
            this.tabControlUnits.TabPages[0].Text = Settings.text_tab4;
            // The action tabs are set by position as well, in the order tab1, tab2, tab3.
            this.tabControl_action.TabPages[0].Text = Settings.text_tab1;
            this.tabControl_action.TabPages[1].Text = Settings.text_tab2;
            this.tabControl_action.TabPages[2].Text = Settings.text_tab3;
            // labely
            this.label_list_of_disk.Text = Settings.text_label_text_1;
            this.label_disk_info.Text = Settings.text_label_text_2;
            // checkboxy
            this.checkBox_all_usb.Text = Settings.text_all_usb;
            this.checkBox_without_panel_ID.Text = Settings.text_without_panel_identification;
            // statusStrip labels
            this.Status_1.Text = Settings.text_status_1;
            this.Status_2.Text = Settings.text_status_2;
            this.Status_4.Text = Settings.text_status_4;

            // The disk-information labels take their texts from Settings fields numbered in the
            // same way as the information rows.
            this.label_train_identification.Text = Settings.text_disk_info_11;
            this.label_application.Text = Settings.text_disk_info_12;
            this.label_product_number.Text = Settings.text_disk_info_14;
            this.label_configuration.Text = Settings.text_disk_info_15;
            this.label_version_sw.Text = Settings.text_disk_info_16;
            this.label_subsystem_1.Text = Settings.text_disk_info_21;
            // The version label and the JCDL device label are set last, in the same way as the
            // others.
            label_appVer.Text = Settings.text_version2;
            labelJCDLDeviceInf.Text = Settings.text_device_info;
        }
    }
}
