using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PrivateDiary.Tests
{
    // Runs the real Form1 beside the test host's executable, where it keeps its files,
    // and puts back the year files, Backup folder and Settings that were there before.
    public abstract class FormTest : IDisposable
    {
        protected static readonly string Dir = Application.StartupPath;
        /// <summary>
        /// A diary day here starts at 04:00, so at 02:00 this is still yesterday's date.
        /// </summary>
        protected static readonly DateTime Today = DateTime.Now.AddHours(-4.0).Date;
        protected static readonly string Version = typeof(Form1).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
        protected static readonly string YearFile = Path.Combine(Dir, Today.Year.ToString());
        /// <summary>
        /// A unique folder per test instance, so the files it keeps never collide with another
        /// test's.
        /// </summary>
        private readonly string aside = Path.Combine(Dir, "aside-" + Guid.NewGuid());
        protected Form1 Form;

        protected FormTest()
        {
            // The aside folder is created only when there is something to move, which is why
            // Dispose checks that it exists.
            foreach (string path in DiaryFiles(Dir))
                Directory.Move(path, Path.Combine(Directory.CreateDirectory(this.aside).FullName, Path.GetFileName(path)));
        }

        public void Dispose()
        {
            // Closing the form can still write the year file, so it happens before the deletion
            // below.
            this.Form?.Dispose();
            // Whatever the test created is removed first, so that moving the earlier files back
            // finds no name already taken.
            foreach (string path in DiaryFiles(Dir))
                if (Directory.Exists(path)) Directory.Delete(path, true); else File.Delete(path);
            if (!Directory.Exists(this.aside))
                return;
            foreach (string path in DiaryFiles(this.aside))
                Directory.Move(path, Path.Combine(Dir, Path.GetFileName(path)));
            Directory.Delete(this.aside);
        }

        private static string[] DiaryFiles(string dir)
        {
            // Only Settings, Backup and all-digit year names count; anything else beside the
            // executable is left alone.
            return Directory.GetFileSystemEntries(dir).Where(path => Path.GetFileName(path) == "Settings" || Path.GetFileName(path) == "Backup" || Path.GetFileName(path).All(char.IsDigit)).ToArray();
        }

        // Starts the main window as the program does and waits until its settings are applied.
        protected Form1 Open()
        {
            // Closing the previous window is what saves its unsaved text, as
            // EntriesAreSavedOnSaveClosingAndYearChange relies on.
            this.Form?.Close();
            this.Form = new Form1();
            this.Form.Show();
            // Opacity stays below 1 until the settings are applied; this waits at most 500 × 10 ms
            // = 5 s and returns even if it never gets there.
            for (int i = 0; i < 500 && this.Form.Opacity < 1.0; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return this.Form;
        }

        protected MonthCalendar Calendar
        {
            get { return (MonthCalendar)this.Form.Controls["MonthCalendar1"]; }
        }

        protected void Passphrase(string phrase)
        {
            this.Form.TextBox3.Text = phrase;
            // A '\r' key press is the Enter that confirms the passphrase.
            Raise(this.Form.TextBox3, "OnKeyPress", new KeyPressEventArgs('\r'));
        }

        // A year file for today holding one entry, written by the program itself.
        protected Form1 Created(string entry = null)
        {
            this.Open();
            this.Passphrase("abc");
            if (entry != null)
                this.Form.TextBox1.AppendText(entry);
            return this.Form;
        }

        protected static void Raise(Control control, string handler, EventArgs e)
        {
            // The On* methods are protected, so they are called through reflection to run the
            // form's handlers without real input.
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        // Does what may open a MessageBox, gives it the answer and returns its text ("" when none opened).
        protected static string Answer(DialogResult answer, Action action)
        {
            string text = "";
            // A Forms timer ticks on the UI thread even while a modal box blocks action(), so it
            // can find and close that box.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // If no box of this type ever appears, nothing is answered and the empty text
                    // is returned.
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.GetType().Name == "MessageBoxForm");
                    if (box == null)
                        return;
                    text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    // Setting DialogResult closes the modal box with that answer.
                    box.DialogResult = answer;
                };
                timer.Start();
                action();
            }
            return text;
        }
    }
}
