/*
 * Reads and writes encrypted licence files and checks integrity hashes for the program's login.
 * LoadLicence opens a .azdlic file and rebuilds a 16-byte AES key from a fixed half plus an 8-byte
 * half stored at the file's head. It then decrypts a fixed sequence of length-prefixed fields into
 * the public buffer fields and accepts them only if an MD5 over their concatenation matches the
 * unencrypted hash at the end; SaveLicence writes the same layout from the static User data with a
 * fresh key half and IV. After a successful load, LoginNewUserAcount copies the buffers into User
 * and AfterCorrectLogin updates the main form, so both depend on LoadLicence having run first.
 * CheckHashCode and SaveNewHashCode pair up over sddvzconfcode.bin to detect changes to a
 * serialized XML document, and failures are logged to bug_list.xml and mostly reported through
 * return values or message boxes rather than thrown.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Security.Cryptography;

namespace Diagnostic_downloader
{
	/// <summary>
	/// Keeps the most recently loaded licence in its public buffer fields between LoadLicence and
	/// LoginNewUserAcount, and changes its Main_form directly (title, menus, info box, user
	/// settings).
	/// </summary>
	public class C_Login
	{
		/// <summary>
		/// Type of the UID field; nothing in this class assigns or reads UID, so the values get
		/// their meaning elsewhere.
		/// </summary>
		public enum USER_ID { USER, MAINTENANCE, PRODUCE, SERVICE, ADMIN, NONE };

        // The string a licence's identificator must be contained in (Load_form and the login dialog).
        public const string LicenceIdentificator = "LICENCE_PASSWORD_PLACEHOLDER";

        /// <summary>
        /// Form whose title, menu items, info box and loadedUserSettings XML are changed by the
        /// load and login methods.
        /// </summary>
        private Main_form mainForm;
        public USER_ID UID;

        /// <summary>
        /// Set to the path passed to LoadLicence before any check, so it holds that path even when
        /// the load then fails.
        /// </summary>
        public string licencePathBuff = "";
        public string licenceNameBuff = "";
        public string licenceSurnameBuff = "";
        public string licenceCompanyBuff = "";
        public int licenceCountApplicationBuff = 0;
        /// <summary>
        /// Fixed at ten slots: a licence declaring more than ten applications makes LoadLicence
        /// index past the end, which lands in its catch and returns 6.
        /// </summary>
        public string[] licenceApplicationBuff = new string[10];
        public int licenceProtectionBuff = 0;
        public string licencePasswordBuff = "";
        public string licenceHashBuff = "";
        public string licenceDateBuff = "";
        public string licenceIdentificationBuff = "";   
        public string licenceEndingDateBuff = "";
        public string userIdForSignatureBuff = "";

        public string user_authorization = "";

        /// <summary>
        /// LoadLicence resets this to false on entry but never sets it to true; raising it is left
        /// to the CorrectLoadedLicence setter.
        /// </summary>
        public bool correctLoadedLicence = false;

        // You can set specific number days for new licence.
        private int expirationDate = 90;

        public bool CorrectLoadedLicence
        {
            get { return correctLoadedLicence; }
            set { correctLoadedLicence = value; }
        }

        private bool correctLogin = false;

        public bool CorrectLogin
        {
            get { return correctLogin; }
            set { correctLogin = value; }
        }
        
        public C_Login(Main_form mainForm)
		{
			this.mainForm = mainForm;
		}
        
        /// <summary>
        /// Result codes: 0 hash matched, 1 hash differs, 2 identificator rejected, 3 file of 99999
        /// bytes or more, 4 extension not ".azdlic", 5 file missing, 6 any exception (logged).
        /// Every non-zero result resets mainForm.Text to the base title. Only on 0 with
        /// saveLastPathToFile true is the path stored in the user-settings XML.
        /// </summary>
        public int LoadLicence(string selectLicencePath, string licenceIdentificator, bool saveLastPathToFile)
        {
            // Collects each decrypted field in file order; its hash must equal the stored one, so
            // the order of appends has to mirror licenceData in SaveLicence.
            string loadedLicence = "";
            int loadedInteger;
            // AESd encryption strings & buffers.
            byte[] temp_KEY = new byte[16];
            // First half of the key, identical to the array in SaveLicence; the two must stay
            // equal or files written by one cannot be read by the other.
            byte[] temp_AESDpublicKey = { 0, 0, 0, 0, 0, 0, 0, 0 };
            byte[] temp_IV;
            byte[] temp_AESDprivateKey; 
            byte[] chyper;

            BinaryReader inputStream = null;

            licencePathBuff = selectLicencePath;

            correctLoadedLicence = false;

            try
            {
                if (File.Exists(licencePathBuff))
                {
                    // The extension comparison is case-sensitive, so a file ending ".AZDLIC"
                    // returns 4.
                    if (Path.GetExtension(licencePathBuff) == ".azdlic")
                    {
                        inputStream = new BinaryReader(File.Open(licencePathBuff, FileMode.Open));
                        // Files of 99999 bytes or more are refused with 3 before anything is read.
                        if (Convert.ToInt32(inputStream.BaseStream.Length) < 99999)
                        {
                            // The file starts with the 8 key bytes and then the 16-byte IV, in the
                            // order SaveLicence writes them.
                            temp_AESDprivateKey = inputStream.ReadBytes(8);
                            temp_IV = inputStream.ReadBytes(16);

                            // Stichting key: RND byte + Srandard byte.
                            System.Array.Copy(temp_AESDpublicKey, 0, temp_KEY, 0, 8);
                            // Bytes 0-7 of the key come from the fixed array and bytes 8-15 from
                            // the file, giving the 16-byte key the cipher is set to.
                            System.Array.Copy(temp_AESDprivateKey, 0, temp_KEY, 8, 8);

                            // Reading and decrypting licence identificator.
                            loadedInteger = inputStream.ReadInt32();
                            // Each encrypted field is an Int32 byte count followed by that many
                            // ciphertext bytes; a negative count throws and ends in 6.
                            chyper = inputStream.ReadBytes(loadedInteger);
                            // Decrypted bytes are read as UTF-16LE, matching the char copy in
                            // AESEncrypt1StringToByte. The value is accepted only if it occurs
                            // inside licenceIdentificator and is longer than 22 characters;
                            // otherwise the method returns 2.
                            licenceIdentificationBuff = System.Text.Encoding.Unicode.GetString(AESDecrypt1ByteToByte(chyper, temp_KEY, temp_IV));

                            // For contain license idetificator.
                            if (licenceIdentificator.Contains(licenceIdentificationBuff) && licenceIdentificationBuff.Length > 22)
                            {
                                // Reading and decrypting user name.
                                loadedLicence += licenceIdentificationBuff;
                                // Remaining fields follow in this exact order: name, surname,
                                // company, application count, applications, protection, password,
                                // date, ending date, signature id.
                                loadedInteger = inputStream.ReadInt32();
                                chyper = inputStream.ReadBytes(loadedInteger);
                                licenceNameBuff = System.Text.Encoding.Unicode.GetString(AESDecrypt1ByteToByte(chyper, temp_KEY, temp_IV));
                                loadedLicence += licenceNameBuff;
                                // Reading and decrypting user surname.
                                loadedInteger = inputStream.ReadInt32();
                                chyper = inputStream.ReadBytes(loadedInteger);
                                licenceSurnameBuff = System.Text.Encoding.Unicode.GetString(AESDecrypt1ByteToByte(chyper, temp_KEY, temp_IV));
                                loadedLicence += licenceSurnameBuff;
                                // Reading and decrypting user company.
                                loadedInteger = inputStream.ReadInt32();
                                chyper = inputStream.ReadBytes(loadedInteger);
                                licenceCompanyBuff = System.Text.Encoding.Unicode.GetString(AESDecrypt1ByteToByte(chyper, temp_KEY, temp_IV));
                                loadedLicence += licenceCompanyBuff;
                                // Reading and decrypting count of application.
                                loadedInteger = inputStream.ReadInt32();
                                chyper = inputStream.ReadBytes(loadedInteger);
                                // The count is decrypted text parsed with Convert.ToInt32, so
                                // non-numeric text throws and gives 6. The hash then uses the
                                // parsed number, so stored text "03" would be hashed as "3".
                                licenceCountApplicationBuff = Convert.ToInt32(System.Text.Encoding.Unicode.GetString(AESDecrypt1ByteToByte(chyper, temp_KEY, temp_IV)));
                                loadedLicence += Convert.ToString(licenceCountApplicationBuff);
                                // A count of zero skips the loop; ten is the most the buffer can
                                // take.
                                for (int i = 0; i < licenceCountApplicationBuff; i++)
                                {
                                    // Reading and decrypting application.
                                    loadedInteger = inputStream.ReadInt32();
                                    chyper = inputStream.ReadBytes(loadedInteger);
                                    licenceApplicationBuff[i] = System.Text.Encoding.Unicode.GetString(AESDecrypt1ByteToByte(chyper, temp_KEY, temp_IV));
                                    loadedLicence += licenceApplicationBuff[i];
                                }
                                // Reading and decrypting protection level.
                                loadedInteger = inputStream.ReadInt32();
                                chyper = inputStream.ReadBytes(loadedInteger);
                                // Parsed the same way as the count, so non-numeric text ends in 6.
                                licenceProtectionBuff = Convert.ToInt32(System.Text.Encoding.Unicode.GetString(AESDecrypt1ByteToByte(chyper, temp_KEY, temp_IV)));
                                loadedLicence += Convert.ToString(licenceProtectionBuff);
                                // Reading and decrypting user password.
                                loadedInteger = inputStream.ReadInt32();
                                chyper = inputStream.ReadBytes(loadedInteger);
                                licencePasswordBuff = System.Text.Encoding.Unicode.GetString(AESDecrypt1ByteToByte(chyper, temp_KEY, temp_IV));
                                loadedLicence += licencePasswordBuff;
                                // Reading and decrypting licence date.
                                loadedInteger = inputStream.ReadInt32();
                                chyper = inputStream.ReadBytes(loadedInteger);
                                licenceDateBuff = System.Text.Encoding.Unicode.GetString(AESDecrypt1ByteToByte(chyper, temp_KEY, temp_IV));
                                loadedLicence += licenceDateBuff;
                                // Reading and decrypting licence ending.
                                loadedInteger = inputStream.ReadInt32();
                                chyper = inputStream.ReadBytes(loadedInteger);
                                licenceEndingDateBuff = System.Text.Encoding.Unicode.GetString(AESDecrypt1ByteToByte(chyper, temp_KEY, temp_IV));
                                loadedLicence += licenceEndingDateBuff;
                                // Reading and decrypting user id for signature.
                                loadedInteger = inputStream.ReadInt32();
                                chyper = inputStream.ReadBytes(loadedInteger);
                                userIdForSignatureBuff = System.Text.Encoding.Unicode.GetString(AESDecrypt1ByteToByte(chyper, temp_KEY, temp_IV));
                                // After this last encrypted field, the file holds the hash as an
                                // unencrypted BinaryWriter length-prefixed string, which is read
                                // with ReadString and compared with HashString(loadedLicence).
                                loadedLicence += userIdForSignatureBuff;
                                // Reading hash code (hash code remains without encryption).
                                licenceHashBuff = inputStream.ReadString();

                                // Hash code test, hash code reclculate from decryption readed variables.
                                if (String.Compare(HashString(loadedLicence), licenceHashBuff) == 0)
								{
									// If you selected a license file to save read directory path to last used license file.
									if (saveLastPathToFile)
									{
										// Needs a /sddvzUsersFile/lastLicenseFile node in
										// loadedUserSettings; if it is missing, SelectSingleNode
										// returns null and the exception gives 6 even though the
										// licence itself checked out.
										mainForm.loadedUserSettings.SelectSingleNode("/sddvzUsersFile/lastLicenseFile").InnerText = licencePathBuff;
										mainForm.LastLicencePath = licencePathBuff;
										mainForm.loadedUserSettings.Save(Settings.dataPath + @"\sddvzuser.xml");
									}									
									inputStream?.Close();
									
									return 0;
								}
                                else
                                {
                                    // On a mismatch the buffers already hold the decrypted values,
                                    // so callers must go by the return code, not by the buffer
                                    // contents.
                                    inputStream?.Close();

									mainForm.Text = "Stahovač diagnostických dat VZ";
									return 1;
								}
                            }
                            else
                            {
                                inputStream?.Close();

								mainForm.Text = "Stahovač diagnostických dat VZ";
								return 2;
							}
                        }
                        else
                        {
                            inputStream?.Close();

							mainForm.Text = "Stahovač diagnostických dat VZ";
							return 3;
						}
                    }
                    else
                    {
						mainForm.Text = "Stahovač diagnostických dat VZ";
						return 4;
					}
                }
                else
                {
					mainForm.Text = "Stahovač diagnostických dat VZ";
					return 5;
				}
			}
            catch(Exception e)
            {
                // The null-conditional close covers exceptions thrown before File.Open returned.
                inputStream?.Close();

				mainForm.Text = "Stahovač diagnostických dat VZ";

                // New bug to bug list.
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true));
                // Records a stack trace of this frame together with the exception text.
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", st, true, true, e.ToString());

                return 6;
            }
        }

        // For test single day 00:00 constantXXX - 00:00 dateToday. Now is default set 90 days before ending.
        public bool WarningForOldLicence(string licence_date)
        {
            // Formatting today as a date-only string and parsing it back drops the time of day, so
            // the difference is counted from midnight.
            string today_string_date = DateTime.Now.ToString("d/M/yyyy");
            string licence_string_date = licence_date;
            TimeSpan ts = Convert.ToDateTime(licence_string_date) - Convert.ToDateTime(today_string_date);
            // TimeSpan.Days truncates toward zero; with both dates at midnight it is the whole
            // number of days left.
            int difference_in_days = ts.Days;

            // A negative count means the ending date has passed, giving an error box and false;
            // the ending day itself gives 0 and still counts as valid.
            if (difference_in_days < 0)
            {
                MessageBox.Show(Settings.text_Report_31, Settings.text_Title_1, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else 
            {
                // Warns while 0 to 90 days remain (difference below 91). For example, 30 days left
                // shows Report_32 with the date and returns true, while 120 days left returns true
                // silently.
                if (difference_in_days < (expirationDate + 1))
                {
                    MessageBox.Show(Settings.text_Report_32 + licence_string_date, Settings.text_Title_1, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                else
                {
                    return true;
                } 
            }
        }

        public void LoginNewUserAcount()
        {
            // Call only after LoadLicence returned 0, because LoadLicence never resets the buffers
            // on failure and this copies whatever they hold.
            User.ClearUserInformation();
            User.licencePath = licencePathBuff;
            User.userName = licenceNameBuff;
            User.userSurname = licenceSurnameBuff;
            User.userCompany = licenceCompanyBuff;
            User.licenceCountApplication = licenceCountApplicationBuff;
            // All ten buffer slots are copied whatever licenceCountApplication says, so
            // User.licenceApplication must have at least ten entries.
            for (int i = 0; i < licenceApplicationBuff.Length; i++)
            {
                User.licenceApplication[i] = licenceApplicationBuff[i];
            }
            User.userAuthorization = licenceProtectionBuff;
            User.usesrPassword = licencePasswordBuff;
            User.licenceHash = licenceHashBuff;
            User.licenceDate = licenceDateBuff;
            User.licenceEndingDate = licenceEndingDateBuff;
            User.userIdForSignature = userIdForSignatureBuff;
            User.licenceIdentification = licenceIdentificationBuff;

            mainForm.WriteReportToInfoBox(Settings.text_user + ": " + User.userName + " " + User.userSurname, false);
            // Only the first application is reported, even when the licence lists several.
            mainForm.WriteReportToInfoBox(Settings.text_license_for + " " + User.licenceApplication[0], false);
            mainForm.WriteReportToInfoBox(Settings.text_expiration + ": " + User.licenceEndingDate, false);
        }

        public void AfterCorrectLogin()
        {
			mainForm.menu_2_1.Enabled = false;
			mainForm.menu_2_2.Enabled = true;
			mainForm.menu_2_3.Enabled = true;

            // Enables the form's post-login controls after the menu switch above.
            mainForm.DisEnableJDLGComponentsAfterLogin(true);
            mainForm.SetJCDLComponentsAction(true, 1);

            // Reports the bug-list summary and a blank line before the login message below.
            mainForm.WriteReportToInfoBox(BugList.BugFileGetInfo(Settings.dataPath + @"\bug_list.xml"), true);
            mainForm.WriteReportToInfoBox(" ", true);

            // The title is built from the load buffers, so this method belongs after a successful
            // LoadLicence.
            mainForm.Text = "Stahovač diagnostických dat VZ " + licenceNameBuff + " " + licenceSurnameBuff + " - " + licenceCompanyBuff;

            mainForm.WriteReportToInfoBox(Settings.text_Report_172, false);
            mainForm.WriteReportToInfoBox("", false);
        }

        public bool CheckOldPassword(string testPassword)
        {
            // String.Compare without options is culture-sensitive and case-sensitive, and 0 means
            // equal; two nulls also compare as 0.
            if (String.Compare(testPassword, User.usesrPassword) == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true only when every field and the hash were written. Any encryption failure
        /// closes the file and returns false, and FileMode.Create has already truncated pathForSave
        /// by then.
        /// </summary>
        public bool SaveLicence(string pathForSave)
        {
            BinaryWriter outputStream = null;
            string licenceData = "";
            int arrayLength;
            byte[] chyper;

            // AESd encryption strings & buffers.
            byte[] temp_KEY = new byte[16];
            byte[] temp_AESDpublicKey = { 0, 0, 0, 0, 0, 0, 0, 0 };
            // A new key half and IV are drawn for every save, with no zero bytes, so saving the
            // same User twice gives different ciphertext but the same hash.
            byte[] temp_AESDprivateKey = SecurityRandomByteArray(8, true);
            byte[] temp_IV = SecurityRandomByteArray(16, true);
            // Stichting key: RND byte + Srandard byte.
            System.Array.Copy(temp_AESDpublicKey, 0, temp_KEY, 0, 8);
            System.Array.Copy(temp_AESDprivateKey, 0, temp_KEY, 8, 8);

            try
            {
                // Written layout: 8 key bytes, 16 IV bytes, then an Int32 length plus ciphertext
                // per field in the order LoadLicence reads, then the hash.
                outputStream = new BinaryWriter(File.Open(pathForSave, FileMode.Create));
                // Private key.
                outputStream.Write(temp_AESDprivateKey);
                // IV key.
                outputStream.Write(temp_IV);
                // Licence identificator.
                chyper = AESEncrypt1StringToByte("CALDANIA_SDDVZ_Identificator", temp_KEY, temp_IV);
                // AESEncrypt1StringToByte signals failure with a one-byte array. Real CBC/PKCS7
                // output is a multiple of 16 and at least 16 bytes (an empty string gives 16, an
                // 8-character string's 16 bytes give 32), so a length above one means success.
                if (chyper.Length > 1)
                {
                    arrayLength = chyper.Length;
                    outputStream.Write(arrayLength);
                    outputStream.Write(chyper);
                }
                else
                {
                    outputStream?.Close();
                    return false;
                }    
                // User name.
                chyper = AESEncrypt1StringToByte(User.userName, temp_KEY, temp_IV);
                if (chyper.Length > 1)
                {
                    arrayLength = chyper.Length;
                    outputStream.Write(arrayLength);
                    outputStream.Write(chyper);
                }
                else
                {
                    outputStream?.Close();
                    return false;
                }
                // User surname.
                chyper = AESEncrypt1StringToByte(User.userSurname, temp_KEY, temp_IV);
                if (chyper.Length > 1)
                {
                    arrayLength = chyper.Length;
                    outputStream.Write(arrayLength);
                    outputStream.Write(chyper);
                }
                else
                {
                    outputStream?.Close();
                    return false;
                }
                // User company.
                chyper = AESEncrypt1StringToByte(User.userCompany, temp_KEY, temp_IV);
                if (chyper.Length > 1)
                {
                    arrayLength = chyper.Length;
                    outputStream.Write(arrayLength);
                    outputStream.Write(chyper);
                }
                else
                {
                    outputStream?.Close();
                    return false;
                }
                // Licence count application.
                chyper = AESEncrypt1StringToByte(Convert.ToString(User.licenceCountApplication), temp_KEY, temp_IV);
                if (chyper.Length > 1)
                {
                    arrayLength = chyper.Length;
                    outputStream.Write(arrayLength);
                    outputStream.Write(chyper);
                }
                else
                {
                    outputStream?.Close();
                    return false;
                }
                // For licence identificator 
                licenceData = "CALDANIA_SDDVZ_Identificator" + User.userName + User.userSurname + User.userCompany + Convert.ToString(User.licenceCountApplication);
                // Only the first licenceCountApplication entries are written, so the count must
                // not exceed the entries in User.licenceApplication.
                for (int i = 0; i < User.licenceCountApplication; i++)
                {
                    // User application.
                    chyper = AESEncrypt1StringToByte(User.licenceApplication[i], temp_KEY, temp_IV);
                    if (chyper.Length > 1)
                    {
                        arrayLength = chyper.Length;
                        outputStream.Write(arrayLength);
                        outputStream.Write(chyper);
                    }
                    else
                    {
                        outputStream?.Close();
                        return false;
                    }
                    licenceData += User.licenceApplication[i];
                }
                // User protecton level.
                chyper = AESEncrypt1StringToByte(Convert.ToString(User.userAuthorization), temp_KEY, temp_IV);
                if (chyper.Length > 1)
                {
                    arrayLength = chyper.Length;
                    outputStream.Write(arrayLength);
                    outputStream.Write(chyper);
                }
                else
                {
                    outputStream?.Close();
                    return false;
                }
                // User password.
                chyper = AESEncrypt1StringToByte(User.usesrPassword, temp_KEY, temp_IV);
                if (chyper.Length > 1)
                {
                    arrayLength = chyper.Length;
                    outputStream.Write(arrayLength);
                    outputStream.Write(chyper);
                }
                else
                {
                    outputStream?.Close();
                    return false;
                }
                // Licence date.
                chyper = AESEncrypt1StringToByte(User.licenceDate, temp_KEY, temp_IV);
                if (chyper.Length > 1)
                {
                    arrayLength = chyper.Length;
                    outputStream.Write(arrayLength);
                    outputStream.Write(chyper);
                }
                else
                {
                    outputStream?.Close();
                    return false;
                }
                // Licence ending date.
                chyper = AESEncrypt1StringToByte(User.licenceEndingDate, temp_KEY, temp_IV);
                if (chyper.Length > 1)
                {
                    arrayLength = chyper.Length;
                    outputStream.Write(arrayLength);
                    outputStream.Write(chyper);
                }
                else
                {
                    outputStream?.Close();
                    return false;
                }
                // Signatur login.
                chyper = AESEncrypt1StringToByte(User.userIdForSignature, temp_KEY, temp_IV);
                if (chyper.Length > 1)
                {
                    arrayLength = chyper.Length;
                    outputStream.Write(arrayLength);
                    outputStream.Write(chyper);
                }
                else
                {
                    outputStream?.Close();
                    return false;
                }
                // Licence hash sum.
                licenceData += Convert.ToString(User.userAuthorization) + User.usesrPassword + User.licenceDate + User.licenceEndingDate + User.userIdForSignature;
                // BinaryWriter.Write(string) adds the length prefix that ReadString in LoadLicence
                // expects.
                outputStream.Write(HashString(licenceData));

                outputStream.Close();
                return true;
            }
            catch (Exception e)
            {
                outputStream?.Close();
                // Bug.
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", st, true, true, e.ToString());
                MessageBox.Show(Settings.text_Report_34, Settings.text_Title_1, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Computes MD5 over the code page 1250 bytes and encodes it as Base64, so 16 hash bytes
        /// become a 24-character string ending in "==". On failure it returns the text "false",
        /// which can never equal such a hash, so comparisons fail.
        /// </summary>
        public string HashString(string stringToHash)
        {
            string ERROR_Title = Settings.text_Title_2;
            string ERROR_Text4 = Settings.text_Report_38;

            try
            {
                System.Security.Cryptography.MD5CryptoServiceProvider x = new System.Security.Cryptography.MD5CryptoServiceProvider();
                byte[] bs = System.Text.Encoding.GetEncoding(1250).GetBytes(stringToHash);
                bs = x.ComputeHash(bs);
                return Convert.ToBase64String(bs);
            }
            catch (Exception e)
            {
                // Bug.
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", st, true, true, e.ToString());
                MessageBox.Show(ERROR_Text4, ERROR_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "false";
            }
        }

        /// <summary>
        /// Any decryption error, such as a wrong key, bad padding or a truncated block, is logged
        /// and a one-byte array {0} is returned instead of an exception.
        /// </summary>
        public static byte[] AESDecrypt1ByteToByte(byte[] cipheredData, byte[] key, byte[] IV)
        {
            try
            {
                System.Security.Cryptography.RijndaelManaged RijndaelCipher = new System.Security.Cryptography.RijndaelManaged();
                RijndaelCipher.Mode = CipherMode.CBC;
                RijndaelCipher.Padding = PaddingMode.PKCS7;
                RijndaelCipher.Key = key;
                RijndaelCipher.IV = IV;
                byte[] plainText;

                using (ICryptoTransform decryptor = RijndaelCipher.CreateDecryptor())
                {
                    // TransformFinalBlock decrypts the whole input in one call and strips the
                    // PKCS7 padding; input whose length is not a multiple of 16 throws into the
                    // catch.
                    plainText = decryptor.TransformFinalBlock(cipheredData, 0, cipheredData.Length);
                }

                return plainText;
            }
            catch (Exception e)
            {
                byte[] temp_char = { 0 };
                // Bug.
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", st, true, true, e.ToString());
                return temp_char;
            }
        }

        /// <summary>
        /// Returns ciphertext, or the one-byte array {0} after a cipher error, which SaveLicence
        /// tells apart by length.
        /// </summary>
        public static byte[] AESEncrypt1StringToByte(string stringToCrypt, byte[] key, byte[] IV)
        {
            // Convert input string to byte aray
            byte[] arrayToCrypt = new byte[stringToCrypt.Length * 2];
            System.Buffer.BlockCopy(stringToCrypt.ToCharArray(), 0, arrayToCrypt, 0, arrayToCrypt.Length);

            try
            {
                System.Security.Cryptography.RijndaelManaged RijndaelCipher = new System.Security.Cryptography.RijndaelManaged();
                RijndaelCipher.Mode = CipherMode.CBC;
                RijndaelCipher.Padding = PaddingMode.PKCS7;
                RijndaelCipher.Key = key;
                RijndaelCipher.IV = IV;
                byte[] cipherData;

                using (ICryptoTransform encryptor = RijndaelCipher.CreateEncryptor())
                {
                    cipherData = encryptor.TransformFinalBlock(arrayToCrypt, 0, arrayToCrypt.Length);
                }
                return cipherData;
            }
            catch (Exception e)
            {
                byte[] temp_char = { 0 };
                // Bug.
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", st, true, true, e.ToString());
                return temp_char;
            }
        }

        // Secure Random for securit encrypt
        public static byte[] SecurityRandomByteArray(int keyLength, bool withoutZero)
        {
            // With withoutZero set, every byte is nonzero; otherwise any value may occur. A
            // keyLength of 0 gives an empty array.
            byte[] randomKey = new byte[keyLength];
            System.Security.Cryptography.RNGCryptoServiceProvider cryptRandomGenerator = new System.Security.Cryptography.RNGCryptoServiceProvider();
            if (withoutZero)
            {
                cryptRandomGenerator.GetNonZeroBytes(randomKey);
            }
            else
            {
                cryptRandomGenerator.GetBytes(randomKey);
            }
            return randomKey;
        }

        /// <summary>
        /// Hashes the document's serialized text the same way SaveNewHashCode does and compares it
        /// with the string in sddvzconfcode.bin. A missing or unreadable file and a mismatch each
        /// show a message and return false, and any textual change to the document, formatting
        /// included, changes the hash.
        /// </summary>
        public bool CheckHashCode(XmlDocument xmlFile)
        {
            // Hash
            System.Security.Cryptography.MD5CryptoServiceProvider x = new System.Security.Cryptography.MD5CryptoServiceProvider();
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding(1250);
            BinaryReader inputStream = null;
            String hash_code1 = "", hash_code2 = "";

            // Computed before the try, so an encoding error here is not caught by this method.
            byte[] bs = enc.GetBytes(XMLFileToString(xmlFile));
            bs = x.ComputeHash(bs);
            hash_code1 = Convert.ToBase64String(bs);

            try
            {
                if (File.Exists(Settings.dataPath + @"\sddvzconfcode.bin"))
                {
                    inputStream = new BinaryReader(File.Open(Settings.dataPath + @"\sddvzconfcode.bin", FileMode.Open));
                    Convert.ToInt32(inputStream.BaseStream.Length);
                    hash_code2 = "";
                    // Reads the length-prefixed string that SaveStringToBinaryFile wrote.
                    hash_code2 = inputStream.ReadString();

                    inputStream?.Close();
                }
                else
                {
                    MessageBox.Show(Settings.text_Report_52, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch (Exception e)
            {
                inputStream?.Close();
                // Bug.
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", st, true, true, e.ToString());
                MessageBox.Show(Settings.text_Report_52, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Both sides are Base64 strings, so equal hashes compare as 0.
            if (String.Compare(hash_code1, hash_code2) == 0)
            {
                return true;
            }
            else
            {
                MessageBox.Show(Settings.text_Report_53, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Stores the hash that CheckHashCode verifies later, so it must run after each intended
        /// change to the document or the next check fails.
        /// </summary>
        public bool SaveNewHashCode(XmlDocument xmlFile)
        {
            System.Security.Cryptography.MD5CryptoServiceProvider x = new System.Security.Cryptography.MD5CryptoServiceProvider();
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding(1250);
            string hash_code = "";
            
            try
            {
                byte[] bs = enc.GetBytes(XMLFileToString(xmlFile));
                bs = x.ComputeHash(bs);
                hash_code = Convert.ToBase64String(bs);
                // Returns SaveStringToBinaryFile's result; that method shows its own message when
                // writing fails.
                return SaveStringToBinaryFile(Settings.dataPath + @"\sddvzconfcode.bin", hash_code);
            }
            catch (Exception e)
            {
                // Bug.
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", st, true, true, e.ToString());
                MessageBox.Show(Settings.text_Report_53, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
        }

        /// <summary>
        /// Serializes the whole document through an XmlTextWriter into a string; on failure it
        /// shows a message box and returns an empty string, which the hash methods then hash as is.
        /// </summary>
        public String XMLFileToString(XmlDocument document_to_convert)
        {
            string ERROR_Title = "XML file manager";
            string ERROR_Text = "File wasn't convert to string!";

            try
            {
                System.IO.StringWriter stream = new System.IO.StringWriter();
                XmlTextWriter writer = new XmlTextWriter(stream);
                document_to_convert.WriteTo(writer);
                string outXML = stream.ToString();

                stream.Close();
                writer.Close();

                return outXML;
            }
            catch
            {
                MessageBox.Show(ERROR_Text, ERROR_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "";
            }
        }

        public bool SaveStringToBinaryFile(string saveFileName, string stringToSave)
        {
            string ERROR_Title = "Binary file manager";
            string ERROR_Text = "Wrong saved - handled exception";
            BinaryWriter outputStream = null;

            try
            {
                // FileMode.Create replaces any existing file, and the string is written with
                // BinaryWriter's length prefix; the finally block closes the writer on both paths.
                outputStream = new BinaryWriter(File.Open(saveFileName, FileMode.Create));
                outputStream.Write(stringToSave);

                return true;
            }
            catch (Exception e)
            {
                // Bug.
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true));
                BugList.AddBugToFile(Settings.dataPath + @"\bug_list.xml", st, true, true, e.ToString());
                MessageBox.Show(ERROR_Text, ERROR_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
            finally
            {
                outputStream?.Close();
            }
        }
    }
}
