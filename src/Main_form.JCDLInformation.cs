/*
 * Drives the main window's controls for a unit reached over SFTP and for a local memory download
 * job. SetJCDLComponentsAction turns buttons and menu items on or off by an action index, gating
 * some items on the logged-in role and on the first licensed application. DownloadJCDLArchiveInfo
 * makes sure archiveInfo.xml and its .sig exist on the unit, downloads both, checks the signature
 * and matches the device name against the licences, returning a numeric result code;
 * SetJCDLInformation then renders the loaded XML into the info text box and the shared Device
 * fields. Load_form loads user settings and a hash-checked configuration, falling back to copies
 * from the application folder. Update_Progress_Bar drains status fields shared with the downloader
 * object and restores the controls once its memory work has ended.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Renci.SshNet;
using System.Diagnostics;
using System.Xml.XPath;
using MatrixInfoNS;
using System.Threading;

namespace Diagnostic_downloader
{
	public partial class Main_form : Form
	{
		#region Public calls for access to set components on GUI.

		/// <summary>
		/// Enable/Disable action.
		/// </summary>
		/// <param name="state"></param>
		/// <param name="actionIndex"></param>
		public void SetJCDLComponentsAction(bool state, int actionIndex)
		{
			// Cases are matched either against TextStatusMessage values or against literal
			// numbers. Because C# rejects duplicate case labels, none of the enum values used here
			// can equal 1, 6, 7, 8 or 10. An index that matches no case changes nothing.
			switch(actionIndex)
			{
				// Index 1 toggles only the connect button.
				case 1:
					{
						btnConnectJCDL.Enabled = state;
						break;
					}
				case (int)TextStatusMessage.buttonJCDLErase:
					{
						menu_3_5.Enabled = state;
						break;
					}
				// After a connect or disconnect, the connect button is enabled whatever state is,
				// while the download button and most menu 3 items follow state.
				case (int)TextStatusMessage.jcdlConnect:
					{
						btnDownloadDiagnosticJCDL.Enabled = state;
						btnConnectJCDL.Enabled = true;
						
						// Menu 3
						menu_3_4.Enabled = state;
						menu_3_5.Enabled = state;
						menu_3_6.Enabled = state;
						menu_3_7.Enabled = state;
						menu_3_8.Enabled = state;
						// Role gating: ADMIN gets menu_3_9 to menu_3_11, SERVICE gets menu_3_9 and
						// menu_3_10 with menu_3_11 forced off, and any other role has all three
						// forced off. Example: SERVICE with state true gives 9 and 10 enabled and
						// 11 disabled.
						if((C_Login_form.UID == C_Login.USER_ID.ADMIN) || (C_Login_form.UID == C_Login.USER_ID.SERVICE))
						{
							menu_3_9.Enabled = state;
							menu_3_10.Enabled = state;
							if(C_Login_form.UID == C_Login.USER_ID.ADMIN) menu_3_11.Enabled = state;
							else menu_3_11.Enabled = false;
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

						// menu_3_15 follows state only for ADMIN when the first licensed
						// application is not "KBS06"; otherwise it is forced off. This reads
						// licenceApplication[0], so the licence array must hold at least one entry
						// here.
						if((User.licenceApplication[0] != "KBS06") && (C_Login_form.UID == C_Login.USER_ID.ADMIN)) menu_3_15.Enabled = state;
						else menu_3_15.Enabled = false;

						// Menu 3
						if((C_Login_form.UID == C_Login.USER_ID.ADMIN) || (C_Login_form.UID == C_Login.USER_ID.SERVICE))
						{
							menu_3_9.Enabled = state;
							menu_3_10.Enabled = state;
							if(C_Login_form.UID == C_Login.USER_ID.ADMIN) menu_3_11.Enabled = state;
						}

						// Menu 4
						menu_4_3.Enabled = !state;

						// Clear status bar
						WriteToProgressStatus(0);
						// Resets the progress display to zero and puts the default action text
						// back on the status bar.
						WriteToStatusLine((int)STATUS_BAR.ACTION, Settings.text_status_action);
						break;
					}
				// With state true the download button shows its download caption; with state false
				// it shows the close caption while being disabled. Unlike the connect case,
				// menu_4_3 here follows state directly rather than its inverse.
				case (int)TextStatusMessage.menu:	// Set all components on GUI for JCDL
					{
						if(state == true) btnDownloadDiagnosticJCDL.Text = Settings.text_button_downloadJCDL;
						else btnDownloadDiagnosticJCDL.Text = Settings.text_button_close;
						btnDownloadDiagnosticJCDL.Enabled = state;
						
						btnConnectJCDL.Enabled = state;
						
						menu_3_2.Enabled = state;
						menu_3_4.Enabled = state;
						menu_3_5.Enabled = state;
						menu_3_6.Enabled = state;
						menu_3_8.Enabled = state;
						menu_3_14.Enabled = state;
						if ((User.licenceApplication[0] != "KBS06") && (C_Login_form.UID == C_Login.USER_ID.ADMIN)) menu_3_15.Enabled = state; else menu_3_15.Enabled = false; 
						menu_4_3.Enabled = state;

						// Menu 3
						if((C_Login_form.UID == C_Login.USER_ID.ADMIN) || (C_Login_form.UID == C_Login.USER_ID.SERVICE))
						{
							menu_3_9.Enabled = state;
							menu_3_10.Enabled = state;
							if(C_Login_form.UID == C_Login.USER_ID.ADMIN) menu_3_11.Enabled = state;
							else menu_3_11.Enabled = false;
						}
						else
						{
							menu_3_9.Enabled = false;
							menu_3_10.Enabled = false;
							menu_3_11.Enabled = false;
						}
						break;
					}
				// Only the download button is affected.
				case (int)TextStatusMessage.jcdlTabFilling:
					{
						btnDownloadDiagnosticJCDL.Enabled = state;
						break;
					}
				case 6:
					{
						break;
					}
				case 7:
					{
						// The captions work in reverse: state true puts up the connect texts, and
						// false puts up the disconnect texts. The info box is cleared in either
						// case, so an earlier unit's details never stay on screen.
						if(state == true)
						{
							menu_3_2.Text = Settings.text_menu_3_2a;
							btnConnectJCDL.Text = Settings.text_jcdl_connect;
						}
						else
						{
							menu_3_2.Text = Settings.text_menu_3_2b;
							btnConnectJCDL.Text = Settings.text_jcdl_disconnect;
						}
						ClearJCDLInformation();
						break;
					}
				// The same role and licence gating as the connect case, applied to the items
				// usable before a connection.
				case 8:	// Components for JCDL opened (without connection)
					{
						menu_3_2.Enabled = state;
						menu_3_3.Enabled = state;
						menu_3_5.Enabled = state;
						menu_3_6.Enabled = state;
						menu_3_7.Enabled = state;
						menu_3_8.Enabled = state;
						menu_3_12.Enabled = state;
						menu_3_13.Enabled = state;
						menu_3_14.Enabled = state;
						if ((User.licenceApplication[0] != "KBS06") && (C_Login_form.UID == C_Login.USER_ID.ADMIN)) menu_3_15.Enabled = state; else menu_3_15.Enabled = false; 

						// Menu 3
						if((C_Login_form.UID == C_Login.USER_ID.ADMIN) || (C_Login_form.UID == C_Login.USER_ID.SERVICE))
						{
							menu_3_9.Enabled = state;
							menu_3_10.Enabled = state;
							if(C_Login_form.UID == C_Login.USER_ID.ADMIN) menu_3_11.Enabled = state;
							else menu_3_11.Enabled = false;
						}
						else
						{
							menu_3_9.Enabled = false;
							menu_3_10.Enabled = false;
							menu_3_11.Enabled = false;
						}
						break;
					}
				// Like the tab-filling case, this toggles only the download button.
				case (int)TextStatusMessage.bottonUploadJCDL:
					{
						btnDownloadDiagnosticJCDL.Enabled = state;
						break;
					}
				// Toggles both JCDL buttons together.
				case 10:
					{
						btnConnectJCDL.Enabled = state;
						btnDownloadDiagnosticJCDL.Enabled = state;
						break;
					}
			}
		}
		
		/// <summary>
		/// Begin cursor.
		/// </summary>
		/// <param name="informationText"></param>
		public void BeginCursor(string informationText)
		{
			// Must be paired with StopCursor, which reverses each of these steps. While the flag
			// is set, prohibitChangeUnit signals that a long operation is running.
			prohibitChangeUnit = true;
			timerCursor.Start();
			pictureBoxCursor.Visible = true;
			labelInformation.Visible = true;
			labelInformation.Text = informationText;
		}
		
		/// <summary>
		/// Set information message.
		/// </summary>
		/// <param name="informationText"></param>
		public void SetCursorText(string informationText)
		{
			// Changes only the text, so the indicator set up by BeginCursor keeps running.
			labelInformation.Text = informationText;
		}
		
		/// <summary>
		/// Stop cursor.
		/// </summary>
		public void StopCursor()
		{
			// Clears the flag before hiding the indicator, so the unit can be changed again.
			prohibitChangeUnit = false;
			timerCursor.Stop();
			pictureBoxCursor.Visible = false;
			labelInformation.Visible = false;
			labelInformation.Text = "";
		}

		/// <summary>
		/// Enable/Disable timer for check sftp connection.
		/// </summary>
		/// <param name="timerRequest"></param>
		/// <param name="time"></param>
		public void DisEnableUpdateTimerSFTP(bool timerRequest, int time)
		{
			// The timer is switched on or off first and then given the new interval, and every
			// change is logged to the info box.
			timerSSHConnection.Enabled = timerRequest;
			timerSSHConnection.Interval = time;

			if(timerRequest == true) WriteReportToInfoBox("Timer for check sftp connection was ENABLED.", true);
			else WriteReportToInfoBox("Timer for check sftp connection was DISABLED.", true);
		}

        #endregion
		
		#region Private calls for internal use
		
		/// <summary>
		/// Renders archiveInfo XML into tB_JCDL_Info and copies device fields into the shared
		/// Device class. Each lookup uses a fixed XPath, so a missing node yields null and the
		/// following InnerText throws into the catch. Device fields assigned before that point keep
		/// their new values.
		/// </summary>
		private void SetJCDLInformation(XmlDocument archiveInfoXml)
		{
			int dashPos = 0; // Pozice v textovych informacich
			int devListnum = 0; // Pocet polozek
			// Clearing first matters because every line below is appended with +=.
			ClearJCDLInformation();
			try
			{
				XmlNode nodeInfo;
				XmlNodeList nl;	// Seznam nalezenych uzlu
				XmlNodeList appnl;	// Seznam nalezenych uzlu
				
				#region Informace o zarizeni
				// DEVICE NAME
				nodeInfo = archiveInfoXml.SelectSingleNode("/archiveInfo/devInfo/devName");	// Najde informace o jmene zarizeni v nactenem souboru
				tB_JCDL_Info.Text += Settings.text_info_text1 + " " + nodeInfo.InnerText + "\r\n";	// Zobrazi informace o jmene zarizeni v textovem poli
				Device.dName = nodeInfo.InnerText;	// Nakopiruje jmeno zarizeni do tridy - nova globalni struktura
				
				// DEVICE SW
				nodeInfo = archiveInfoXml.SelectSingleNode("/archiveInfo/devInfo/devSwVersion");	// Najde informace o sw zarizeni v nactenem souboru
				tB_JCDL_Info.Text += Settings.text_info_text2 + " " + nodeInfo.InnerText + "\r\n";	// Zobrazi informace o sw zarizeni v textovem poli
				Device.dSwVersion = nodeInfo.InnerText;	// Nakopiruje sw verzi zarizeni do tridy - nova globalni struktura
				
				// DEVICE ID
				nodeInfo = archiveInfoXml.SelectSingleNode("/archiveInfo/devInfo/devId");	// Najde informace o id zarizeni v nactenem souboru
				// The device id is stored in Device but not shown in the text box.
				Device.dId = nodeInfo.InnerText; 	// Nakopiruje id zarizeni do tridy - nova globalni struktura
				
				// DEVICE INTERLOCKING ID. Doplneno 26.11.2014.
				nodeInfo = archiveInfoXml.SelectSingleNode("/archiveInfo/devInfo/devUnitId");	// Najde informace o id zarizeni v nactenem souboru
				string unitId = nodeInfo.InnerText;
				tB_JCDL_Info.Text += Settings.text_info_text4 + " " + unitId + "\r\n";
				Device.dUnitId = unitId;
				
				// The unit ID is split from the right on '-'. For "AB-12-3" this gives
				// unitIdLastPart = "3" and leaves "AB-12", then unitIdMiddlePart = "12" and leaves
				// "AB". If there is no '-', LastIndexOf returns -1 and Remove(-1, …) throws, so the
				// catch below clears the display.
				dashPos = unitId.LastIndexOf("-");
				string unitIdLastPart = unitId.Substring(dashPos+1, unitId.Length - (dashPos+1));
				unitId = unitId.Remove(dashPos, unitId.Length-dashPos);
				
				// A second '-' is needed as well. For "AB-3" the first split leaves "AB", this
				// lookup returns -1, and Remove then throws into the catch.
				dashPos = unitId.LastIndexOf("-");
				string unitIdMiddlePart = unitId.Substring(dashPos+1, unitId.Length - (dashPos+1));
				unitId = unitId.Remove(dashPos, unitId.Length-dashPos);
				
				// DEVICE'S CONFIGURATION
				nodeInfo = archiveInfoXml.SelectSingleNode("/archiveInfo/devInfo/devCfg");	// Najde informace o jmene konfigurace zarizeni v nactenem souboru
				tB_JCDL_Info.Text += Settings.text_info_text3 + " " + nodeInfo.InnerText + "\r\n\r\n";	// Zobrazi informace o jmene konfigurace zarizeni v textovem poli
				Device.dCfg = nodeInfo.InnerText;	// Nakopiruje konfiguraci zarizeni do tridy - nova globalni struktura
				
				// DEVICE'S CONFIGURATION VERSION
				nodeInfo = archiveInfoXml.SelectSingleNode("/archiveInfo/devInfo/devCfgVersion");	// Najde informace o verzi konfigurace zarizeni v nactenem souboru
				Device.dCfgVersion = nodeInfo.InnerText;	// Nakopiruje verzi konfigurace zarizeni do tridy - nova globalni struktura
				
				// APP SPECIFIC INFORMATION
				nodeInfo = archiveInfoXml.SelectSingleNode("/archiveInfo/devInfo");	// Najde node DevInfo, jehoz podnodes obsahuji AppSpecInfo
				// Walks every child of devInfo and uses only those named appSpecificInfo. Inside
				// each one, a key node starts a numbered entry and a value node finishes that
				// line.
				nl = nodeInfo.ChildNodes;
				tB_JCDL_Info.Text += Settings.text_info_text5 + "\r\n";	 // Vypise
				for(int i=0; i<nl.Count; i++)	// Pro vsechny videne podnodes AppSpec Info
				{
					if(nl[i].Name == "appSpecificInfo")	// Jestlize je nektery z vice childu appSpecificInfo
					{
						appnl = nl[i].ChildNodes;	// Vyhleda jejich childy
						for(int k=0; k<appnl.Count; k++)	// Pro vsechny childy
						{
							if(appnl[k].Name == "key")	// Jestlize je node s nazvem key
							{
								// The counter is not reset between appSpecificInfo elements, so
								// numbering runs on across all of them. Example: keys "a" then "b"
								// are shown as entries 1 and 2, each followed by its value and a
								// line break.
								devListnum++;	// Zvysi cislo v seznamu
								tB_JCDL_Info.Text += (devListnum + ": " + Settings.text_info_text8 + " " + appnl[k].InnerText + "  ");	// Vypise jeho obsah
							}
							else if(appnl[k].Name == "value")	// Jestlize je node s nazvem value
							{
								tB_JCDL_Info.Text += (Settings.text_info_text9 + " " + appnl[k].InnerText + "\r\n"); // Vypise jeho obsah
							}
						}
					}
				}
				tB_JCDL_Info.Text += "\r\n";
				#endregion
				
				#region Informace o DIL
				// SET DIAGUNIT NAME
				nodeInfo = archiveInfoXml.SelectSingleNode("/archiveInfo/dilInfo/diagUnitName");	// Najde informace o jmene diagunitu zarizeni v nactenem souboru
				tB_JCDL_Info.Text += Settings.text_info_text6 + " " + nodeInfo.InnerText + "\r\n";	// Vypise jeho obsah
				
				// DIL POSITION
				nodeInfo = archiveInfoXml.SelectSingleNode("/archiveInfo/dilInfo/diagUnitPosition");	// Najde informace o poizici DIL v nactenem souboru
				// Only the three listed positions are shown; any other value adds no position
				// line.
				switch(nodeInfo.InnerText)
                {
                    case "DIL-A":
                        tB_JCDL_Info.Text += Settings.text_info_text7 + " A\r\n";
                        break;
                    case "DIL-B":
                        tB_JCDL_Info.Text += Settings.text_info_text7 + " B\r\n";
                        break;
                    case "DIL-AB":
                        tB_JCDL_Info.Text += Settings.text_info_text7 + " AB\r\n";
                        break;
                }
				#endregion

				#region Informace o baterii
				// Jen pro zarizeni DZSMTV
				if(User.licenceApplication[0] != "KBS06")
				{
					// A return of 0 is treated as success, after which the battery text is read
					// from files under dataPath. Any other result appends Report_233 instead.
					if(C_JCDL_form.DownloadBatteryInfo(C_SSH_form) == 0)
					{
						tB_JCDL_Info.Text += "\r\n" + C_JCDL_form.GetBatteryTextInformation(Settings.dataPath);	// Vypise informace o baterii v textovem poli
					}
					else tB_JCDL_Info.Text += Settings.text_Report_233;
				}
				#endregion
			}
			catch // JestLize je nalezena chyba, vypise informacni zpravu
			{
				// Any exception in the steps above lands here. The partial text is cleared, the
				// current frame is logged with file information to bug_list.xml, and a message box
				// is shown.
				ClearJCDLInformation();
				StackTrace stackTrace = new StackTrace(new StackFrame(true));
				BugList.AddBugToFile(Settings.dataPath + "\\bug_list.xml", stackTrace, true, true, "Error in Set JCDL information");
				System.Windows.Forms.MessageBox.Show(Settings.text_Report_132, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		
		/// <summary>
		/// Smaze informace zobrazovane u ctecky
		/// </summary>
		private void ClearJCDLInformation()
		{
			tB_JCDL_Info.Clear();	// Vyprazdni informacni displej
		}
		
		/// <summary>
		/// Nahraje maticovy archiv do PC
		/// </summary>
		/// <param name="archiveInfo"></param>
		/// <returns></returns>
		private int DownloadJCDLArchiveInfo(XmlDocument archiveInfo)
		{
			// Returns 0 when the archive is signed and its device name matches a licence, 1 when
			// there is no licence match, 3 when the .sig download fails, 4 when the XML download
			// fails, 5 when the pair is still missing after the offer to create it or the offer is
			// declined, and 7 when recreation is declined after a signature failure. The
			// archiveInfo document passed in is filled in place.
			string readUnitName;
			string matrixName;
			bool archInfoCorrect = false;
			int imResult = 0;
			bool createNewXMLFiles = false;

			// BeginCursor here is matched by StopCursor just before the return. The recursive call
			// further down runs its own pair, so the indicator is already hidden when control
			// comes back to this call.
			BeginCursor(Settings.text_Report_148);
			
			#region Vymaz stare maticove soubory
			// Removing the local copies first means that, after a failed download, no earlier
			// archiveInfo.xml or .sig is left under dataPath to be checked or loaded.
			if(File.Exists(Settings.dataPath+"\\archiveInfo.xml"))
			{
				File.Delete(Settings.dataPath+"\\archiveInfo.xml");
			}
			if(File.Exists(Settings.dataPath+"\\archiveInfo.xml.sig"))
			{
				File.Delete(Settings.dataPath+"\\archiveInfo.xml.sig");
			}
			#endregion
			
			#region Kontrola a vytvoreni maticovych souboru
			// The XML and its signature are handled only as a pair. If just one exists on the
			// unit, it is deleted, and the user is offered the dialog that creates both.
			if(C_SSH_form.SFTPExist("/usr/diagConc/archiveInfo.xml", C_SSH_form.jcdlSftpClient) && C_SSH_form.SFTPExist("/usr/diagConc/archiveInfo.xml.sig", C_SSH_form.jcdlSftpClient))
			{
				createNewXMLFiles = true;
			}
			else
			{
				if(C_SSH_form.SFTPExist("/usr/diagConc/archiveInfo.xml", C_SSH_form.jcdlSftpClient)) C_SSH_form.SFTPDeleteFile("/usr/diagConc/archiveInfo.xml", C_SSH_form.jcdlSftpClient);
				if(C_SSH_form.SFTPExist("/usr/diagConc/archiveInfo.xml.sig", C_SSH_form.jcdlSftpClient)) C_SSH_form.SFTPDeleteFile("/usr/diagConc/archiveInfo.xml.sig", C_SSH_form.jcdlSftpClient);

				if(MessageBox.Show(Settings.text_Report_89, Settings.text_Title_4, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
				{
					// The dialog is modal, so the remote pair is checked again only after it
					// closes.
					JCDLArchiveInfo_form C_JCDLArchiveInfo_form = new JCDLArchiveInfo_form(loadedConfFile, archiveInfoFile, C_Login_form, C_Diagnostic_downloader_form, C_JCDL_form, C_SSH_form, false);
					C_JCDLArchiveInfo_form.ShowDialog();
					C_JCDLArchiveInfo_form.Dispose();

					if(C_SSH_form.SFTPExist("/usr/diagConc/archiveInfo.xml", C_SSH_form.jcdlSftpClient) && C_SSH_form.SFTPExist("/usr/diagConc/archiveInfo.xml.sig", C_SSH_form.jcdlSftpClient))
					{
						createNewXMLFiles = true;
					}
					else
					{
						imResult = 5;
					}
				}
				else imResult = 5;
			}
			#endregion
			
			#region Stahnuti archiveInfo.xml a porovnani s licencnim souborem
			if(createNewXMLFiles == true)
			{
				// Downloads from /usr/diagConc into dataPath; the XML is fetched first, and the
				// signature only if that succeeded.
				if(C_SSH_form.SFTPDownloadFile("/usr/diagConc", Settings.dataPath, "archiveInfo.xml", true, C_SSH_form.jcdlSftpClient))
				{
					// Stahnuti archiveInfo.xml.sig
					if(C_SSH_form.SFTPDownloadFile("/usr/diagConc", Settings.dataPath, "archiveInfo.xml.sig", true, C_SSH_form.jcdlSftpClient))
					{
						// Verifies the downloaded XML against its .sig using RK.xml from the
						// application folder. The XML is loaded and trusted for licence matching
						// only when this returns true.
						if(C_JCDL_form.CheckHashFile(Settings.dataPath+"\\archiveInfo.xml", Settings.applicationPath+"\\RK.xml", Settings.dataPath+"\\archiveInfo.xml.sig"))
						{
							if(FilesManager.LoadXMLFile(Settings.dataPath+"\\archiveInfo.xml", archiveInfo) == true)
							{
								readUnitName = archiveInfo.SelectSingleNode("/archiveInfo/devInfo/devName").InnerText;
								matrixName = archiveInfo.SelectSingleNode("/archiveInfo/dilInfo/diagUnitName").InnerText;
								// The match is a substring test against the first
								// licenceCountApplication licence entries, and the first hit stops
								// the loop. Example: a devName of "XKBS06-1" matches a licence
								// entry of "KBS06".
								for(int i=0; i<User.licenceCountApplication; i++)
								{
									if(readUnitName.Contains(User.licenceApplication[i]))
									{
										archInfoCorrect = true;
										imResult = 0;
										MessageBox.Show(Settings.text_Report_83+" "+matrixName, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
										break;
									}
								}
								if(archInfoCorrect == false)
								{
									imResult = 1;
									// Records access information with the code "PF" through the
									// SSH form before telling the user that no licence matches.
									C_JCDL_form.CreateAccessInformation("PF", C_SSH_form);
									MessageBox.Show(Settings.text_Report_84, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								}
							}
						}
						else
						{
							// After a failed signature check, answering yes deletes the pair on
							// the unit and lets the user create it again, which is then downloaded
							// and checked as above. Answering no returns 7.
							if(MessageBox.Show(Settings.text_Report_123, Settings.text_Title_4, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
							{
								if(C_SSH_form.SFTPExist("/usr/diagConc/archiveInfo.xml", C_SSH_form.jcdlSftpClient)) C_SSH_form.SFTPDeleteFile("/usr/diagConc/archiveInfo.xml", C_SSH_form.jcdlSftpClient);
								if(C_SSH_form.SFTPExist("/usr/diagConc/archiveInfo.xml.sig", C_SSH_form.jcdlSftpClient)) C_SSH_form.SFTPDeleteFile("/usr/diagConc/archiveInfo.xml.sig", C_SSH_form.jcdlSftpClient);

								JCDLArchiveInfo_form C_JCDLArchiveInfo_form = new JCDLArchiveInfo_form(loadedConfFile, archiveInfoFile, C_Login_form, C_Diagnostic_downloader_form, C_JCDL_form, C_SSH_form, false);
								C_JCDLArchiveInfo_form.ShowDialog();
								C_JCDLArchiveInfo_form.Dispose();

								if(C_SSH_form.SFTPExist("/usr/diagConc/archiveInfo.xml", C_SSH_form.jcdlSftpClient) && C_SSH_form.SFTPExist("/usr/diagConc/archiveInfo.xml.sig", C_SSH_form.jcdlSftpClient))
								{
									// Runs the whole procedure again, including deleting the local
									// copies, and returns that run's code as this call's result.
									// Each further signature failure can recurse once more for as
									// long as the user answers yes.
									imResult = DownloadJCDLArchiveInfo(archiveInfo);
								}
								else
								{
									imResult = 5;
								}
							}
							else imResult = 7;
						}
					}
					else
					{
						imResult = 3;
						// A missing signature download records access information with the code
						// "IF" and returns 3.
						C_JCDL_form.CreateAccessInformation("IF", C_SSH_form);
						MessageBox.Show(Settings.text_Report_124, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
				else
				{
					imResult = 4;
					MessageBox.Show(Settings.text_Report_125, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			#endregion

			// Reached on every path out of the method, including after the recursive call.
			StopCursor();

			return imResult;
		}
		
		#endregion
		
		#region Rutiny obsluhy hlavniho okna
		
		/// <summary>
		/// Rutiny obsluhy hlavniho okna
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Load_form(object sender, EventArgs e)
		{
			// Writes the program title with its version and revision, followed by two further
			// lines, to the info box.
			WriteReportToInfoBox("STAHOVAČ DIAGNOSTICKÝCH DAT VZ - "+C_Diagnostic_downloader_form.VersionSw+"."+C_Diagnostic_downloader_form.RevisionSw, false);
			WriteReportToInfoBox("Example Rail s.r.o. 2017", false);
			WriteReportToInfoBox(" ", false);
			
			// Settings, configuration and licence are loaded only if the data files check passes;
			// otherwise the form closes.
			if(CheckDataFiles(false))
			{
				// If the user settings under dataPath fail to load, the copy is replaced with the
				// default from applicationPath and loaded once more; a second failure closes the
				// form.
				if(LoadUserSettings(loadedUserSettings, Settings.dataPath+"\\sddvzuser.xml") == false)
				{
					MessageBox.Show("Nepodařilo se načíst uživatelské nastavení. Všechny předvolby byly nastaveny na původní hodnotu. / Loading user settings wasn't correct. Users settings is set to default values.", "Správce souborů / File manager", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					if(File.Exists(Settings.dataPath+"\\sddvzuser.xml"))
					{
						File.Delete(Settings.dataPath+"\\sddvzuser.xml");
					}
					File.Copy(Settings.applicationPath+"\\sddvzuser.xml", Settings.dataPath+"\\sddvzuser.xml", true);
					if(LoadUserSettings(loadedUserSettings, Settings.dataPath+"\\sddvzuser.xml") == false)
					{
						MessageBox.Show(Settings.text_Report_220, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						Close();
					}
				}

				// The configuration must both load and pass CheckHashCode. If either fails, the
				// XML and its hash .bin are restored together from applicationPath, so the pair
				// stays consistent, and then both steps are retried.
				if((LoadConfiguration(loadedConfFile, Settings.dataPath+"\\sddvzconf.xml") == false) ||
				   (C_Login_form.CheckHashCode(loadedConfFile) == false))
				{
					if(File.Exists(Settings.applicationPath+"\\sddvzconf.xml") && File.Exists(Settings.applicationPath+"\\sddvzconfcode.bin"))
					{
						File.Copy(Settings.applicationPath+"\\sddvzconf.xml", Settings.dataPath+"\\sddvzconf.xml", true);	// Prekopirovani konfiguracniho XML souboru do datove cesty
						File.Copy(Settings.applicationPath+"\\sddvzconfcode.bin", Settings.dataPath+"\\sddvzconfcode.bin", true);	// Prekopirovani konfiguracniho hash souboru do datove cesty
						MessageBox.Show(Settings.text_Report_223, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show(Settings.text_Report_42, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						Close();
					}

					WriteReportToInfoBox(Settings.text_Report_185, false);
					if((LoadConfiguration(loadedConfFile, Settings.dataPath+"\\sddvzconf.xml") == false) ||
					   (C_Login_form.CheckHashCode(loadedConfFile) == false))
					{
						MessageBox.Show(Settings.text_Report_42, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						Close();
					}
					else MessageBox.Show(Settings.text_Report_184, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}

				// Setting the role to NONE before InitGUI means the role checks in
				// SetJCDLComponentsAction treat the user as neither ADMIN nor SERVICE until a
				// login happens.
				C_Login_form.UID = C_Login.USER_ID.NONE;
				
				InitGUI();	// Naplni GUI polozky

				// A licence is loaded at startup only if the last licence path still exists. A
				// return of 0 marks the loaded licence as correct; any other value marks it
				// incorrect.
				if(File.Exists(LastLicencePath))
				{
					if(C_Login_form.LoadLicence(LastLicencePath, C_Login.LicenceIdentificator, true) == 0)
					{
						C_Login_form.CorrectLoadedLicence = true;
					}
					else
					{
						C_Login_form.CorrectLoadedLicence = false;
					}
				}
			}
			else
			{
				MessageBox.Show(Settings.text_Report_186, Settings.text_Title_4, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Close();
			}
		}

		private void Change_information_about_disc(object sender, EventArgs e)
		{
			UpdateDiskInformation();
		}

		/// <summary>
		/// Update Progress Bar.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Update_Progress_Bar(object sender, EventArgs e)
		{
			// Each shared status field is consumed and then reset, so any one message is written
			// only once however often this handler runs.
			if(C_Diagnostic_downloader_form.ReportToInfo != "")
			{
				WriteReportToInfoBox(C_Diagnostic_downloader_form.ReportToInfo, true);
				C_Diagnostic_downloader_form.ReportToInfo = "";
			}

			// reportToProgress works only as a flag; the value shown is finishedPercent. With
			// "D3", 7 is shown as "007 %".
			if(C_Diagnostic_downloader_form.reportToProgress != "")
			{
				status_ProgressBar_finished_percent.Value = C_Diagnostic_downloader_form.finishedPercent;
				WriteToStatusLine((int) STATUS_BAR.FINISHED_PERCENT, C_Diagnostic_downloader_form.finishedPercent.ToString("D3") + " %");
				C_Diagnostic_downloader_form.reportToProgress = "";
			}

			// Write LastError
			if(C_Diagnostic_downloader_form.LastError != 0)
			{
				// The error number is logged and then zeroed, so it is reported once.
				WriteReportToInfoBox("LAST ERROR - "+Convert.ToString(C_Diagnostic_downloader_form.LastError), true);
				C_Diagnostic_downloader_form.LastError = 0;
			}

			// A false workingWithMemory means the job has finished. This handler's own timer is
			// stopped, the disk-count and DIL-header timers are restarted, and the progress
			// display and cursor are reset before the outcome is reported.
			if(C_Diagnostic_downloader_form.workingWithMemory == false)
			{
				DisEnableUpdateTimerJDLG(false);
				DisEnableHardDiskCountTimerJDLG(true);	// Zapne timer na kontrolu aktualnich disku
				DisEnableDiLReadHeaderTimerJDLG(true);
				status_ProgressBar_finished_percent.Value = 0;
				WriteToStatusLine((int) STATUS_BAR.FINISHED_PERCENT, "000 %");
				WriteToStatusLine((int) STATUS_BAR.ACTION, Settings.text_status_action);
				StopCursor();

				C_Diagnostic_downloader_form.RefreshChangedCALDANIADiskInformation(C_Diagnostic_downloader_form, C_Diagnostic_downloader_form.selDiskIndex);

				// On success the components are restored for LastAction 1 to 4, and any other
				// value is treated as 1.
				if(C_Diagnostic_downloader_form.errorFlag == false)
				{
					switch(C_Diagnostic_downloader_form.LastAction)
					{
						case 1:
							DisEnAbledComponentsForJDLGAction(true, 1);
							break;
						case 2:
							DisEnAbledComponentsForJDLGAction(true, 2);
							break;
						case 3:
							DisEnAbledComponentsForJDLGAction(true, 3);
							break;
						case 4:
							DisEnAbledComponentsForJDLGAction(true, 4);
							break;
						default:
							DisEnAbledComponentsForJDLGAction(true, 1);
							break;
					}
					
					// A user cancel shows Report_58 and returns early, so no per-action success
					// message is shown; the cancel flag is cleared first so it is not reported
					// again.
					if(C_Diagnostic_downloader_form.UserCanceled == true)
					{
						C_Diagnostic_downloader_form.UserCanceled = false;
						System.Windows.Forms.MessageBox.Show(Settings.text_Report_58, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return;
					}
					else
					{
						switch(C_Diagnostic_downloader_form.LastAction)
						{
							case 1:
								WriteReportToInfoBox("All memory was downloaded", true);
								System.Windows.Forms.MessageBox.Show(Settings.text_Report_9, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								DisEnAbledComponentsForJDLGAction(true, 1);
								break;
							case 2:
								WriteReportToInfoBox("Data was downloaded", true);
								System.Windows.Forms.MessageBox.Show(Settings.text_Report_10, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								DisEnAbledComponentsForJDLGAction(true, 2);
								break;
							case 3:
								WriteReportToInfoBox("All memory was formatted", true);
								System.Windows.Forms.MessageBox.Show(Settings.text_Report_11, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								DisEnAbledComponentsForJDLGAction(true, 3);
								break;
							case 4:
								WriteReportToInfoBox("Data was formatted", true);
								System.Windows.Forms.MessageBox.Show(Settings.text_Report_12, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								DisEnAbledComponentsForJDLGAction(true, 4);
								break;
							default:
								System.Windows.Forms.MessageBox.Show(Settings.text_Report_13, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Hand);
								DisEnAbledComponentsForJDLGAction(true, 1);
								break;
						}
					}
				}
				else
				{
					switch(C_Diagnostic_downloader_form.LastAction)
					{
						case 1:
							DisEnAbledComponentsForJDLGAction(true, 1);
							break;
						case 2:
							DisEnAbledComponentsForJDLGAction(true, 2);
							break;
						case 3:
							DisEnAbledComponentsForJDLGAction(true, 3);
							break;
						case 4:
							DisEnAbledComponentsForJDLGAction(true, 4);
							break;
						default:
							DisEnAbledComponentsForJDLGAction(true, 1);
							break;
					}
					
					// Save and format error numbers are checked separately, so both messages can
					// appear for one job. Numbers outside 1 to 7 show nothing.
					if(C_Diagnostic_downloader_form.saveErrorNumber > 0)
					{
						switch(C_Diagnostic_downloader_form.saveErrorNumber)
						{
							case 1:
								System.Windows.Forms.MessageBox.Show(Settings.text_Report_50, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Hand);
								break;
							case 2:
								System.Windows.Forms.MessageBox.Show(Settings.text_Report_69, Settings.text_Title_3, MessageBoxButtons.OK, MessageBoxIcon.Hand);
								break;
							case 3:
								System.Windows.Forms.MessageBox.Show(Settings.text_Report_20, Settings.text_Title_3, MessageBoxButtons.OK, MessageBoxIcon.Hand);
								break;
							case 4:
								System.Windows.Forms.MessageBox.Show(Settings.text_Report_21, Settings.text_Title_3, MessageBoxButtons.OK, MessageBoxIcon.Hand);
								break;
							case 5:
								System.Windows.Forms.MessageBox.Show(Settings.text_Report_22, Settings.text_Title_3, MessageBoxButtons.OK, MessageBoxIcon.Hand);
								break;
							case 6:
								System.Windows.Forms.MessageBox.Show(Settings.text_Report_23, Settings.text_Title_3, MessageBoxButtons.OK, MessageBoxIcon.Hand);
								break;
							case 7:
								System.Windows.Forms.MessageBox.Show(Settings.text_Report_58, Settings.text_Title_3, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								break;
						}
					}
					
					if(C_Diagnostic_downloader_form.formatErrorNumber > 0)
					{
						switch(C_Diagnostic_downloader_form.formatErrorNumber)
						{
							case 1:
								System.Windows.Forms.MessageBox.Show(Settings.text_Report_71, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Hand);
								break;
							case 2:
								System.Windows.Forms.MessageBox.Show(Settings.text_Report_51, Settings.text_Title_2, MessageBoxButtons.OK, MessageBoxIcon.Hand);
								break;
							case 3:
								System.Windows.Forms.MessageBox.Show(Settings.text_Report_69, Settings.text_Title_3, MessageBoxButtons.OK, MessageBoxIcon.Hand);
								break;
							case 4:
								System.Windows.Forms.MessageBox.Show(Settings.text_Report_20, Settings.text_Title_3, MessageBoxButtons.OK, MessageBoxIcon.Hand);
								break;
							case 5:
								System.Windows.Forms.MessageBox.Show(Settings.text_Report_21, Settings.text_Title_3, MessageBoxButtons.OK, MessageBoxIcon.Hand);
								break;
							case 6:
								System.Windows.Forms.MessageBox.Show(Settings.text_Report_22, Settings.text_Title_3, MessageBoxButtons.OK, MessageBoxIcon.Hand);
								break;
							case 7:
								System.Windows.Forms.MessageBox.Show(Settings.text_Report_23, Settings.text_Title_3, MessageBoxButtons.OK, MessageBoxIcon.Hand);
								break;
						}
					}
					
					// Only errorFlag is reset here, so the next finished job takes the success
					// path unless it sets the flag again.
					C_Diagnostic_downloader_form.errorFlag = false;
				}
			}
		}
		#endregion
	}
}
