/*
 * Holds the program's display texts and two path settings in public static fields, and fills the
 * texts from one .resx language file. Each text field starts as an empty string and keeps it until
 * Load_Language reaches its assignment. Load_Language opens the file it is given, copies one
 * string per key into the matching field, and returns true at the end. Any exception while opening
 * or reading is caught, logged through BugList.AddBugToFile to bug_list.xml under dataPath, and
 * reported as false, so dataPath should be set before a load. Because the fields are static, one
 * load changes the texts for every reader in the process.
 */
using System;
using System.Resources;
using System.Diagnostics;



namespace Diagnostic_downloader
{
    /// <summary>
    /// Static class: there is one copy of each field for the whole process and nothing to
    /// construct, and code reaches the values as Settings.name. The fields are public and writable,
    /// so any code may overwrite a text directly, and a later Load_Language call overwrites it
    /// again from the file.
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// Starts as an empty string. Load_Language neither reads nor assigns it, so its value is
        /// whatever other code stores here.
        /// </summary>
        public static string applicationPath = "";
        /// <summary>
        /// Folder that the catch block in Load_Language joins with a backslash and bug_list.xml to
        /// form the log path; for example, "D:\diag" gives "D:\diag\bug_list.xml". The
        /// concatenation adds the separator itself, so the value is expected without a trailing
        /// backslash. Set it before the first load so that a failed load logs into the intended
        /// folder.
        /// </summary>
        public static string dataPath = "";

        //General text which is using on application
        public static string text_yes = "";
        /// <summary>
        /// Text fields start as empty strings, so code that reads one before a successful load gets
        /// an empty value rather than null. A load replaces the value with ResourceSet.GetString's
        /// result for the matching key, and that result is null when the file lacks the key. After
        /// a load, a missing entry is therefore null, not empty, and code that concatenates or
        /// measures it must allow for that.
        /// </summary>
        public static string text_no = "";

        //About form
        public static string text_about_authorization = "";
        /// <summary>
        /// Filled from the keys about_authorization, about_ending_date, about_name and
        /// about_organization. Only the key string in the GetString call links a field to the file:
        /// a field can be renamed freely as long as that argument stays the same, while renaming a
        /// key in the file requires changing the argument.
        /// </summary>
        public static string text_about_ending_date = "";
        public static string text_about_name = "";
        public static string text_about_organization = "";

        //Actions form
        public static string text_action_1 = "";
        /// <summary>
        /// Keys action_1 to action_5. The number is only a key suffix, and nothing enumerates the
        /// file's keys. Adding action_6 therefore takes a new field here plus a new assignment in
        /// Load_Language.
        /// </summary>
        public static string text_action_2 = "";
        public static string text_action_3 = "";
        public static string text_action_4 = "";
        public static string text_action_5 = "";

        //Authorization form
        public static string text_authorization_0 = "";
        /// <summary>
        /// Numbered from 0, unlike most groups here. The keys are authorization_0 to
        /// authorization_4, so the lowest field in this group is text_authorization_0.
        /// </summary>
        public static string text_authorization_1 = "";
        public static string text_authorization_2 = "";
        public static string text_authorization_3 = "";
        public static string text_authorization_4 = "";

        //Misc form
        public static string text_Misc_text_1 = "";
        /// <summary>
        /// The keys keep the capital M, Misc_text_1 to Misc_text_6. GetString(string) compares
        /// names case-sensitively, so a file holding misc_text_1 instead would leave these fields
        /// null after a load.
        /// </summary>
        public static string text_Misc_text_2 = "";
        public static string text_Misc_text_3 = "";
        public static string text_Misc_text_4 = "";
        public static string text_Misc_text_5 = "";
        public static string text_Misc_text_6 = "";

        //Report form
        public static string text_Report_1 = "";
        /// <summary>
        /// Declared in string-sort order: 1, then 10 to 17, then 2 to 9. Load_Language assigns them
        /// in the same order. Only position is affected; each field still pairs with the key of its
        /// own number, so text_Report_10 holds Report_10.
        /// </summary>
        public static string text_Report_10 = "";
        public static string text_Report_11 = "";
        public static string text_Report_12 = "";
        public static string text_Report_13 = "";
        public static string text_Report_14 = "";
        public static string text_Report_15 = "";
        public static string text_Report_16 = "";
        public static string text_Report_17 = "";
        /// <summary>
        /// The sorted run continues with 2 to 9. Numbering resumes at 18 further down, after the
        /// disk information block, so the report texts are split over two places in both the
        /// declarations and the loader.
        /// </summary>
        public static string text_Report_2 = "";
        public static string text_Report_3 = "";
        public static string text_Report_4 = "";
        public static string text_Report_5 = "";
        public static string text_Report_6 = "";
        public static string text_Report_7 = "";
        public static string text_Report_8 = "";
        public static string text_Report_9 = "";

        //Status form
        public static string text_status_action = "";
        /// <summary>
        /// Keys status_action and status_authorization. These are separate from text_status_1 to
        /// text_status_4 declared later, which come from status_1 to status_4.
        /// </summary>
        public static string text_status_authorization = "";

        //Titles on application
        public static string text_Title_1 = "";
        /// <summary>
        /// Keys Title_1 to Title_10. The heading above them differs from the one over their
        /// assignments in Load_Language; headings are only comments, and the key string alone
        /// decides which text lands in each field.
        /// </summary>
        public static string text_Title_2 = "";
        public static string text_Title_3 = "";
        public static string text_Title_4 = "";
        public static string text_Title_5 = "";
        public static string text_Title_6 = "";
        public static string text_Title_7 = "";
        public static string text_Title_8 = "";
        public static string text_Title_9 = "";
        public static string text_Title_10 = "";

        //Disk information
        public static string text_disk_info_1 = "";
        /// <summary>
        /// Twenty-one texts, keys disk_info_1 to disk_info_21, assigned in plain numeric order.
        /// </summary>
        public static string text_disk_info_2 = "";
        public static string text_disk_info_3 = "";
        public static string text_disk_info_4 = "";
        public static string text_disk_info_5 = "";
        public static string text_disk_info_6 = "";
        public static string text_disk_info_7 = "";
        public static string text_disk_info_8 = "";
        public static string text_disk_info_9 = "";
        public static string text_disk_info_10 = "";
        public static string text_disk_info_11 = "";
        public static string text_disk_info_12 = "";
        public static string text_disk_info_13 = "";
        public static string text_disk_info_14 = "";
        public static string text_disk_info_15 = "";
        public static string text_disk_info_16 = "";
        public static string text_disk_info_17 = "";
        public static string text_disk_info_18 = "";
        public static string text_disk_info_19 = "";
        public static string text_disk_info_20 = "";
        public static string text_disk_info_21 = "";      

        /// <summary>
        /// Second run of report texts, keys Report_18 to Report_234, in plain numeric order and
        /// with no heading of its own. Numbers 167 and 205 exist only as a and b variants, so there
        /// is no text_Report_167 or text_Report_205 field to refer to.
        /// </summary>
        public static string text_Report_18 = "";
        public static string text_Report_19 = "";
        public static string text_Report_20 = "";
        public static string text_Report_21 = "";
        public static string text_Report_22 = "";
        public static string text_Report_23 = "";
        public static string text_Report_24 = "";
        public static string text_Report_25 = "";
        public static string text_Report_26 = "";
        public static string text_Report_27 = "";
        public static string text_Report_28 = "";
        public static string text_Report_29 = "";
        public static string text_Report_30 = "";
        public static string text_Report_31 = "";
        public static string text_Report_32 = "";
        public static string text_Report_33 = "";
        public static string text_Report_34 = "";
        public static string text_Report_35 = "";
        public static string text_Report_36 = "";
        public static string text_Report_37 = "";
        public static string text_Report_38 = "";
        public static string text_Report_39 = "";
        public static string text_Report_40 = "";
        public static string text_Report_41 = "";
        public static string text_Report_42 = "";
        public static string text_Report_43 = "";
        public static string text_Report_44 = "";
        public static string text_Report_45 = "";
        public static string text_Report_46 = "";
        public static string text_Report_47 = "";
        public static string text_Report_48 = "";
        public static string text_Report_49 = "";
        public static string text_Report_50 = "";
        public static string text_Report_51 = "";
        public static string text_Report_52 = "";
        public static string text_Report_53 = "";
        public static string text_Report_54 = "";
        public static string text_Report_55 = "";
        public static string text_Report_56 = "";
        public static string text_Report_57 = "";
        public static string text_Report_58 = "";
        public static string text_Report_59 = "";
        public static string text_Report_60 = "";
        public static string text_Report_61 = "";
        public static string text_Report_62 = "";
        public static string text_Report_63 = "";
        public static string text_Report_64 = "";
        public static string text_Report_65 = "";
        public static string text_Report_66 = "";
        public static string text_Report_67 = "";
        public static string text_Report_68 = "";
        public static string text_Report_69 = "";
        public static string text_Report_70 = "";
        public static string text_Report_71 = "";
        public static string text_Report_72 = "";
        public static string text_Report_73 = "";
        public static string text_Report_74 = "";
        public static string text_Report_75 = "";
        public static string text_Report_76 = "";
        public static string text_Report_77 = "";
        public static string text_Report_78 = "";
        public static string text_Report_79 = "";
        public static string text_Report_80 = "";
        public static string text_Report_81 = "";
        public static string text_Report_82 = "";
        public static string text_Report_83 = "";
        public static string text_Report_84 = "";
        public static string text_Report_85 = "";
        public static string text_Report_86 = "";
        public static string text_Report_87 = "";
        public static string text_Report_88 = "";
        public static string text_Report_89 = "";
        public static string text_Report_90 = "";
        public static string text_Report_91 = "";
        public static string text_Report_92 = "";
        public static string text_Report_93 = "";
        public static string text_Report_94 = "";
        public static string text_Report_95 = "";
        public static string text_Report_96 = "";
        public static string text_Report_97 = "";
        public static string text_Report_98 = "";
        public static string text_Report_99 = "";
        public static string text_Report_100 = "";
        public static string text_Report_101 = "";
        public static string text_Report_102 = "";
        public static string text_Report_103 = "";
        public static string text_Report_104 = "";
        public static string text_Report_105 = "";
        public static string text_Report_106 = "";
        public static string text_Report_107 = "";
        public static string text_Report_108 = "";
        public static string text_Report_109 = "";
        public static string text_Report_110 = "";
        public static string text_Report_111 = "";
        public static string text_Report_112 = "";
        public static string text_Report_113 = "";
        public static string text_Report_114 = "";
        public static string text_Report_115 = "";
        public static string text_Report_116 = "";
        public static string text_Report_117 = "";
        public static string text_Report_118 = "";
        public static string text_Report_119 = "";
        public static string text_Report_120 = "";
        public static string text_Report_121 = "";
        public static string text_Report_122 = "";
        public static string text_Report_123 = "";
        public static string text_Report_124 = "";
        public static string text_Report_125 = "";
        public static string text_Report_126 = "";
        public static string text_Report_127 = "";
        public static string text_Report_128 = "";
        public static string text_Report_129 = "";
        public static string text_Report_130 = "";
        public static string text_Report_131 = "";
        public static string text_Report_132 = "";
        public static string text_Report_133 = "";
        public static string text_Report_134 = "";
        public static string text_Report_135 = "";
        public static string text_Report_136 = "";
        public static string text_Report_137 = "";
        public static string text_Report_138 = "";
        public static string text_Report_139 = "";
        public static string text_Report_140 = "";
        public static string text_Report_141 = "";
        public static string text_Report_142 = "";
        public static string text_Report_143 = "";
        public static string text_Report_144 = "";
        public static string text_Report_145 = "";
        public static string text_Report_146 = "";
        public static string text_Report_147 = "";
        public static string text_Report_148 = "";
        public static string text_Report_149 = "";
        public static string text_Report_150 = "";
        public static string text_Report_151 = "";
        public static string text_Report_152 = "";
        public static string text_Report_153 = "";
        public static string text_Report_154 = "";
        public static string text_Report_155 = "";
        public static string text_Report_156 = "";
        public static string text_Report_157 = "";
        public static string text_Report_158 = "";
        public static string text_Report_159 = "";
        public static string text_Report_160 = "";
        public static string text_Report_161 = "";
        public static string text_Report_162 = "";
        public static string text_Report_163 = "";
        public static string text_Report_164 = "";
        public static string text_Report_165 = "";
        public static string text_Report_166 = "";
        /// <summary>
        /// Report_167a and Report_167b are two independent keys. The file must hold both, and each
        /// one is read into its own field.
        /// </summary>
        public static string text_Report_167a = "";
        public static string text_Report_167b = "";
        public static string text_Report_168 = "";
        public static string text_Report_169 = "";
        public static string text_Report_170 = "";
        public static string text_Report_171 = "";
        public static string text_Report_172 = "";
        public static string text_Report_173 = "";
        public static string text_Report_174 = "";
        public static string text_Report_175 = "";
        public static string text_Report_176 = "";
        public static string text_Report_177 = "";
        public static string text_Report_178 = "";
        public static string text_Report_179 = "";
        public static string text_Report_180 = "";
        public static string text_Report_181 = "";
        public static string text_Report_182 = "";
        public static string text_Report_183 = "";
        public static string text_Report_184 = "";
        public static string text_Report_185 = "";
        public static string text_Report_186 = "";
        public static string text_Report_187 = "";
        public static string text_Report_188 = "";
        public static string text_Report_189 = "";
        public static string text_Report_190 = "";
        public static string text_Report_191 = "";
        public static string text_Report_192 = "";
        public static string text_Report_193 = "";
        public static string text_Report_194 = "";
        public static string text_Report_195 = "";
        public static string text_Report_196 = "";
        public static string text_Report_197 = "";
        public static string text_Report_198 = "";
        public static string text_Report_199 = "";
        public static string text_Report_200 = "";
        public static string text_Report_201 = "";
        public static string text_Report_202 = "";
        public static string text_Report_203 = "";
        public static string text_Report_204 = "";
        /// <summary>
        /// Same a/b split as 167, with keys Report_205a and Report_205b.
        /// </summary>
        public static string text_Report_205a = "";
        public static string text_Report_205b = "";
        public static string text_Report_206 = "";
        public static string text_Report_207 = "";
        public static string text_Report_208 = "";
        public static string text_Report_209 = "";
        public static string text_Report_210 = "";
        public static string text_Report_211 = "";
        public static string text_Report_212 = "";
        public static string text_Report_213 = "";
        public static string text_Report_214 = "";
        public static string text_Report_215 = "";
        public static string text_Report_216 = "";
        public static string text_Report_217 = "";
        public static string text_Report_218 = "";
        public static string text_Report_219 = "";
        public static string text_Report_220 = "";
        public static string text_Report_221 = "";
        public static string text_Report_222 = "";
        public static string text_Report_223 = "";
        public static string text_Report_224 = "";
        public static string text_Report_225 = "";
        public static string text_Report_226 = "";
        public static string text_Report_227 = "";
        public static string text_Report_228 = "";
        public static string text_Report_229 = "";
        public static string text_Report_230 = "";
        public static string text_Report_231 = "";
        public static string text_Report_232 = "";
        public static string text_Report_233 = "";
        /// <summary>
        /// Last report text. A new Report_235 needs a field here and an assignment in the try block
        /// of Load_Language. Where the assignment sits there only matters when a read throws,
        /// because the reads before the throwing one have already stored their values.
        /// </summary>
        public static string text_Report_234 = "";

        //Menu strip
        public static string text_menu_1 = "";
        /// <summary>
        /// Menu texts. Each key is the field's suffix with a menu_ prefix; for example,
        /// text_menu_4_1_3 reads menu_4_1_3. The underscore-separated numbers are part of the key
        /// string and are not parsed anywhere in this class.
        /// </summary>
        public static string text_menu_1_1 = "";
        public static string text_menu_2 = "";
        public static string text_menu_2_1 = "";
        public static string text_menu_2_2 = "";
        public static string text_menu_2_3 = "";
        public static string text_menu_3 = "";
        public static string text_menu_3_1 = "";
        /// <summary>
        /// Entry 3_2 comes in two variants, menu_3_2a and menu_3_2b, and no plain menu_3_2 key is
        /// read.
        /// </summary>
        public static string text_menu_3_2a = "";
        public static string text_menu_3_2b = "";
        public static string text_menu_3_3 = "";
        public static string text_menu_3_4 = "";
        public static string text_menu_3_5 = "";
        public static string text_menu_3_6 = "";
        public static string text_menu_3_7 = "";
        public static string text_menu_3_8 = "";
        public static string text_menu_3_9 = "";
        public static string text_menu_3_10 = "";
        public static string text_menu_3_11 = "";
        public static string text_menu_3_12 = "";
        public static string text_menu_3_13 = "";
        public static string text_menu_3_14 = "";
        public static string text_menu_3_15 = "";
        public static string text_menu_4 = "";
        public static string text_menu_4_1 = "";
        /// <summary>
        /// Three-part names, menu_4_1_1 to menu_4_1_5, are flat keys like any other. They are read
        /// right after menu_4_1 and have no link to it beyond the name.
        /// </summary>
        public static string text_menu_4_1_1 = "";
        public static string text_menu_4_1_2 = "";
        public static string text_menu_4_1_3 = "";
        public static string text_menu_4_1_4 = "";
        public static string text_menu_4_1_5 = "";
        public static string text_menu_4_2 = "";
        public static string text_menu_4_3 = "";
        public static string text_menu_5 = "";
        public static string text_menu_5_1 = "";
        public static string text_menu_5_2 = "";
        public static string text_menu_5_3 = "";
        public static string text_menu_5_4 = "";
        public static string text_menu_5_4_1 = "";
        public static string text_menu_5_4_2 = "";
        public static string text_menu_5_5 = "";

        /// <summary>
        /// Button captions without a heading. Load_Language reads them in a different order from
        /// this list: selection, login and cancel first, change among the password texts, then
        /// copy, format, header, parse, refresh and ok. The order of reading changes nothing unless
        /// a read throws part way through.
        /// </summary>
        public static string text_button_selection = "";
        public static string text_button_login = "";
        public static string text_button_cancel = "";
        /// <summary>
        /// Read from button_change inside the password-dialog block of Load_Language, not alongside
        /// the other buttons. Look there when changing its key.
        /// </summary>
        public static string text_button_change = "";
        public static string text_button_copy_all = "";
        public static string text_button_copy_data = "";
        public static string text_button_fast_format = "";
        public static string text_button_header = "";
        public static string text_button_format_all_memory = "";
        public static string text_button_parse = "";
        public static string text_button_refresh = "";
        public static string text_button_ok = "";
        //Password dialog
        public static string text_old_password = "";
        /// <summary>
        /// Password dialog labels, with keys old_password, new_password and confirmation.
        /// text_password, key password, further down is a separate entry under the Upload CMEM
        /// heading.
        /// </summary>
        public static string text_new_password = "";
        public static string text_confirmation = "";    

        //License
        public static string text_licence_file = "";
        /// <summary>
        /// Keys licence_file and licence. Both spellings occur among the keys (licence here and in
        /// licence_state_1 and licence_state_2, license in license_for), and each GetString call
        /// must use exactly the spelling the file uses.
        /// </summary>
        public static string text_licence = ""; 

        //Upload CMEM
        public static string text_password = ""; 

        //Disk
        public static string text_none_disk = ""; 

        //Help dialog
        public static string text_help = ""; 
        /// <summary>
        /// Keys user1 to user5, read right after help. The None_disk read just before them is the
        /// one key whose case differs from its field suffix: text_none_disk has a lower-case n, the
        /// key has an upper-case N.
        /// </summary>
        public static string text_user1 = "";
        public static string text_user2 = "";
        public static string text_user3 = "";
        public static string text_user4 = "";
        public static string text_user5 = "";

        /// <summary>
        /// Key no_information.
        /// </summary>
        public static string text_no_information = "";

        /// <summary>
        /// Keys licence_state_1 and licence_state_2.
        /// </summary>
        public static string text_licence_state_1 = "";
        public static string text_licence_state_2 = "";

        /// <summary>
        /// Keys label_text_1 to label_text_3.
        /// </summary>
        public static string text_label_text_1 = "";
        public static string text_label_text_2 = "";
        public static string text_label_text_3 = "";

        /// <summary>
        /// Four tab captions with keys tab1 to tab4, which have no underscore before the number,
        /// unlike most numbered keys here.
        /// </summary>
        public static string text_tab1 = "";
        public static string text_tab2 = "";
        public static string text_tab3 = "";
        public static string text_tab4 = ""; 

        /// <summary>
        /// Keys status_1 to status_4, read in one block with the tabs just before them.
        /// </summary>
        public static string text_status_1 = "";
        public static string text_status_2 = "";
        public static string text_status_3 = "";
        public static string text_status_4 = ""; 

        /// <summary>
        /// Keys without_authorization, without_panel_identification and unlimited, read together as
        /// one block.
        /// </summary>
        public static string text_without_authorization = "";
        public static string text_without_panel_identification = "";
        public static string text_unlimited = "";

        /// <summary>
        /// Keys all_usb, login and version. text_version and text_version2 are different keys, and
        /// text_login is separate from text_button_login and text_login_title.
        /// </summary>
        public static string text_all_usb = "";
        public static string text_login = "";
        public static string text_version = "";

        /// <summary>
        /// Eleven more button captions, keys button_load_info to button_set. The mixed case in
        /// button_set_Time and button_upload_CMEM is part of the key and must match the file
        /// exactly.
        /// </summary>
        public static string text_button_load_info = "";
        public static string text_button_save_diagnostics = "";
        public static string text_button_set_Time = "";
        public static string text_button_create_info = "";
        public static string text_button_upload_CMEM = "";
        public static string text_button_delete_access = "";
        public static string text_button_delete_archive = "";
        public static string text_button_usb_flash = "";
        public static string text_button_update = "";
        public static string text_button_default = "";
        public static string text_button_set = "";

        /// <summary>
        /// Keys app_Spec1 to app_Spec3, with a capital S.
        /// </summary>
        public static string text_app_Spec1 = "";
        public static string text_app_Spec2 = "";
        public static string text_app_Spec3 = "";

        /// <summary>
        /// Keys jcdl, jdlg, jcdl_time, jcdl_connect, jcdl_disconnect and disconnect. The last key
        /// is distinct from jcdl_disconnect even though the names overlap.
        /// </summary>
        public static string text_jcdl = "";
        public static string text_jdlg = "";
        public static string text_jcdl_time = "";
        public static string text_jcdl_connect = "";
        public static string text_jcdl_disconnect = "";
        public static string text_disconnect = ""; 

        /// <summary>
        /// Keys process, files, run and stoped. The key is spelled stoped, the same as its field,
        /// and must appear that way in the file.
        /// </summary>
        public static string text_process = "";
        public static string text_files = "";
        public static string text_run = "";
        public static string text_stoped = "";


        /// <summary>
        /// Key check. It is separate from check_title, which fills text_check_title.
        /// </summary>
        public static string text_check = "";

        /// <summary>
        /// Nine device texts. Their keys match the field suffixes, including device_ID and
        /// device_PN in capitals, and diag_info has no device_ prefix.
        /// </summary>
        public static string text_device_info = "";
        public static string text_diag_info = "";
        public static string text_device_ID = "";
        public static string text_device_name = "";
        public static string text_device_version = "";
        public static string text_device_conf = "";
        public static string text_device_ver_conf = "";
        public static string text_device_PN = "";
        public static string text_device_subsys = "";

        /// <summary>
        /// Keys button_downloadJCDL and button_save.
        /// </summary>
        public static string text_button_downloadJCDL = "";
        public static string text_button_save = ""; 

        /// <summary>
        /// Keys button_flash1 to button_flash3 and button_close. text_button_close and text_close
        /// read different keys, button_close and close.
        /// </summary>
        public static string text_button_flash1 = "";
        public static string text_button_flash2 = "";
        public static string text_button_flash3 = "";
        public static string text_button_close = ""; 

        /// <summary>
        /// Keys flash_name and flash_size.
        /// </summary>
        public static string text_flash_name = "";
        public static string text_flash_size = ""; 

        /// <summary>
        /// Seven title texts whose keys all end in _title, from login_title to check_title.
        /// </summary>
        public static string text_login_title = "";
        public static string text_settings_title = "";
        public static string text_console_title = "";
        public static string text_flashDisk_title = "";
        public static string text_password_title = "";
        public static string text_date_title = "";
        public static string text_check_title = ""; 

        /// <summary>
        /// Eight short labels, keys name to hidden. text_user here reads the key user, which is
        /// separate from user1 to user5.
        /// </summary>
        public static string text_name = "";
        public static string text_state = "";
        public static string text_ip = "";
        public static string text_port = "";
        public static string text_user = "";
        public static string text_key = "";
        public static string text_value = "";
        public static string text_hidden = ""; 

        /// <summary>
        /// Keys day, month, year, hours and minutes, read in that order.
        /// </summary>
        public static string text_day = "";
        public static string text_month = "";
        public static string text_year = "";
        public static string text_hours = "";
        public static string text_minutes = ""; 

        /// <summary>
        /// Keys expiration and version2.
        /// </summary>
        public static string text_expiration = "";
        public static string text_version2 = "";

        /// <summary>
        /// Keys notPack and close.
        /// </summary>
        public static string text_notPack = "";
        public static string text_close = ""; 

        /// <summary>
        /// Keys license_for and supported_device.
        /// </summary>
        public static string text_license_for = "";
        public static string text_supported_device = ""; 

        /// <summary>
        /// Keys confRelease, confVersion, lastReleaseApp, minVersionApp, actionCheckUpdates and
        /// actionUpdateConfiguration. The camel case is part of each key.
        /// </summary>
        public static string text_confRelease = "";
        public static string text_confVersion = "";
        public static string text_lastReleaseApp = "";
        public static string text_minVersionApp = "";
        public static string text_actionCheckUpdates = "";
        public static string text_actionUpdateConfiguration = ""; 

        /// <summary>
        /// Key specific_info.
        /// </summary>
        public static string text_specific_info = ""; 

        //ToolTip text
        public static string text_toolTip1 = "";
        /// <summary>
        /// Keys toolTip1 to toolTip4, with a capital T.
        /// </summary>
        public static string text_toolTip2 = "";
        public static string text_toolTip3 = "";
        public static string text_toolTip4 = ""; 

        /// <summary>
        /// Keys info_text1 to info_text9.
        /// </summary>
        public static string text_info_text1 = "";
        public static string text_info_text2 = "";
        public static string text_info_text3 = "";
        public static string text_info_text4 = "";
        public static string text_info_text5 = "";
        public static string text_info_text6 = "";
        public static string text_info_text7 = "";
        public static string text_info_text8 = "";
        public static string text_info_text9 = ""; 

        /// <summary>
        /// Keys to_version and set_identification.
        /// </summary>
        public static string text_to_version = ""; 
        public static string text_set_identification = ""; 

        /// <summary>
        /// Keys batteryInfo1 to batteryInfo5. These are the last reads before Load_Language returns
        /// true.
        /// </summary>
        public static string text_batteryInfo1 = "";
        public static string text_batteryInfo2 = "";
        public static string text_batteryInfo3 = "";
        public static string text_batteryInfo4 = "";
        public static string text_batteryInfo5 = "";



        /// <summary>
        /// Copies the display texts from the .resx file at language_file into the static fields
        /// above and reports whether it reached the end. Returns true after the batteryInfo5 read
        /// and false if anything threw. Assignments made before a failure are not undone, so after
        /// false the texts can be a mix of the new file and their earlier values. A relative path
        /// resolves against the process's current directory; applicationPath plays no part.
        /// </summary>
        public static bool Load_Language(string language_file)
        {
            // One try covers both opening the file and every read. An unreadable file, or an entry
            // that exists but is not a string (GetString throws InvalidOperationException for
            // that), ends in the catch below. A key that is simply absent does not throw; it
            // yields null.
            try
            {
                // The constructor reads the .resx file, so a file that cannot be opened or parsed
                // throws here, before any field is assigned. The using block disposes the set on
                // both the normal return and an exception.
                using (ResXResourceSet ll_resxSet = new ResXResourceSet(language_file))
                {
                    // GetString(string) matches names case-sensitively and returns null for a name
                    // that is not in the file. From here on, each line pairs one field with one
                    // literal key.
                    text_yes = ll_resxSet.GetString("yes");
                    text_no = ll_resxSet.GetString("no");

                    //About
                    text_about_authorization = ll_resxSet.GetString("about_authorization");
                    // The About texts come right after yes and no. A throw here would leave yes
                    // and no already replaced and everything below unchanged.
                    text_about_ending_date = ll_resxSet.GetString("about_ending_date");
                    text_about_name = ll_resxSet.GetString("about_name");
                    text_about_organization = ll_resxSet.GetString("about_organization");
                    //Actions
                    text_action_1 = ll_resxSet.GetString("action_1");
                    // Each key is read by its literal name. Extra keys in the file that no line
                    // asks for are ignored and do not affect the result.
                    text_action_2 = ll_resxSet.GetString("action_2");
                    text_action_3 = ll_resxSet.GetString("action_3");
                    text_action_4 = ll_resxSet.GetString("action_4");
                    text_action_5 = ll_resxSet.GetString("action_5");
                    //Authorization
                    text_authorization_0 = ll_resxSet.GetString("authorization_0");
                    // Starts at authorization_0, matching the declarations.
                    text_authorization_1 = ll_resxSet.GetString("authorization_1");
                    text_authorization_2 = ll_resxSet.GetString("authorization_2");
                    text_authorization_3 = ll_resxSet.GetString("authorization_3");
                    text_authorization_4 = ll_resxSet.GetString("authorization_4");
                    //Misc
                    text_Misc_text_1 = ll_resxSet.GetString("Misc_text_1");
                    // The Misc_ prefix must match exactly because the lookup is case-sensitive.
                    text_Misc_text_2 = ll_resxSet.GetString("Misc_text_2");
                    text_Misc_text_3 = ll_resxSet.GetString("Misc_text_3");
                    text_Misc_text_4 = ll_resxSet.GetString("Misc_text_4");
                    text_Misc_text_5 = ll_resxSet.GetString("Misc_text_5");
                    text_Misc_text_6 = ll_resxSet.GetString("Misc_text_6");
                    //Report
                    text_Report_1 = ll_resxSet.GetString("Report_1");
                    // Report_1 is followed by Report_10, the same sorted order as the
                    // declarations. This makes the two lists easy to compare line by line when
                    // adding a text.
                    text_Report_10 = ll_resxSet.GetString("Report_10");
                    text_Report_11 = ll_resxSet.GetString("Report_11");
                    text_Report_12 = ll_resxSet.GetString("Report_12");
                    text_Report_13 = ll_resxSet.GetString("Report_13");
                    text_Report_14 = ll_resxSet.GetString("Report_14");
                    text_Report_15 = ll_resxSet.GetString("Report_15");
                    text_Report_16 = ll_resxSet.GetString("Report_16");
                    text_Report_17 = ll_resxSet.GetString("Report_17");
                    // Report_2 to Report_9 close the first report run. The next report read is
                    // Report_18, after the disk information.
                    text_Report_2 = ll_resxSet.GetString("Report_2");
                    text_Report_3 = ll_resxSet.GetString("Report_3");
                    text_Report_4 = ll_resxSet.GetString("Report_4");
                    text_Report_5 = ll_resxSet.GetString("Report_5");
                    text_Report_6 = ll_resxSet.GetString("Report_6");
                    text_Report_7 = ll_resxSet.GetString("Report_7");
                    text_Report_8 = ll_resxSet.GetString("Report_8");
                    text_Report_9 = ll_resxSet.GetString("Report_9");
                    //Status
                    text_status_action = ll_resxSet.GetString("status_action");
                    // Only these two status keys are read here; status_1 to status_4 are read much
                    // further down.
                    text_status_authorization = ll_resxSet.GetString("status_authorization");
                    //Main form
                    text_Title_1 = ll_resxSet.GetString("Title_1");
                    // Title_1 to Title_10, read under the Main form heading.
                    text_Title_2 = ll_resxSet.GetString("Title_2");
                    text_Title_3 = ll_resxSet.GetString("Title_3");
                    text_Title_4 = ll_resxSet.GetString("Title_4");
                    text_Title_5 = ll_resxSet.GetString("Title_5");
                    text_Title_6 = ll_resxSet.GetString("Title_6");
                    text_Title_7 = ll_resxSet.GetString("Title_7");
                    text_Title_8 = ll_resxSet.GetString("Title_8");
                    text_Title_9 = ll_resxSet.GetString("Title_9");
                    text_Title_10 = ll_resxSet.GetString("Title_10");
                    //Disk information
                    text_disk_info_1 = ll_resxSet.GetString("disk_info_1");
                    // The disk_info reads run in numeric order, 2 to 21, after disk_info_1 above.
                    text_disk_info_2 = ll_resxSet.GetString("disk_info_2");
                    text_disk_info_3 = ll_resxSet.GetString("disk_info_3");
                    text_disk_info_4 = ll_resxSet.GetString("disk_info_4");
                    text_disk_info_5 = ll_resxSet.GetString("disk_info_5");
                    text_disk_info_6 = ll_resxSet.GetString("disk_info_6");
                    text_disk_info_7 = ll_resxSet.GetString("disk_info_7");
                    text_disk_info_8 = ll_resxSet.GetString("disk_info_8");
                    text_disk_info_9 = ll_resxSet.GetString("disk_info_9");
                    text_disk_info_10 = ll_resxSet.GetString("disk_info_10");
                    text_disk_info_11 = ll_resxSet.GetString("disk_info_11");
                    text_disk_info_12 = ll_resxSet.GetString("disk_info_12");
                    text_disk_info_13 = ll_resxSet.GetString("disk_info_13");
                    text_disk_info_14 = ll_resxSet.GetString("disk_info_14");
                    text_disk_info_15 = ll_resxSet.GetString("disk_info_15");
                    text_disk_info_16 = ll_resxSet.GetString("disk_info_16");
                    text_disk_info_17 = ll_resxSet.GetString("disk_info_17");
                    text_disk_info_18 = ll_resxSet.GetString("disk_info_18");
                    text_disk_info_19 = ll_resxSet.GetString("disk_info_19");
                    text_disk_info_20 = ll_resxSet.GetString("disk_info_20");
                    text_disk_info_21 = ll_resxSet.GetString("disk_info_21");
               
                    // Start of the long report run, Report_18 onward, read in numeric order.
                    text_Report_18 = ll_resxSet.GetString("Report_18");
                    text_Report_19 = ll_resxSet.GetString("Report_19");
                    text_Report_20 = ll_resxSet.GetString("Report_20");
                    text_Report_21 = ll_resxSet.GetString("Report_21");
                    text_Report_22 = ll_resxSet.GetString("Report_22");
                    text_Report_23 = ll_resxSet.GetString("Report_23");
                    text_Report_24 = ll_resxSet.GetString("Report_24");
                    text_Report_25 = ll_resxSet.GetString("Report_25");
                    text_Report_26 = ll_resxSet.GetString("Report_26");
                    text_Report_27 = ll_resxSet.GetString("Report_27");
                    text_Report_28 = ll_resxSet.GetString("Report_28");
                    text_Report_29 = ll_resxSet.GetString("Report_29");
                    text_Report_30 = ll_resxSet.GetString("Report_30");
                    text_Report_31 = ll_resxSet.GetString("Report_31");
                    text_Report_32 = ll_resxSet.GetString("Report_32");
                    text_Report_33 = ll_resxSet.GetString("Report_33");
                    text_Report_34 = ll_resxSet.GetString("Report_34");
                    text_Report_35 = ll_resxSet.GetString("Report_35");
                    text_Report_36 = ll_resxSet.GetString("Report_36");
                    text_Report_37 = ll_resxSet.GetString("Report_37");
                    text_Report_38 = ll_resxSet.GetString("Report_38");
                    text_Report_39 = ll_resxSet.GetString("Report_39");
                    text_Report_40 = ll_resxSet.GetString("Report_40");
                    text_Report_41 = ll_resxSet.GetString("Report_41");
                    text_Report_42 = ll_resxSet.GetString("Report_42");
                    text_Report_43 = ll_resxSet.GetString("Report_43");
                    text_Report_44 = ll_resxSet.GetString("Report_44");
                    text_Report_45 = ll_resxSet.GetString("Report_45");
                    text_Report_46 = ll_resxSet.GetString("Report_46");
                    text_Report_47 = ll_resxSet.GetString("Report_47");
                    text_Report_48 = ll_resxSet.GetString("Report_48");
                    text_Report_49 = ll_resxSet.GetString("Report_49");
                    text_Report_50 = ll_resxSet.GetString("Report_50");
                    text_Report_51 = ll_resxSet.GetString("Report_51");
                    text_Report_52 = ll_resxSet.GetString("Report_52");
                    text_Report_53 = ll_resxSet.GetString("Report_53");
                    text_Report_54 = ll_resxSet.GetString("Report_54");
                    text_Report_55 = ll_resxSet.GetString("Report_55");
                    text_Report_56 = ll_resxSet.GetString("Report_56");
                    text_Report_57 = ll_resxSet.GetString("Report_57");
                    text_Report_58 = ll_resxSet.GetString("Report_58");
                    text_Report_59 = ll_resxSet.GetString("Report_59");
                    text_Report_60 = ll_resxSet.GetString("Report_60");
                    text_Report_61 = ll_resxSet.GetString("Report_61");
                    text_Report_62 = ll_resxSet.GetString("Report_62");
                    text_Report_63 = ll_resxSet.GetString("Report_63");
                    text_Report_64 = ll_resxSet.GetString("Report_64");
                    text_Report_65 = ll_resxSet.GetString("Report_65");
                    text_Report_66 = ll_resxSet.GetString("Report_66");
                    text_Report_67 = ll_resxSet.GetString("Report_67");
                    text_Report_68 = ll_resxSet.GetString("Report_68");
                    text_Report_69 = ll_resxSet.GetString("Report_69");
                    text_Report_70 = ll_resxSet.GetString("Report_70");
                    text_Report_71 = ll_resxSet.GetString("Report_71");
                    text_Report_72 = ll_resxSet.GetString("Report_72");
                    text_Report_73 = ll_resxSet.GetString("Report_73");
                    text_Report_74 = ll_resxSet.GetString("Report_74");
                    text_Report_75 = ll_resxSet.GetString("Report_75");
                    text_Report_76 = ll_resxSet.GetString("Report_76");
                    text_Report_77 = ll_resxSet.GetString("Report_77");
                    text_Report_78 = ll_resxSet.GetString("Report_78");
                    text_Report_79 = ll_resxSet.GetString("Report_79");
                    text_Report_80 = ll_resxSet.GetString("Report_80");
                    text_Report_81 = ll_resxSet.GetString("Report_81");
                    text_Report_82 = ll_resxSet.GetString("Report_82");
                    text_Report_83 = ll_resxSet.GetString("Report_83");
                    text_Report_84 = ll_resxSet.GetString("Report_84");
                    text_Report_85 = ll_resxSet.GetString("Report_85");
                    text_Report_86 = ll_resxSet.GetString("Report_86");
                    text_Report_87 = ll_resxSet.GetString("Report_87");
                    text_Report_88 = ll_resxSet.GetString("Report_88");
                    text_Report_89 = ll_resxSet.GetString("Report_89");
                    text_Report_90 = ll_resxSet.GetString("Report_90");
                    text_Report_91 = ll_resxSet.GetString("Report_91");
                    text_Report_92 = ll_resxSet.GetString("Report_92");
                    text_Report_93 = ll_resxSet.GetString("Report_93");
                    text_Report_94 = ll_resxSet.GetString("Report_94");
                    text_Report_95 = ll_resxSet.GetString("Report_95");
                    text_Report_96 = ll_resxSet.GetString("Report_96");
                    text_Report_97 = ll_resxSet.GetString("Report_97");
                    text_Report_98 = ll_resxSet.GetString("Report_98");
                    text_Report_99 = ll_resxSet.GetString("Report_99");
                    // From Report_100 the numbers have three digits. The keys carry no zero
                    // padding, so Report_100 is read directly after Report_99.
                    text_Report_100 = ll_resxSet.GetString("Report_100");
                    text_Report_101 = ll_resxSet.GetString("Report_101");
                    text_Report_102 = ll_resxSet.GetString("Report_102");
                    text_Report_103 = ll_resxSet.GetString("Report_103");
                    text_Report_104 = ll_resxSet.GetString("Report_104");
                    text_Report_105 = ll_resxSet.GetString("Report_105");
                    text_Report_106 = ll_resxSet.GetString("Report_106");
                    text_Report_107 = ll_resxSet.GetString("Report_107");
                    text_Report_108 = ll_resxSet.GetString("Report_108");
                    text_Report_109 = ll_resxSet.GetString("Report_109");
                    text_Report_110 = ll_resxSet.GetString("Report_110");
                    text_Report_111 = ll_resxSet.GetString("Report_111");
                    text_Report_112 = ll_resxSet.GetString("Report_112");
                    text_Report_113 = ll_resxSet.GetString("Report_113");
                    text_Report_114 = ll_resxSet.GetString("Report_114");
                    text_Report_115 = ll_resxSet.GetString("Report_115");
                    text_Report_116 = ll_resxSet.GetString("Report_116");
                    text_Report_117 = ll_resxSet.GetString("Report_117");
                    text_Report_118 = ll_resxSet.GetString("Report_118");
                    text_Report_119 = ll_resxSet.GetString("Report_119");
                    text_Report_120 = ll_resxSet.GetString("Report_120");
                    text_Report_121 = ll_resxSet.GetString("Report_121");
                    text_Report_122 = ll_resxSet.GetString("Report_122");
                    text_Report_123 = ll_resxSet.GetString("Report_123");
                    text_Report_124 = ll_resxSet.GetString("Report_124");
                    text_Report_125 = ll_resxSet.GetString("Report_125");
                    text_Report_126 = ll_resxSet.GetString("Report_126");
                    text_Report_127 = ll_resxSet.GetString("Report_127");
                    text_Report_128 = ll_resxSet.GetString("Report_128");
                    text_Report_129 = ll_resxSet.GetString("Report_129");
                    text_Report_130 = ll_resxSet.GetString("Report_130");
                    text_Report_131 = ll_resxSet.GetString("Report_131");
                    text_Report_132 = ll_resxSet.GetString("Report_132");
                    text_Report_133 = ll_resxSet.GetString("Report_133");
                    text_Report_134 = ll_resxSet.GetString("Report_134");
                    text_Report_135 = ll_resxSet.GetString("Report_135");
                    text_Report_136 = ll_resxSet.GetString("Report_136");
                    text_Report_137 = ll_resxSet.GetString("Report_137");
                    text_Report_138 = ll_resxSet.GetString("Report_138");
                    text_Report_139 = ll_resxSet.GetString("Report_139");
                    text_Report_140 = ll_resxSet.GetString("Report_140");
                    text_Report_141 = ll_resxSet.GetString("Report_141");
                    text_Report_142 = ll_resxSet.GetString("Report_142");
                    text_Report_143 = ll_resxSet.GetString("Report_143");
                    text_Report_144 = ll_resxSet.GetString("Report_144");
                    text_Report_145 = ll_resxSet.GetString("Report_145");
                    text_Report_146 = ll_resxSet.GetString("Report_146");
                    text_Report_147 = ll_resxSet.GetString("Report_147");
                    text_Report_148 = ll_resxSet.GetString("Report_148");
                    text_Report_149 = ll_resxSet.GetString("Report_149");
                    text_Report_150 = ll_resxSet.GetString("Report_150");
                    text_Report_151 = ll_resxSet.GetString("Report_151");
                    text_Report_152 = ll_resxSet.GetString("Report_152");
                    text_Report_153 = ll_resxSet.GetString("Report_153");
                    text_Report_154 = ll_resxSet.GetString("Report_154");
                    text_Report_155 = ll_resxSet.GetString("Report_155");
                    text_Report_156 = ll_resxSet.GetString("Report_156");
                    text_Report_157 = ll_resxSet.GetString("Report_157");
                    text_Report_158 = ll_resxSet.GetString("Report_158");
                    text_Report_159 = ll_resxSet.GetString("Report_159");
                    text_Report_160 = ll_resxSet.GetString("Report_160");
                    text_Report_160 = ll_resxSet.GetString("Report_160");
                    text_Report_161 = ll_resxSet.GetString("Report_161");
                    text_Report_162 = ll_resxSet.GetString("Report_162");
                    text_Report_163 = ll_resxSet.GetString("Report_163");
                    text_Report_164 = ll_resxSet.GetString("Report_164");
                    text_Report_165 = ll_resxSet.GetString("Report_165");
                    text_Report_166 = ll_resxSet.GetString("Report_166");
                    // The two halves of 167 are separate lookups; a file holding only one of them
                    // leaves the other field null.
                    text_Report_167a = ll_resxSet.GetString("Report_167a");
                    text_Report_167b = ll_resxSet.GetString("Report_167b");
                    text_Report_168 = ll_resxSet.GetString("Report_168");
                    text_Report_169 = ll_resxSet.GetString("Report_169");
                    text_Report_170 = ll_resxSet.GetString("Report_170");
                    text_Report_171 = ll_resxSet.GetString("Report_171");
                    text_Report_172 = ll_resxSet.GetString("Report_172");
                    text_Report_173 = ll_resxSet.GetString("Report_173");
                    text_Report_174 = ll_resxSet.GetString("Report_174");
                    text_Report_175 = ll_resxSet.GetString("Report_175");
                    text_Report_176 = ll_resxSet.GetString("Report_176");
                    text_Report_177 = ll_resxSet.GetString("Report_177");
                    text_Report_178 = ll_resxSet.GetString("Report_178");
                    text_Report_179 = ll_resxSet.GetString("Report_179");
                    text_Report_180 = ll_resxSet.GetString("Report_180");
                    text_Report_181 = ll_resxSet.GetString("Report_181");
                    text_Report_182 = ll_resxSet.GetString("Report_182");
                    text_Report_183 = ll_resxSet.GetString("Report_183");
                    text_Report_184 = ll_resxSet.GetString("Report_184");
                    text_Report_185 = ll_resxSet.GetString("Report_185");
                    text_Report_186 = ll_resxSet.GetString("Report_186");
                    text_Report_187 = ll_resxSet.GetString("Report_187");
                    text_Report_188 = ll_resxSet.GetString("Report_188");
                    text_Report_189 = ll_resxSet.GetString("Report_189");
                    text_Report_190 = ll_resxSet.GetString("Report_190");
                    text_Report_191 = ll_resxSet.GetString("Report_191");
                    text_Report_192 = ll_resxSet.GetString("Report_192");
                    text_Report_193 = ll_resxSet.GetString("Report_193");
                    text_Report_194 = ll_resxSet.GetString("Report_194");
                    text_Report_195 = ll_resxSet.GetString("Report_195");
                    text_Report_196 = ll_resxSet.GetString("Report_196");
                    text_Report_197 = ll_resxSet.GetString("Report_197");
                    text_Report_198 = ll_resxSet.GetString("Report_198");
                    text_Report_199 = ll_resxSet.GetString("Report_199");
                    text_Report_200 = ll_resxSet.GetString("Report_200");
                    text_Report_201 = ll_resxSet.GetString("Report_201");
                    text_Report_202 = ll_resxSet.GetString("Report_202");
                    text_Report_203 = ll_resxSet.GetString("Report_203");
                    text_Report_204 = ll_resxSet.GetString("Report_204");
                    // The two halves of 205 behave the same way as those of 167.
                    text_Report_205a = ll_resxSet.GetString("Report_205a");
                    text_Report_205b = ll_resxSet.GetString("Report_205b");
                    text_Report_206 = ll_resxSet.GetString("Report_206");
                    text_Report_207 = ll_resxSet.GetString("Report_207");
                    text_Report_208 = ll_resxSet.GetString("Report_208");
                    text_Report_209 = ll_resxSet.GetString("Report_209");
                    text_Report_210 = ll_resxSet.GetString("Report_210");
                    text_Report_211 = ll_resxSet.GetString("Report_211");
                    text_Report_212 = ll_resxSet.GetString("Report_212");
                    text_Report_213 = ll_resxSet.GetString("Report_213");
                    text_Report_214 = ll_resxSet.GetString("Report_214");
                    text_Report_215 = ll_resxSet.GetString("Report_215");
                    text_Report_216 = ll_resxSet.GetString("Report_216");
                    text_Report_217 = ll_resxSet.GetString("Report_217");
                    text_Report_218 = ll_resxSet.GetString("Report_218");
                    text_Report_219 = ll_resxSet.GetString("Report_219");
                    text_Report_220 = ll_resxSet.GetString("Report_220");
                    text_Report_221 = ll_resxSet.GetString("Report_221");
                    text_Report_222 = ll_resxSet.GetString("Report_222");
                    text_Report_223 = ll_resxSet.GetString("Report_223");
                    text_Report_224 = ll_resxSet.GetString("Report_224");
                    text_Report_225 = ll_resxSet.GetString("Report_225");
                    text_Report_226 = ll_resxSet.GetString("Report_226");
                    text_Report_227 = ll_resxSet.GetString("Report_227");
                    text_Report_228 = ll_resxSet.GetString("Report_228");
                    text_Report_229 = ll_resxSet.GetString("Report_229");
                    text_Report_230 = ll_resxSet.GetString("Report_230");
                    text_Report_231 = ll_resxSet.GetString("Report_231");
                    text_Report_232 = ll_resxSet.GetString("Report_232");
                    text_Report_233 = ll_resxSet.GetString("Report_233");
                    // Last report read; the menu texts follow.
                    text_Report_234 = ll_resxSet.GetString("Report_234");
                    //Menu strip
                    text_menu_1 = ll_resxSet.GetString("menu_1");
                    // Menu reads follow the declaration order, so each text_menu_ field gets the
                    // key menu_ plus the same suffix.
                    text_menu_1_1 = ll_resxSet.GetString("menu_1_1");
                    text_menu_2 = ll_resxSet.GetString("menu_2");
                    text_menu_2_1 = ll_resxSet.GetString("menu_2_1");
                    text_menu_2_2 = ll_resxSet.GetString("menu_2_2");
                    text_menu_2_3 = ll_resxSet.GetString("menu_2_3");
                    text_menu_3 = ll_resxSet.GetString("menu_3");
                    text_menu_3_1 = ll_resxSet.GetString("menu_3_1");
                    // The a and b variants of 3_2 are read one after the other.
                    text_menu_3_2a = ll_resxSet.GetString("menu_3_2a");
                    text_menu_3_2b = ll_resxSet.GetString("menu_3_2b");
                    text_menu_3_3 = ll_resxSet.GetString("menu_3_3");
                    text_menu_3_4 = ll_resxSet.GetString("menu_3_4");
                    text_menu_3_5 = ll_resxSet.GetString("menu_3_5");
                    text_menu_3_6 = ll_resxSet.GetString("menu_3_6");
                    text_menu_3_7 = ll_resxSet.GetString("menu_3_7");
                    text_menu_3_8 = ll_resxSet.GetString("menu_3_8");
                    text_menu_3_9 = ll_resxSet.GetString("menu_3_9");
                    text_menu_3_10 = ll_resxSet.GetString("menu_3_10");
                    text_menu_3_11 = ll_resxSet.GetString("menu_3_11");
                    text_menu_3_12 = ll_resxSet.GetString("menu_3_12");
                    text_menu_3_13 = ll_resxSet.GetString("menu_3_13");
                    text_menu_3_14 = ll_resxSet.GetString("menu_3_14");
                    text_menu_3_15 = ll_resxSet.GetString("menu_3_15");
                    text_menu_4 = ll_resxSet.GetString("menu_4");
                    text_menu_4_1 = ll_resxSet.GetString("menu_4_1");
                    // menu_4_1_1 to menu_4_1_5 are read straight after menu_4_1.
                    text_menu_4_1_1 = ll_resxSet.GetString("menu_4_1_1");
                    text_menu_4_1_2 = ll_resxSet.GetString("menu_4_1_2");
                    text_menu_4_1_3 = ll_resxSet.GetString("menu_4_1_3");
                    text_menu_4_1_4 = ll_resxSet.GetString("menu_4_1_4");
                    text_menu_4_1_5 = ll_resxSet.GetString("menu_4_1_5");
                    text_menu_4_2 = ll_resxSet.GetString("menu_4_2");
                    text_menu_4_3 = ll_resxSet.GetString("menu_4_3");
                    text_menu_5 = ll_resxSet.GetString("menu_5");
                    text_menu_5_1 = ll_resxSet.GetString("menu_5_1");
                    text_menu_5_2 = ll_resxSet.GetString("menu_5_2");
                    text_menu_5_3 = ll_resxSet.GetString("menu_5_3");
                    text_menu_5_4 = ll_resxSet.GetString("menu_5_4");
                    text_menu_5_4_1 = ll_resxSet.GetString("menu_5_4_1");
                    text_menu_5_4_2 = ll_resxSet.GetString("menu_5_4_2");
                    text_menu_5_5 = ll_resxSet.GetString("menu_5_5");


                    // First batch of button captions: selection, login and cancel.
                    text_button_selection = ll_resxSet.GetString("button_selection");
                    text_button_login = ll_resxSet.GetString("button_login");
                    text_button_cancel = ll_resxSet.GetString("button_cancel");
                    //Password dialog
                    text_button_change = ll_resxSet.GetString("button_change");
                    // Password dialog labels, read right after button_change.
                    text_old_password = ll_resxSet.GetString("old_password");
                    text_new_password = ll_resxSet.GetString("new_password");
                    text_confirmation = ll_resxSet.GetString("confirmation");

                    // The two copy captions.
                    text_button_copy_all = ll_resxSet.GetString("button_copy_all");
                    text_button_copy_data = ll_resxSet.GetString("button_copy_data");

                    // Format, header and parse captions, read as one batch.
                    text_button_fast_format = ll_resxSet.GetString("button_fast_format");
                    text_button_header = ll_resxSet.GetString("button_header");
                    text_button_format_all_memory = ll_resxSet.GetString("button_format_all_memory");
                    text_button_parse = ll_resxSet.GetString("button_parse");

                    // Refresh and ok end the first button batch; the licence texts come next.
                    text_button_refresh = ll_resxSet.GetString("button_refresh");
                    text_button_ok = ll_resxSet.GetString("button_ok");

                    //License
                    text_licence_file = ll_resxSet.GetString("licence_file");
                    // licence, spelled with c; the key in the file must use the same spelling.
                    text_licence = ll_resxSet.GetString("licence");

                    //Upload CMEM
                    text_password = ll_resxSet.GetString("password");

                    //Disk
                    text_none_disk = ll_resxSet.GetString("None_disk");

                    //Help dialog
                    text_help = ll_resxSet.GetString("help");
                    // user1 to user5 are read right after help.
                    text_user1 = ll_resxSet.GetString("user1");
                    text_user2 = ll_resxSet.GetString("user2");
                    text_user3 = ll_resxSet.GetString("user3");
                    text_user4 = ll_resxSet.GetString("user4");
                    text_user5 = ll_resxSet.GetString("user5");

                    // Single read of no_information, followed by the two licence_state keys.
                    text_no_information = ll_resxSet.GetString("no_information");

                    text_licence_state_1 = ll_resxSet.GetString("licence_state_1");
                    text_licence_state_2 = ll_resxSet.GetString("licence_state_2");

                    text_label_text_1 = ll_resxSet.GetString("label_text_1");
                    text_label_text_2 = ll_resxSet.GetString("label_text_2");
                    text_label_text_3 = ll_resxSet.GetString("label_text_3");

                    // Tab captions, followed immediately by status_1 to status_4.
                    text_tab1 = ll_resxSet.GetString("tab1");
                    text_tab2 = ll_resxSet.GetString("tab2");
                    text_tab3 = ll_resxSet.GetString("tab3");
                    text_tab4 = ll_resxSet.GetString("tab4");

                    text_status_1 = ll_resxSet.GetString("status_1");
                    text_status_2 = ll_resxSet.GetString("status_2");
                    text_status_3 = ll_resxSet.GetString("status_3");
                    text_status_4 = ll_resxSet.GetString("status_4");

                    // The three texts without_authorization, without_panel_identification and
                    // unlimited.
                    text_without_authorization = ll_resxSet.GetString("without_authorization");
                    text_without_panel_identification = ll_resxSet.GetString("without_panel_identification");
                    text_unlimited = ll_resxSet.GetString("unlimited");

                    text_all_usb = ll_resxSet.GetString("all_usb");
                    text_login = ll_resxSet.GetString("login");
                    text_version = ll_resxSet.GetString("version");

                    // Second batch of button captions, read in declaration order.
                    text_button_load_info = ll_resxSet.GetString("button_load_info");
                    text_button_save_diagnostics = ll_resxSet.GetString("button_save_diagnostics");
                    text_button_set_Time = ll_resxSet.GetString("button_set_Time");
                    text_button_create_info = ll_resxSet.GetString("button_create_info");
                    text_button_upload_CMEM = ll_resxSet.GetString("button_upload_CMEM");
                    text_button_delete_access = ll_resxSet.GetString("button_delete_access");
                    text_button_delete_archive = ll_resxSet.GetString("button_delete_archive");
                    text_button_usb_flash = ll_resxSet.GetString("button_usb_flash");
                    text_button_update = ll_resxSet.GetString("button_update");
                    text_button_default = ll_resxSet.GetString("button_default");
                    text_button_set = ll_resxSet.GetString("button_set");

                    // app_Spec1 to app_Spec3.
                    text_app_Spec1 = ll_resxSet.GetString("app_Spec1");
                    text_app_Spec2 = ll_resxSet.GetString("app_Spec2");
                    text_app_Spec3 = ll_resxSet.GetString("app_Spec3");

                    // The jcdl group, ending with the separate disconnect key.
                    text_jcdl = ll_resxSet.GetString("jcdl");
                    text_jdlg = ll_resxSet.GetString("jdlg");
                    text_jcdl_time = ll_resxSet.GetString("jcdl_time");
                    text_jcdl_connect = ll_resxSet.GetString("jcdl_connect");
                    text_jcdl_disconnect = ll_resxSet.GetString("jcdl_disconnect");
                    text_disconnect = ll_resxSet.GetString("disconnect");

                    // process, files, run and stoped.
                    text_process = ll_resxSet.GetString("process");
                    text_files = ll_resxSet.GetString("files");
                    text_run = ll_resxSet.GetString("run");
                    text_stoped = ll_resxSet.GetString("stoped");

                   
                    text_check = ll_resxSet.GetString("check");

                    // The nine device texts, in declaration order.
                    text_device_info = ll_resxSet.GetString("device_info");
                    text_diag_info = ll_resxSet.GetString("diag_info");
                    text_device_ID = ll_resxSet.GetString("device_ID");
                    text_device_name = ll_resxSet.GetString("device_name");
                    text_device_version = ll_resxSet.GetString("device_version");
                    text_device_conf = ll_resxSet.GetString("device_conf");
                    text_device_ver_conf = ll_resxSet.GetString("device_ver_conf");
                    text_device_PN = ll_resxSet.GetString("device_PN");
                    text_device_subsys = ll_resxSet.GetString("device_subsys");

                    // button_downloadJCDL and button_save.
                    text_button_downloadJCDL = ll_resxSet.GetString("button_downloadJCDL");
                    text_button_save = ll_resxSet.GetString("button_save");

                    text_button_flash1 = ll_resxSet.GetString("button_flash1");
                    text_button_flash2 = ll_resxSet.GetString("button_flash2");
                    text_button_flash3 = ll_resxSet.GetString("button_flash3");
                    text_button_close = ll_resxSet.GetString("button_close");

                    text_flash_name = ll_resxSet.GetString("flash_name");
                    text_flash_size = ll_resxSet.GetString("flash_size");

                    // The seven _title keys.
                    text_login_title = ll_resxSet.GetString("login_title");
                    text_settings_title = ll_resxSet.GetString("settings_title");
                    text_console_title = ll_resxSet.GetString("console_title");
                    text_flashDisk_title = ll_resxSet.GetString("flashDisk_title");
                    text_password_title = ll_resxSet.GetString("password_title");
                    text_date_title = ll_resxSet.GetString("date_title");
                    text_check_title = ll_resxSet.GetString("check_title");

                    // The eight short labels, name to hidden.
                    text_name = ll_resxSet.GetString("name");
                    text_state = ll_resxSet.GetString("state");
                    text_ip = ll_resxSet.GetString("ip");
                    text_port = ll_resxSet.GetString("port");
                    text_user = ll_resxSet.GetString("user");
                    text_key = ll_resxSet.GetString("key");
                    text_value = ll_resxSet.GetString("value");
                    text_hidden = ll_resxSet.GetString("hidden");

                    text_day = ll_resxSet.GetString("day");
                    text_month = ll_resxSet.GetString("month");
                    text_year = ll_resxSet.GetString("year");
                    text_hours = ll_resxSet.GetString("hours");
                    text_minutes = ll_resxSet.GetString("minutes");

                    // expiration and version2, then notPack, close, license_for and
                    // supported_device.
                    text_expiration = ll_resxSet.GetString("expiration");
                    text_version2 = ll_resxSet.GetString("version2");

                    text_notPack = ll_resxSet.GetString("notPack");
                    text_close = ll_resxSet.GetString("close");

                    text_license_for = ll_resxSet.GetString("license_for");
                    text_supported_device = ll_resxSet.GetString("supported_device");

                    // The configuration and update texts, read in declaration order.
                    text_confRelease = ll_resxSet.GetString("confRelease");
                    text_confVersion = ll_resxSet.GetString("confVersion");
                    text_lastReleaseApp = ll_resxSet.GetString("lastReleaseApp");
                    text_minVersionApp = ll_resxSet.GetString("minVersionApp");
                    text_actionCheckUpdates = ll_resxSet.GetString("actionCheckUpdates");
                    text_actionUpdateConfiguration = ll_resxSet.GetString("actionUpdateConfiguration");

                    text_specific_info = ll_resxSet.GetString("specific_info");

                    //ToolTip text
                    text_toolTip1 = ll_resxSet.GetString("toolTip1");
                    text_toolTip2 = ll_resxSet.GetString("toolTip2");
                    text_toolTip3 = ll_resxSet.GetString("toolTip3");
                    text_toolTip4 = ll_resxSet.GetString("toolTip4");

                    // info_text1 to info_text9.
                    text_info_text1 = ll_resxSet.GetString("info_text1");
                    text_info_text2 = ll_resxSet.GetString("info_text2");
                    text_info_text3 = ll_resxSet.GetString("info_text3");
                    text_info_text4 = ll_resxSet.GetString("info_text4");
                    text_info_text5 = ll_resxSet.GetString("info_text5");
                    text_info_text6 = ll_resxSet.GetString("info_text6");
                    text_info_text7 = ll_resxSet.GetString("info_text7");
                    text_info_text8 = ll_resxSet.GetString("info_text8");
                    text_info_text9 = ll_resxSet.GetString("info_text9");

                    text_to_version = ll_resxSet.GetString("to_version");
                    text_set_identification = ll_resxSet.GetString("set_identification");

                    // The battery texts are the final reads. A throw on any of them leaves every
                    // earlier field already updated.
                    text_batteryInfo1 = ll_resxSet.GetString("batteryInfo1");
                    text_batteryInfo2 = ll_resxSet.GetString("batteryInfo2");
                    text_batteryInfo3 = ll_resxSet.GetString("batteryInfo3");
                    text_batteryInfo4 = ll_resxSet.GetString("batteryInfo4");
                    text_batteryInfo5 = ll_resxSet.GetString("batteryInfo5");

                    // Reached only after every read above has finished; the using block then
                    // disposes the set on the way out. A true result says nothing about missing
                    // keys, since an absent key sets its field to null without raising an
                    // exception.
                    return true;
                }
            }
            catch (Exception ex)
            {
                // StackFrame(true) captures the frame of Load_Language itself and asks for source
                // file information where symbols allow it. It is wrapped in a one-frame StackTrace
                // for the logger; the exception's own stack travels separately inside
                // ex.ToString().
                StackTrace stackTrace = new StackTrace(new StackFrame(true));
                // The log path is dataPath plus a backslash and bug_list.xml. The message is a
                // fixed prefix followed by ex.ToString(), which includes the exception type, its
                // message and its stack trace.
                BugList.AddBugToFile(Settings.dataPath + "\\bug_list.xml", stackTrace, true, true, "Error in load texts - " + ex.ToString());
                // False tells the caller the load did not finish. Fields assigned before the
                // failure keep their new values and the rest keep their previous ones, so a caller
                // that needs a consistent set can load a known-good file again.
                return false;
            }
        }
      

     


    }
}
