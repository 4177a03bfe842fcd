using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Diagnostic_downloader.Tests
{
    /// <summary>
    /// Runs the program as a user would: starts Main_form with its Load, clicks its controls,
    /// answers the dialogs it opens and pumps its timers.
    /// </summary>
    public sealed class ProgramDriver : IDisposable
    {
        public static readonly string Root = FindRoot();
        public static readonly string DataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CALDANIA_Praha", "SDDVZ_data");
        public static readonly string DiskImages = Environment.GetEnvironmentVariable("DIAG_DISK_IMAGES");

        public readonly Main_form Form;
        /// <summary>Texts of the message boxes shown, in order.</summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>Answers to the next message boxes; without one, Yes where offered, else OK.</summary>
        public readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
        /// <summary>Called once for each other dialog of the program (not message or file boxes).</summary>
        public Action<Form> OnDialog;
        /// <summary>The files the next open-file dialogs answer with.</summary>
        public readonly Queue<string> FilesToOpen = new Queue<string>();

        private readonly System.Windows.Forms.Timer dialogTimer = new System.Windows.Forms.Timer();
        private readonly HashSet<Form> handled = new HashSet<Form>();

        private ProgramDriver(DialogResult[] answers)
        {
            Array.ForEach(answers, Answers.Enqueue);
            dialogTimer.Interval = 50;
            dialogTimer.Tick += AnswerDialogs;
            dialogTimer.Start();
            Form = new Main_form();
            Form.Show();
            Pump(() => false, 0.2);
        }

        /// <summary>
        /// Starts the program; fresh removes the per-user data folder first, as on a first start.
        /// The answers go to the message boxes of the start.
        /// </summary>
        public static ProgramDriver Start(bool fresh = true, params DialogResult[] answers)
        {
            if (fresh && Directory.Exists(DataPath))
            {
                Directory.Delete(DataPath, true);
            }
            return new ProgramDriver(answers);
        }

        /// <summary>
        /// The state that a correct login leaves: the licence buffers filled by the test, then
        /// LoginNewUserAcount, ChangeUID and AfterCorrectLogin.
        /// </summary>
        public void LoginAs(int level, params string[] applications)
        {
            C_Login login = Form.C_Login_form;
            login.licencePathBuff = Path.Combine(Path.GetTempPath(), "test.azdlic");
            login.licenceNameBuff = "Jan";
            login.licenceSurnameBuff = "Novák";
            login.licenceCompanyBuff = "Test";
            login.licenceCountApplicationBuff = applications.Length;
            login.licenceApplicationBuff = new string[10];
            applications.CopyTo(login.licenceApplicationBuff, 0);
            login.licenceProtectionBuff = level;
            login.licencePasswordBuff = "heslo";
            login.licenceDateBuff = "01.01.2026";
            login.licenceEndingDateBuff = "31.12.2099";
            login.userIdForSignatureBuff = "jnovak";
            login.LoginNewUserAcount();
            Assert.True(Form.ChangeUID(level));
            login.AfterCorrectLogin();
        }

        public T Get<T>(string field)
        {
            return Field<T>(Form, field);
        }

        /// <summary>
        /// A field of the program's forms, public or not (their controls are mostly private).
        /// </summary>
        public static T Field<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(owner);
        }

        public void Click(string control)
        {
            object item = Get<object>(control);
            if (item is ToolStripItem)
                ((ToolStripItem)item).PerformClick();
            else
                ((Button)item).PerformClick();
        }

        /// <summary>
        /// Selects a tab of tabControlUnits as the user does (Selecting, then Selected).
        /// </summary>
        public void SelectUnitTab(int index)
        {
            Form.tabControlUnits.SelectedIndex = index;
            Pump(() => false, 0.1);
        }

        /// <summary>
        /// Processes the program's events and timers until the condition holds.
        /// </summary>
        public void Pump(Func<bool> until, double seconds = 60)
        {
            Stopwatch watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            while (!until() && watch.Elapsed.TotalSeconds < seconds);
        }

        /// <summary>
        /// Waits for the next message box whose text contains the given text.
        /// </summary>
        public void WaitForMessage(string text, double seconds = 60)
        {
            Pump(() => Messages.Any(m => m.Contains(text)), seconds);
            Assert.Contains(Messages, m => m.Contains(text));
        }

        public static void Run(string script, params string[] arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo(Path.Combine(Root, script), string.Join(" ", arguments)) { UseShellExecute = false };
            using (Process process = Process.Start(start))
            {
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }

        /// <summary>
        /// The disk images as the recording unit leaves them; the DiL disk padded to the size given.
        /// </summary>
        public static void ResetDisks(long dilDiskSize = 0)
        {
            Run("stubs/disks/make-images.py", "--reset", DiskImages);
            if (dilDiskSize > 0)
            {
                using (FileStream image = File.OpenWrite(Path.Combine(DiskImages, "disk1-dil.img")))
                {
                    image.SetLength(dilDiskSize);
                }
            }
        }

        private void AnswerDialogs(object sender, EventArgs e)
        {
            // The file dialogs keep their form between two ShowDialog calls.
            handled.RemoveWhere(dialog => !dialog.Visible);
            foreach (Form dialog in Application.OpenForms.Cast<Form>().ToArray())
            {
                string type = dialog.GetType().FullName;
                if (dialog == Form || handled.Contains(dialog))
                {
                    continue;
                }
                if (type.EndsWith("MessageBoxForm"))
                {
                    handled.Add(dialog);
                    Messages.Add((string)dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog));
                    bool yesNo = dialog.Controls.OfType<Button>().Any(b => b.Text == "Yes");
                    dialog.DialogResult = Answers.Count > 0 ? Answers.Dequeue() : (yesNo ? DialogResult.Yes : DialogResult.OK);
                }
                else if (type.EndsWith("CommonDialog+DialogForm"))
                {
                    handled.Add(dialog);
                    dialog.BeginInvoke(new Action<Form>(AnswerFileDialog), dialog);
                }
                else if (OnDialog != null)
                {
                    handled.Add(dialog);
                    // Posted, so the dialog's own message boxes are answered by later ticks.
                    dialog.BeginInvoke(OnDialog, dialog);
                }
            }
        }

        /// <summary>
        /// A folder dialog is confirmed with the folder preset by the program; a file dialog gets
        /// the next of FilesToOpen typed in.
        /// </summary>
        private void AnswerFileDialog(Form dialog)
        {
            List<Control> controls = new List<Control>();
            Walk(dialog, controls);
            ComboBox name = controls.OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
            Button open = controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Open");
            if (name != null && open != null)
            {
                // The folder first, as the program's start folder "C:\" does not exist here.
                string file = FilesToOpen.Dequeue();
                name.Text = Path.GetDirectoryName(file);
                open.PerformClick();
                name.Text = Path.GetFileName(file);
                open.PerformClick();
            }
            else
            {
                dialog.DialogResult = DialogResult.OK;
            }
        }

        private static void Walk(Control control, List<Control> all)
        {
            all.Add(control);
            foreach (Control child in control.Controls)
            {
                Walk(child, all);
            }
        }

        private static string FindRoot()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(folder, "stubs")))
            {
                folder = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar));
            }
            return folder;
        }

        public void Dispose()
        {
            dialogTimer.Stop();
            Form.Dispose();
            dialogTimer.Dispose();
        }
    }
}
