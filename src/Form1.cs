/*
 * Keeps a diary with one text entry per day, stored in the 366-slot DiaryDays array and saved as
 * one AES-encrypted file per year under the program folder. Every date change goes through
 * SetTheDate, which saves the outgoing year if it has edits, loads the new year and shows the day
 * through DisplayEntry. Typing copies TextBox1 into DiaryDays and sets Button1's caption to
 * "Save", which is the unsaved-edits flag checked on year switches and on closing. The passphrase
 * box TextBox3 builds Key from its text, and its background colour records the year's state.
 * Display settings go to a "Settings" file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using PrivateDiary.Properties;

namespace PrivateDiary
{
    /// <summary>
    /// The main window holds all diary state in fields and handles every UI event itself, so most
    /// methods read and write the same shared fields (TheDate, DiaryDays, Key, Button1.Text).
    /// </summary>
    public class Form1 : Form
    {
        private const int EM_LINESCROLL = 182;
        /// <summary>
        /// Screen Y of the cursor at the last mouse-down or at the last applied drag step;
        /// Label_MouseMove measures movement from this anchor.
        /// </summary>
        private int MouseY;
        /// <summary>
        /// The date being shown: DayOfYear - 1 indexes DiaryDays, and Year names the file that is
        /// loaded and saved.
        /// </summary>
        private DateTime TheDate;
        /// <summary>
        /// Date of the next non-empty entry found by DisplayEntry; clicking the hint text in
        /// TextBox1 jumps to it.
        /// </summary>
        private DateTime TemporaryDate;
        /// <summary>
        /// Appended to on each failed save and never reset here, so each error box also repeats
        /// earlier failures.
        /// </summary>
        private string SaveErrors;
        /// <summary>
        /// The passphrase Key was last built from; while it is null, DiaryLoad only shows a prompt
        /// and decrypts nothing.
        /// </summary>
        private string PassPhrase;
        private int Mspeed = 25;
        /// <summary>
        /// Set to "Day", "Month" or "Year" when the mouse enters a date label, and to "" over
        /// TextBox1; it picks which part of the date a drag or wheel step changes.
        /// </summary>
        private string AmountChange;
        /// <summary>
        /// Last text entered in the passphrase box; DiarySave refuses to write while it or
        /// PassPhrase is empty, and treats a difference between them as a pending passphrase
        /// change.
        /// </summary>
        private string TmpPhrase = "";
        /// <summary>
        /// One slot per day, indexed by DayOfYear - 1; 366 slots so that 31 December of a leap year
        /// fits, while in other years slot 365 is never shown.
        /// </summary>
        private string[] DiaryDays = Enumerable.Repeat("", 366).ToArray();
        public FontDialog FontDialog1;
        private IContainer components;
        internal TextBox TextBox1;
        internal ToolTip ToolTip1;
        internal TextBox TextBox3;
        internal Label LbProgress;
        internal Label Label3;
        internal Label Label2;
        internal Label Label1;
        internal Button Button1;
        internal Button Button4;
        internal TextBox TextBox5;
        internal TextBox TextBox2;
        internal Button Button6;
        internal Button Button3;
        internal Button Button2;
        internal CheckBox CheckBox3;
        internal CheckBox CheckBox2;
        internal CheckBox CheckBox1;
        internal ColorDialog ColorDialog1;
        internal Label Label4;
        internal Button Button7;
        internal Button Button5;
        private Panel panel1;
        private MonthCalendar MonthCalendar1;
        private Button button8;
        /// <summary>
        /// Directory separator used to build every path under Application.StartupPath.
        /// </summary>
        private char DS;
        /// <summary>
        /// 32 bytes, so RijndaelManaged uses a 256-bit key; it is rebuilt from OrigKey plus the
        /// passphrase whenever a passphrase is accepted.
        /// </summary>
        private byte[] Key = new byte[32];
        private byte[] OrigKey = new byte[32];
        /// <summary>
        /// 16 bytes to match the 128-bit block; the same Iv is used to encrypt and decrypt, so
        /// files only open with the Iv they were written with.
        /// </summary>
        private byte[] Iv = new byte[16];
        /// <summary>
        /// InitializeComponent sets this to the name of the control it is configuring, so the
        /// constructor's error box can say how far setup got.
        /// </summary>
        public string initErr = "";

        [DllImport("user32.dll")]
        private static extern int SetScrollPos(IntPtr hWnd, int nBar, int nPos, bool bRedraw);

        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// If InitializeComponent throws, the error is shown with initErr and construction carries
        /// on, so the font dialog is still created afterwards.
        /// </summary>
        public Form1()
        {
            this.DS = Path.DirectorySeparatorChar;
            string str = "Initializing main Form:";
            try
            {
                this.InitializeComponent();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Error while " + str + Environment.NewLine + initErr + Environment.NewLine + ex.Message, "Error:", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            initErr = "Initializing FontDialogue1";
            this.addFontDialogue();
        }

        /// <summary>
        /// If the font dialog cannot be created, the Font button is disabled so Button2_Click
        /// cannot use a null dialog.
        /// </summary>
        private void addFontDialogue()
        {
            try
            {
                this.FontDialog1 = new FontDialog();
                FontDialog fontDialog = this.FontDialog1;
                fontDialog.ShowApply = true;
                // ShowApply adds an Apply button whose handler previews the font on TextBox1 while
                // the dialog stays open.
                fontDialog.Apply += new EventHandler(this.FontDialog1_Apply);
            }
            catch
            {
                this.Button2.Enabled = false;
            }
        }

        private void FontDialog1_Apply(object sender, EventArgs e)
        {
            this.TextBox1.Font = this.FontDialog1.Font;
        }

        /// <summary>
        /// Three cases: with no passphrase yet, it only shows a prompt; with a file for the year,
        /// it decrypts it into DiaryDays; with no file, it clears DiaryDays and asks for a new
        /// passphrase. Callers pass TheDate.Year, so both file checks look at the same file.
        /// </summary>
        protected void DiaryLoad(int TheYear)
        {
            this.Button1.Text = "Loading";
            if (this.PassPhrase == null)
            {
                // DiaryDays is left untouched here; the entries are read only after a passphrase
                // is entered and TextBox3_KeyPress calls this method again.
                if (File.Exists(Application.StartupPath + this.DS.ToString() + this.TheDate.Year.ToString()))
                    this.TextBox1.Text = "Please enter your Passphrase to load this year.";
                else
                {
                    this.TextBox1.Text = "To create a new diary for " + this.TheDate.Year.ToString() + ", please type in a Passphrase into the purple box, then press enter.";
                    this.TextBox3.Text = "";
                    this.TextBox3.BackColor = Color.Purple;
                }
            }
            else if (File.Exists(Application.StartupPath + this.DS.ToString() + TheYear.ToString()))
            {
                // The whole file is read into memory and decrypted with the current Key and Iv.
                RijndaelManaged rijndaelManaged = new RijndaelManaged();
                byte[] buffer = File.ReadAllBytes(Application.StartupPath + this.DS.ToString() + TheYear.ToString());
                MemoryStream memoryStream1 = new MemoryStream(buffer);
                CryptoStream cryptoStream1 = new CryptoStream(memoryStream1, rijndaelManaged.CreateDecryptor(this.Key, this.Iv), CryptoStreamMode.Read);
                // The ciphertext length is an upper bound on the plaintext length, because padding
                // only adds bytes; any unused trailing bytes stay zero and end up after the last
                // separator.
                byte[] numArray = new byte[buffer.Length];
                string[] strArray;
                try
                {
                    // With a wrong Key, the padding check usually throws here. A file that splits
                    // into fewer than 366 pieces makes the copy loop throw. Both land in the catch
                    // below as a passphrase mismatch.
                    cryptoStream1.Read(numArray, 0, buffer.Length);
                    cryptoStream1.Close();
                    memoryStream1.Close();
                    // DiarySave writes each of the 366 entries followed by this separator, so
                    // pieces 0 to 365 are the days and anything after them is ignored.
                    strArray = Encoding.UTF8.GetString(numArray).Split('ᖳ');
                    // Counts entries so that every fifth one widens the progress label by 6 px and
                    // pumps messages: 366 entries give 73 steps, or 438 px, before the finally
                    // block resets it.
                    int num3 = 1;
                    int index = 0;
                    while (index <= 365)
                    {
                        this.DiaryDays[index] = strArray[index];
                        if (num3 == 5)
                        {
                            this.LbProgress.Width += 6;
                            this.LbProgress.Refresh();
                            num3 = 1;
                            Application.DoEvents();
                        }
                        else
                            ++num3;
                        checked { ++index; }
                    }
                    // Green marks the year as unlocked; after this, pressing Enter in TextBox3 is
                    // treated as a passphrase change.
                    this.TextBox3.BackColor = Color.Green;
                    // Assigning Text raises TextBox1_TextChanged, but the text equals the stored
                    // slot, so Button1 is not set to "Save".
                    this.TextBox1.Text = this.DiaryDays[this.TheDate.DayOfYear - 1];
                    this.TextBox1.Focus();
                    this.TextBox1.SelectionStart = this.TextBox1.Text.Length;
                    this.TextBox1.SelectionLength = 0;
                    this.TextBox1.ScrollToCaret();
                    this.Button1.Text = "Loaded";
                }
                catch
                {
                    // Maroon marks a failed unlock. Clearing TmpPhrase makes DiarySave refuse to
                    // write until a passphrase is entered again.
                    this.TextBox3.BackColor = Color.Maroon;
                    this.TextBox3.Text = "";
                    this.TmpPhrase = "";
                    this.TextBox3.Focus();
                    this.TextBox1.Text = "Passphrase mismatch. Please try entering your passphrase for the selected year again.";
                }
                finally
                {
                    this.LbProgress.Width = 0;
                }
            }
            else
            {
                // No file exists for this year, so all slots are blanked; otherwise the previous
                // year's entries would appear under the new year.
                int num = 0;
                int index = this.DiaryDays.Length - 1;
                do
                {
                    this.DiaryDays[num] = "";
                    checked { ++num; }
                }
                while (num <= index);
                this.TextBox3.Focus();
                this.TextBox3.Text = "";
                this.TextBox3.BackColor = Color.Purple;
                this.TextBox1.Text = "To create a new diary for " + TheYear.ToString() + ", please type a Passphrase into the purple box, then press enter.";
            }
        }

        /// <summary>
        /// Joins all days into one string, copies any existing file to Backup, encrypts the text
        /// with Key and Iv, and overwrites the year file. str1 names the current stage for the
        /// error message.
        /// </summary>
        protected void DiarySave(int TheYear)
        {
            // Purple means a new diary whose passphrase has not been entered yet, which is the
            // normal reason to skip saving, so only the other states get a warning.
            if (string.IsNullOrEmpty(this.TmpPhrase) || string.IsNullOrEmpty(this.PassPhrase))
            {
                if (this.TextBox3.BackColor != Color.Purple)
                {
                    MessageBox.Show(this, "Internal fuckup! please re-enter your passphrase");
                }
                return;
            }
            string str1 = "Compiling Diary File.";
            this.Button1.Text = "Saving";
            // When TmpPhrase differs from PassPhrase, the passphrase change must be confirmed;
            // answering No restores TmpPhrase so later saves keep the current Key.
            if (this.TmpPhrase != this.PassPhrase)
            {
                DialogResult dialogResult = MessageBox.Show(this, "Change passphrase for " + TheYear.ToString() + " to " + this.TextBox3.Text + "?", "Confirm Passphrase Change", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    this.PassPhrase = this.TextBox3.Text;
                    char[] charArray = this.PassPhrase.ToCharArray();
                    int index1 = 0;
                    // Key derivation: copy OrigKey, then overwrite the first bytes with the low 8
                    // bits of each passphrase character. For "ab", Key[0] is 0x61, Key[1] is 0x62
                    // and the rest come from OrigKey. Indexes past 31 would throw, and TextBox3's
                    // MaxLength of 32 keeps typed phrases within range.
                    while (index1 <= checked(this.OrigKey.Length - 1))
                    {
                        this.Key[index1] = this.OrigKey[index1];
                        checked { ++index1; }
                    }
                    int index3 = 0;
                    while (index3 <= checked(this.TextBox3.Text.Length - 1))
                    {
                        this.Key[index3] = (byte)charArray[index3];
                        checked { ++index3; }
                    }
                    this.DiarySave(TheYear);
                }
                else
                {
                    this.TmpPhrase = this.PassPhrase;
                    this.TextBox1.Focus();
                    this.TextBox1.SelectionStart = this.TextBox1.Text.Length;
                }
            }
            try
            {
                string str4 = "";
                int num1 = 1;
                int index2 = 0;
                while (index2 <= 365)
                {
                    str4 = str4 + this.DiaryDays[index2] + "ᖳ";
                    if (num1 == 5)
                    {
                        this.LbProgress.Width += 6;
                        this.LbProgress.Refresh();
                        num1 = 1;
                        Application.DoEvents();
                    }
                    else
                        ++num1;
                    checked { ++index2; }
                }
                string str5 = str4 + "ᖳ";
                str1 = "Backing up original file.";
                // The current file is copied over Backup/<year> before being replaced, so one
                // previous version per year is kept.
                if (File.Exists(Application.StartupPath + this.DS.ToString() + TheYear.ToString()))
                {
                    if (!Directory.Exists(Application.StartupPath + this.DS.ToString() + "Backup"))
                        Directory.CreateDirectory(Application.StartupPath + this.DS.ToString() + "Backup");
                    File.Copy(Application.StartupPath + this.DS.ToString() + TheYear.ToString(), Application.StartupPath + this.DS.ToString() + "Backup" + this.DS.ToString() + TheYear.ToString(), true);
                }
                str1 = "Encrypting Diary File.";
                // Closing the CryptoStream writes the final padded block, so ToArray must come
                // after Close or the last block would be missing.
                byte[] bytes = Encoding.UTF8.GetBytes(str5);
                RijndaelManaged rijndaelManaged1 = new RijndaelManaged();
                MemoryStream memoryStream1 = new MemoryStream();
                CryptoStream cryptoStream1 = new CryptoStream(memoryStream1, rijndaelManaged1.CreateEncryptor(this.Key, this.Iv), CryptoStreamMode.Write);
                cryptoStream1.Write(bytes, 0, bytes.Length);
                cryptoStream1.Close();
                byte[] toArray = memoryStream1.ToArray();
                memoryStream1.Close();
                str1 = "Writing Diary File to disk.";
                // Any caption other than "Save" stops the automatic saves on year change and on
                // closing.
                File.WriteAllBytes(Application.StartupPath + this.DS.ToString() + TheYear.ToString(), toArray);
                this.Button1.Text = "Saved";
            }
            catch (Exception ex)
            {
                // str1 still holds the stage reached when the exception was thrown, such as
                // backup, encryption or writing.
                this.SaveErrors += "FileSave Error while " + Environment.NewLine + str1 + Environment.NewLine + ex.Message;
                MessageBox.Show(this, this.SaveErrors, "FileSave Error:", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                this.LbProgress.Width = 0;
            }
        }

        /// <summary>
        /// The diary is saved only when it has unsaved edits, but settings are saved on every
        /// close.
        /// </summary>
        private void Form1_FormClosing(object sender, EventArgs e)
        {
            if (this.Button1.Text == "Save")
                this.DiarySave(this.TheDate.Year);
            this.SettingsSave();
        }

        /// <summary>
        /// str is updated before each step so that the error box names the step that failed.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            string str = "Loading main Form:";
            try
            {
                str = "sorting progressbar:";
                // The progress label becomes a child of Button1 at its top-left corner; its
                // translucent green width is grown by DiaryLoad and DiarySave.
                this.LbProgress.Parent = (Control)this.Button1;
                this.LbProgress.Location = new Point(0, 0);
                this.LbProgress.BackColor = Color.FromArgb(64, 0, 255, 0);
                this.LbProgress.Width = 0;
                this.LbProgress.BringToFront();
                str = "sorting label parents:";
                // The date labels become children of the Button5 bar, so they move with it and
                // their positions are relative to the bar.
                this.Label1.Parent = (Control)this.Button5;
                this.Label2.Parent = (Control)this.Button5;
                this.Label3.Parent = (Control)this.Button5;
                str = "adding version to titlebar:";
                this.Text = "Private Diary v" + Application.ProductVersion;
                str = "moving main bar to the top:";
                this.Button5.Top = 0;
                str = "setting icon:";
                try
                {
                    this.Icon = Resources.Book;
                    str = "setting button backgrounds:";
                    this.Button1.BackgroundImage = (Image)Resources.Grad_T;
                    this.Button2.BackgroundImage = (Image)Resources.Grad_T;
                    this.Button3.BackgroundImage = (Image)Resources.Grad_T;
                    this.Button4.BackgroundImage = (Image)Resources.Grad_T;
                    this.Button5.BackgroundImage = (Image)Resources.Grad_T;
                    this.Button6.BackgroundImage = (Image)Resources.Grad_T;
                    this.Button7.BackgroundImage = (Image)Resources.Grad_T;
                    this.button8.BackgroundImage = (Image)Resources.Grad_T;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, "Error while " + str + Environment.NewLine + ex.Message, "Error:", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                str = "moving settings:";
                // Places the settings panel just to the right of the calendar, with a 2-px gap.
                this.panel1.Left = this.MonthCalendar1.Width + 2;
                str = "setting the date:";
                // Subtracting 4 hours makes times before 04:00 count as the previous day; at 02:30
                // on 2 March, 1 March is shown. The default TheDate has a different year, so this
                // always goes through DiaryLoad, and Button1 still reads "Loading", so nothing is
                // saved first.
                this.SetTheDate(DateTime.Now.AddHours(-4.0));
                str = "calling LoadSettings:";
                // The thread only posts SettingsLoad back to the UI thread, so the settings are
                // applied after Load returns.
                new Thread(new ThreadStart(this.LoadTheSettings)).Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Error while " + str + Environment.NewLine + ex.Message, "Error:", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// With CheckBox2 checked, TextBox1 is 9 px wider than the form so its vertical scrollbar
        /// is pushed past the edge; unchecked, it is 8 px narrower and the scrollbar shows.
        /// </summary>
        private void Form1_Resize(object sender, EventArgs e)
        {
            string str = "Resising main Form:";
            try
            {
                if (this.CheckBox2.Checked)
                    this.TextBox1.Width = this.Width + 9;
                else
                    this.TextBox1.Width = this.Width - 8;
                this.TextBox1.Height = this.Height - 32 - this.TextBox1.Top;
                this.TextBox3.Location = new Point(6, this.Button5.Top + 2);
                this.Button1.Location = new Point(checked(this.Width - 130), this.Button5.Top);
                this.Button4.Location = new Point(checked(this.Width - 102), 8);
                int num = checked(this.Button4.Height + 16);
                this.button8.Location = new Point(checked(this.Width - 102), num);
                this.Button5.Width = this.Width - 8;
                // Centres the three date labels as one row: with Width 800 and label widths 154,
                // 105 and 54, x = (800 - 313) / 2 = 243, so Label2 starts at 397 and Label3 at
                // 451.
                int x = checked((this.Width - (this.Label1.Width + this.Label2.Width + this.Label3.Width)) / 2);
                this.Label1.Location = new Point(x, 5);
                int x1 = checked(this.Label1.Width + x);
                this.Label2.Location = new Point(x1, 5);
                int x2 = checked(this.Label1.Width + this.Label2.Width + x);
                this.Label3.Location = new Point(x2, 5);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Error while " + str + Environment.NewLine + ex.Message, "Error:", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Reads the fields in the order SettingsSave writes them: 0-5 font, 6 text colour, 7
        /// window state, 8-11 size and position, 12 mouse sensitivity, 13 tooltips, 14 empty, 15
        /// back colour, 16-17 checkboxes. Any parse error skips the remaining fields, but the
        /// finally block still shows the form.
        /// </summary>
        private void SettingsLoad()
        {
            try
            {
                // Matches the designer default of CheckBox2 checked, in case there is no settings
                // file.
                this.TextBox1.Width = this.Width + 9;
                if (File.Exists(Application.StartupPath + this.DS.ToString() + "Settings"))
                {
                    // SettingsSave separates values with '\r' alone, so splitting on that
                    // character restores the fields; a missing index throws and is reported below.
                    string[] strArray = File.ReadAllText(Application.StartupPath + this.DS.ToString() + "Settings").Split('\r');
                    this.TextBox1.Font = new Font(strArray[0], Convert.ToSingle(strArray[1]), (FontStyle)Convert.ToInt32(strArray[2]), (GraphicsUnit)Convert.ToInt32(strArray[3]), Convert.ToByte(strArray[4]), Convert.ToBoolean(strArray[5]));
                    this.TextBox1.ForeColor = Color.FromArgb(Convert.ToInt32(strArray[6]));
                    this.ChangeTextColors();
                    this.WindowState = (FormWindowState)Convert.ToInt32(strArray[7]);
                    int width = Convert.ToInt32(strArray[8]);
                    int height = Convert.ToInt32(strArray[9]);
                    int x = Convert.ToInt32(strArray[10]);
                    int y = Convert.ToInt32(strArray[11]);
                    this.Size = new Size(width, height);
                    this.Location = new Point(x, y);
                    this.Mspeed = int.Parse(strArray[12]);
                    this.TextBox2.Text = strArray[12];
                    this.CheckBox1.Checked = bool.Parse(strArray[13]);
                    this.TextBox1.BackColor = Color.FromArgb(Convert.ToInt32(strArray[15]));
                    this.ChangeBackColors();
                    this.CheckBox2.Checked = bool.Parse(strArray[16]);
                    this.CheckBox3.Checked = bool.Parse(strArray[17]);
                    // When DiaryLoad has already shown the new-diary prompt, this keeps the
                    // passphrase box purple after the colour changes above.
                    if (this.TextBox1.Text.StartsWith("To create a new diary for "))
                        this.TextBox3.BackColor = Color.Purple;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Settngs Loading problem has occoured:" + Environment.NewLine + ex.Message, "Loading Error:", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                // The designer creates the form at 0.01 opacity, so it becomes visible only here,
                // once settings have been applied.
                this.Opacity = 100.0;
                this.TextBox3.Focus();
            }
        }

        /// <summary>
        /// Writes 18 '\r'-separated values, with an empty field at index 14 caused by the two
        /// separators in a row after CheckBox1. The window state is recorded before the form is set
        /// to Normal, so the stored size and position are the normal bounds.
        /// </summary>
        private void SettingsSave()
        {
            char ch1 = '\r';
            try
            {
                string text5 = this.TextBox1.Font.FontFamily.Name + ch1.ToString() + this.TextBox1.Font.Size.ToString() + ch1.ToString() + ((int)this.TextBox1.Font.Style).ToString() + ch1.ToString() + ((int)this.TextBox1.Font.Unit).ToString() + ch1.ToString() + this.TextBox1.Font.GdiCharSet.ToString() + ch1.ToString() + this.TextBox1.Font.GdiVerticalFont.ToString() + ch1.ToString() + this.TextBox1.ForeColor.ToArgb().ToString() + ch1.ToString() + ((int)this.WindowState).ToString() + ch1.ToString();
                // Leaving Maximized or Minimized makes Size and Location report the restored
                // window, which SettingsLoad applies before restoring the state.
                this.Opacity = 1.0;
                if (this.WindowState == FormWindowState.Maximized || this.WindowState == FormWindowState.Minimized)
                    this.WindowState = FormWindowState.Normal;
                string text4 = text5 + this.Size.Width.ToString() + ch1.ToString() + this.Size.Height.ToString() + ch1.ToString() + this.Location.X.ToString() + ch1.ToString() + this.Location.Y.ToString() + ch1.ToString() + this.TextBox2.Text + ch1.ToString() + this.CheckBox1.Checked.ToString() + ch1.ToString() + ch1.ToString() + this.TextBox1.BackColor.ToArgb().ToString() + ch1.ToString() + this.CheckBox2.Checked.ToString() + ch1.ToString() + this.CheckBox3.Checked.ToString() + ch1.ToString();
                File.WriteAllText(Application.StartupPath + this.DS.ToString() + "Settings", text4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Settngs Saving problem has occoured:" + Environment.NewLine + ex.Message, "File Save Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Hovering over a date label picks the unit for drag and wheel changes.
        /// </summary>
        private void Label1_MouseEnter(object sender, EventArgs e)
        {
            this.AmountChange = "Day";
        }

        private void Label2_MouseEnter(object sender, EventArgs e)
        {
            this.AmountChange = "Month";
        }

        private void Label3_MouseEnter(object sender, EventArgs e)
        {
            this.AmountChange = "Year";
        }

        /// <summary>
        /// Over the text area, AmountChange is cleared so wheel scrolling there never changes the
        /// date.
        /// </summary>
        private void TextBox1_MouseEnter(object sender, EventArgs e)
        {
            this.AmountChange = "";
        }

        protected void Label_MouseDown(object sender, MouseEventArgs e)
        {
            this.MouseY = Cursor.Position.Y;
        }

        /// <summary>
        /// Moves of less than 8 px from the anchor are ignored. Dragging up increases the date: 20
        /// px up gives -20 / 8 = -2.5, which Math.Round takes to -2, then negated to +2 units.
        /// Setting the calendar raises DateChanged, which calls SetTheDate, and the anchor moves to
        /// the current position.
        /// </summary>
        private void Label_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || Cursor.Position.Y < checked(this.MouseY + 8) && Cursor.Position.Y > checked(this.MouseY - 8))
                return;
            int num = Convert.ToInt32(Math.Round((Control.MousePosition.Y - this.MouseY) / 8.0) * -1.0);
            DateTime newDate = this.TheDate;
            if (this.AmountChange == "Day")
                newDate = this.TheDate.AddDays(num);
            else if (this.AmountChange == "Month")
                newDate = this.TheDate.AddMonths(num);
            else if (this.AmountChange == "Year")
                newDate = this.TheDate.AddYears(num);
            this.MonthCalendar1.SetDate(newDate);
            this.MouseY = Cursor.Position.Y;
        }

        /// <summary>
        /// Each wheel event moves one unit in the direction of Delta, however large Delta is.
        /// </summary>
        private void Form1_MouseWheel(object sender, MouseEventArgs e)
        {
            DateTime newDate = this.TheDate;
            int num;
            if (e.Delta > 0)
                num = 1;
            else
                num = -1;
            if (this.AmountChange == "")
                return;
            if (this.AmountChange == "Day")
                newDate = this.TheDate.AddDays(num);
            else if (this.AmountChange == "Month")
                newDate = this.TheDate.AddMonths(num);
            else if (this.AmountChange == "Year")
                newDate = this.TheDate.AddYears(num);
            this.MonthCalendar1.SetDate(newDate);
        }

        /// <summary>
        /// Dates after today are pulled back to today before SetTheDate runs, so no entry can be
        /// opened for a future day.
        /// </summary>
        private void MonthCalendar1_DateChanged(object sender, DateRangeEventArgs e)
        {
            if (this.TheDate != this.MonthCalendar1.SelectionStart)
            {
                if (this.MonthCalendar1.SelectionStart > DateTime.Today)
                    this.MonthCalendar1.SetDate(DateTime.Today);
                this.SetTheDate(this.MonthCalendar1.SelectionStart);
            }
        }

        /// <summary>
        /// On a year change, unsaved edits are saved under the old year. TheDate is updated before
        /// DiaryLoad because DiaryLoad reads TheDate.Year for its prompts and its first file check.
        /// </summary>
        private void SetTheDate(DateTime NewDate)
        {
            if (NewDate.Year != this.TheDate.Year)
            {
                if (this.Button1.Text == "Save")
                    this.DiarySave(this.TheDate.Year);
                this.TheDate = NewDate;
                this.DiaryLoad(this.TheDate.Year);
            }
            this.TheDate = NewDate;
            // Last digit of the day: 11 to 19 take "th", then 1 gives "st", 2 "nd", 3 "rd", and 0
            // or 4 to 9 "th". So 1st, 12th, 22nd, 23rd, 30th, 31st.
            int num2 = Convert.ToInt32(this.TheDate.Day.ToString().Substring(this.TheDate.Day.ToString().Length - 1));
            this.Label1.Text = this.TheDate.DayOfWeek.ToString() + " " + this.TheDate.Day.ToString();
            if (this.TheDate.Day > 10 && this.TheDate.Day < 20 || num2 > 3 || num2 == 0)
                this.Label1.Text += "th";
            else if (num2 == 3)
                this.Label1.Text += "rd";
            else if (num2 == 2)
                this.Label1.Text += "nd";
            else if (num2 == 1)
                this.Label1.Text += "st";
            this.Label2.Text = this.TheDate.ToString("MMMM");
            this.Label3.Text = this.TheDate.Year.ToString();
            checked {
            // Same centring as in Form1_Resize, redone because the label widths change with the
            // new text.
            int x = (this.Width - (this.Label1.Width + this.Label2.Width + this.Label3.Width)) / 2;
            this.Label1.Location = new Point(x, 5);
            this.Label2.Location = new Point(checked(this.Label1.Width + x), 5);
            this.Label3.Location = new Point(checked(this.Label1.Width + this.Label2.Width + x), 5);
            this.DisplayEntry();
            }
        }

        /// <summary>
        /// Shows the current day's slot if it has text; otherwise, unless a prompt is showing,
        /// looks for the next non-empty day and shows a hint. If there is none, the box is left
        /// blank on today and shows a "no more entries" message on other days.
        /// </summary>
        protected void DisplayEntry()
        {
            if (this.DiaryDays[this.TheDate.DayOfYear - 1] == null)
                this.DiaryDays[this.TheDate.DayOfYear - 1] = "";
            if (this.TextBox1.Text == "Passphrase mismatch. Please try entering your passphrase for the selected year again.")
                return;
            if (this.DiaryDays[this.TheDate.DayOfYear - 1] != "")
            {
                this.TextBox1.Text = this.DiaryDays[this.TheDate.DayOfYear - 1];
                this.TextBox1.SelectionStart = this.TextBox1.Text.Length;
            }
            else if (!(this.TextBox1.Text == "Please enter your Passphrase to load this year.") && !this.TextBox1.Text.StartsWith("To create a new diary for "))
            {
                if (this.TextBox1.Text == "Passphrase mismatch. Please try entering your passphrase for the selected year again.")
                    return;
                this.TextBox1.Text = "";
                // The scan starts at the current slot, which is empty here, so the first hit is a
                // later day; it runs to slot 366.
                int dayOfYear = this.TheDate.DayOfYear;
                while (dayOfYear <= 366)
                {
                    if (this.DiaryDays[dayOfYear - 1] != "")
                    {
                        // Slot number to date: dayOfYear 45 gives 1 January plus 44 days, which is
                        // 14 February.
                        this.TemporaryDate = new DateTime(this.TheDate.Year, 1, 1).AddDays(dayOfYear - 1);
                        this.TextBox1.Text = "No Entry for today. The next entry is on " + TemporaryDate.ToLongDateString() + ". Click this to go to that entry." + Environment.NewLine + "To create an entry for today, simply begin typing.";
                        // The hint is selected so the first key typed replaces it and starts
                        // today's entry.
                        this.TextBox1.SelectAll();
                        return;
                    }
                    else
                        checked { ++dayOfYear; }
                }
                if (this.TheDate == DateTime.Today)
                    return;
                this.TextBox1.Text = "There are no more entries for this year.";
            }
        }

        /// <summary>
        /// Ctrl+A selects all the text. Enter is suppressed and replaced: with Auto Paragraph
        /// checked, two CRLFs go at the caret (caret + 4); otherwise one (caret + 2).
        /// </summary>
        private void TextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A && this.TextBox1.Text.Length > 0)
            {
                this.TextBox1.SelectionStart = 0;
                this.TextBox1.SelectionLength = this.TextBox1.Text.Length;
            }
            else
            {
                if (e.KeyCode != Keys.Return)
                    return;
                e.SuppressKeyPress = true;
                int selectionStart = this.TextBox1.SelectionStart;
                if (this.CheckBox3.Checked)
                {
                    this.TextBox1.SelectedText = "\r\n\r\n";
                    this.TextBox1.SelectionStart = checked(selectionStart + 4);
                }
                else
                {
                    this.TextBox1.SelectedText = "\r\n";
                    this.TextBox1.SelectionStart = checked(selectionStart + 2);
                }
                this.TextBox1.ScrollToCaret();
            }
        }

        private void TextBox1_TextChanged(object sender, EventArgs e)
        {
            // Prompts and hints are not diary text, so they are never copied into DiaryDays or
            // mark the year as changed.
            if (this.TextBox1.Text == "Please enter your Passphrase to load this year."
                || this.TextBox1.Text.StartsWith("To create a new diary for ")
                || this.TextBox1.Text == "Passphrase mismatch. Please try entering your passphrase for the selected year again."
                || this.TextBox1.Text.StartsWith("No Entry for today.")
                || this.TextBox1.Text == "There are no more entries for this year.")
                return;
            // Only a real difference sets the "Save" caption, so reassigning the same text does
            // not mark the year as changed.
            if (this.DiaryDays[this.TheDate.DayOfYear - 1] != this.TextBox1.Text)
            {
                this.DiaryDays[this.TheDate.DayOfYear - 1] = this.TextBox1.Text;
                this.Button1.Text = "Save";
            }
        }

        /// <summary>
        /// Clicking the "No Entry" hint opens the day it names, through SetTheDate.
        /// </summary>
        private void TextBox1_Click(object sender, EventArgs e)
        {
            if (!this.TextBox1.Text.StartsWith("No Entry for today."))
                return;
            this.SetTheDate(this.TemporaryDate);
        }

        /// <summary>
        /// Empty text is ignored while typing; a non-number resets the box to "1", which raises
        /// this event again and parses cleanly.
        /// </summary>
        private void TextBox2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.TextBox2.Text == "")
                    return;
                this.Mspeed = int.Parse(this.TextBox2.Text);
            }
            catch
            {
                this.TextBox2.Text = "1";
                MessageBox.Show(this, "Please only use a number" + Environment.NewLine + "Thie higher the number, the LESS Sensetive", "Mouse Sensetivity Error:", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// The button acts only while it reads "Save"; the other captions are status text.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            if (!(this.Button1.Text == "Save"))
                return;
            this.DiarySave(this.TheDate.Year);
        }

        /// <summary>
        /// The dialog starts from the current font, and Cancel leaves any font previewed with Apply
        /// in place.
        /// </summary>
        private void Button2_Click(object sender, EventArgs e)
        {
            this.FontDialog1.Font = this.TextBox1.Font;
            if (this.FontDialog1.ShowDialog() == DialogResult.Cancel)
                return;
            this.TextBox1.Font = this.FontDialog1.Font;
        }

        /// <summary>
        /// Acts only on Enter. Green changes the passphrase after confirmation. Otherwise the Key
        /// is built, and then purple creates the year file while any other colour tries to decrypt
        /// it. The box is cleared in every case.
        /// </summary>
        private void TextBox3_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != (char)Keys.Return)
                return;
            if (this.TextBox3.Text.Length > 0)
            {
                this.TmpPhrase = this.TextBox3.Text;
                if (this.TextBox3.BackColor == Color.Green)
                {
                    DialogResult dialogResult = MessageBox.Show(this, "Change passphrase for " + this.TheDate.Year.ToString() + " to " + this.TmpPhrase + "?", "Confirm Passphrase Change", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.Yes)
                    {
                        this.PassPhrase = this.TmpPhrase;
                        char[] charArray = this.PassPhrase.ToCharArray();
                        int index1 = 0;
                        while (index1 <= checked(this.OrigKey.Length - 1))
                        {
                            this.Key[index1] = this.OrigKey[index1];
                            checked { ++index1; }
                        }
                        int index2 = 0;
                        while (index2 <= checked(this.PassPhrase.Length - 1))
                        {
                            this.Key[index2] = (byte)charArray[index2];
                            checked { ++index2; }
                        }
                        this.DiarySave(this.TheDate.Year);
                    }
                    else
                    {
                        this.TmpPhrase = this.PassPhrase;
                        this.TextBox1.Focus();
                        this.TextBox1.SelectionStart = this.TextBox1.Text.Length;
                    }
                }
                else
                {
                    this.PassPhrase = this.TmpPhrase;
                    char[] charArray = this.PassPhrase.ToCharArray();
                    int index1 = 0;
                    while (index1 <= checked(this.OrigKey.Length - 1))
                    {
                        this.Key[index1] = this.OrigKey[index1];
                        checked { ++index1; }
                    }
                    int index2 = 0;
                    while (index2 <= checked(this.PassPhrase.Length - 1))
                    {
                        this.Key[index2] = (byte)charArray[index2];
                        checked { ++index2; }
                    }
                    // Turning the box green before DiarySave means the year counts as unlocked, so
                    // later Enters are treated as passphrase changes.
                    if (this.TextBox3.BackColor == Color.Purple)
                    {
                        this.TextBox3.BackColor = Color.Green;
                        this.DiarySave(this.TheDate.Year);
                        this.Button1.Text = "Created";
                        this.TextBox1.Focus();
                        // Clearing the text raises TextChanged, which stores "" for today and does
                        // not mark the year as changed when the slot is already empty.
                        this.TextBox1.Text = "";
                    }
                    else
                        this.DiaryLoad(this.TheDate.Year);
                }
            }
            else
            {
                MessageBox.Show(this, "please enter at least one character as your passphrase" + Environment.NewLine + "Press Enter when done.", "Password:", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            this.TextBox3.Text = "";
        }

        /// <summary>
        /// Runs on a worker thread; BeginInvoke posts SettingsLoad to the UI thread and returns at
        /// once.
        /// </summary>
        protected void LoadTheSettings()
        {
            this.BeginInvoke(new TimerDelegate(this.SettingsLoad));
        }

        private void CheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            this.ToolTip1.Active = this.CheckBox1.Checked;
        }

        private void Button4_Click(object sender, EventArgs e)
        {
            new About().Show();
        }

        /// <summary>
        /// Toggles the bar between the top (0) and 169 px, which shows or hides the calendar and
        /// settings above it; Button5_Move then lays out the controls below.
        /// </summary>
        private void Button5_Click(object sender, EventArgs e)
        {
            if (this.Button5.Top == 0)
                this.Button5.Top = 169;
            else
                this.Button5.Top = 0;
            if (this.TextBox1.Text == "Please enter your Passphrase to load this year."
                || this.TextBox1.Text.StartsWith("To create a new diary for ")
                || this.TextBox1.Text == "Passphrase mismatch. Please try entering your passphrase for the selected year again.")
                this.TextBox3.Focus();
            else
                this.TextBox1.Focus();
        }

        /// <summary>
        /// Keeps TextBox1 33 px under the bar and ending 32 px above the form's bottom edge; with
        /// the bar at 169, TextBox1.Top is 202.
        /// </summary>
        private void Button5_Move(object sender, EventArgs e)
        {
            this.TextBox1.Top = checked(this.Button5.Top + 33);
            this.TextBox1.Height = this.Height - 32 - this.TextBox1.Top;
            this.TextBox3.Top = checked(this.Button5.Top + 2);
            this.Button1.Top = this.Button5.Top;
        }

        /// <summary>
        /// The colour dialog starts from the current text colour, and the choice is spread to the
        /// other controls.
        /// </summary>
        private void Button3_Click(object sender, EventArgs e)
        {
            this.ColorDialog1.Color = this.TextBox1.ForeColor;
            if (this.ColorDialog1.ShowDialog() != DialogResult.OK)
                return;
            this.TextBox1.ForeColor = this.ColorDialog1.Color;
            this.ChangeTextColors();
        }

        private void Button6_Click(object sender, EventArgs e)
        {
            this.ColorDialog1.Color = this.TextBox1.BackColor;
            if (this.ColorDialog1.ShowDialog() != DialogResult.OK)
                return;
            this.TextBox1.BackColor = this.ColorDialog1.Color;
            this.ChangeBackColors();
        }

        /// <summary>
        /// The form and its direct children take TextBox1's background colour, but TextBox3 keeps
        /// green, purple or maroon because those record the year's state. The panel's text boxes
        /// use inverted colours, so their text gets the background colour.
        /// </summary>
        protected void ChangeBackColors()
        {
            this.BackColor = this.TextBox1.BackColor;
            foreach (Control control in this.Controls)
            {
                if (control.Name != "TextBox3")
                    control.BackColor = this.TextBox1.BackColor;
                else if (this.TextBox3.BackColor != Color.Green && this.TextBox3.BackColor != Color.Purple && this.TextBox3.BackColor != Color.Maroon)
                    control.BackColor = this.TextBox1.BackColor;
            }
            foreach (Control control in this.panel1.Controls)
            {
                if (control.Name.Contains("TextBox"))
                    control.ForeColor = this.TextBox1.BackColor;
                else
                    control.BackColor = this.TextBox1.BackColor;
            }
        }

        /// <summary>
        /// Mirror of ChangeBackColors. The date labels are reached through Button5.Controls because
        /// they were moved into the bar, and the panel's text boxes get the text colour as their
        /// background.
        /// </summary>
        protected void ChangeTextColors()
        {
            foreach (Control control in this.Controls)
                control.ForeColor = this.TextBox1.ForeColor;
            foreach (Control control in this.Button5.Controls)
                control.ForeColor = this.TextBox1.ForeColor;
            foreach (Control control in this.panel1.Controls)
            {
                if (control.Name.Contains("TextBox"))
                    control.BackColor = this.TextBox1.ForeColor;
                else
                    control.ForeColor = this.TextBox1.ForeColor;
            }
        }

        /// <summary>
        /// Same width rule as Form1_Resize, applied as soon as the box is toggled.
        /// </summary>
        private void CheckBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (this.CheckBox2.Checked)
                this.TextBox1.Width = this.Width + 9;
            else
                this.TextBox1.Width = this.Width - 8;
        }

        private void Form1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.F3)
                return;
            this.SearchForText();
        }

        private void Button7_Click(object sender, EventArgs e)
        {
            this.SearchForText();
        }

        /// <summary>
        /// An empty query opens the bar and focuses the search box. In "Search" mode, days are
        /// scanned from 1 January and the first match is selected. In "Next (F3)" mode, the scan
        /// starts after the current match and stops at today. Each match is shown by setting the
        /// calendar date.
        /// </summary>
        private void SearchForText()
        {
            if (string.IsNullOrEmpty(this.TextBox5.Text))
            {
                this.Button5.Top = 169;
                this.TextBox5.Focus();
            }
            else
            {
                DateTime dateTime1 = new DateTime(this.TheDate.Year, 1, 1);
                if (this.Button7.Text == "Next (F3)")
                {
                    dateTime1 = this.TheDate;
                    // Skips past the match currently selected: a match at 10 for "rain" makes the
                    // search resume at 14. Later days reset num to 0.
                    int num = checked(this.TextBox1.SelectionStart + this.TextBox5.Text.Length);
                    checked {
                        int dayOfYear = dateTime1.DayOfYear;
                        while (dayOfYear <= 366)
                        {
                            // Future days are not searched, matching the calendar's refusal to
                            // show them.
                            if (dateTime1 > DateTime.Today)
                                break;
                            if (this.DiaryDays[dayOfYear - 1].Contains(this.TextBox5.Text))
                            {
                                // SetDate goes through SetTheDate and DisplayEntry, so TextBox1
                                // holds this day's text before the selection indices are applied.
                                this.MonthCalendar1.SetDate(dateTime1);
                                int startIndex = this.DiaryDays[dayOfYear - 1].IndexOf(this.TextBox5.Text, num);
                                if (startIndex != -1)
                                {
                                    this.TextBox1.Focus();
                                    this.TextBox1.SelectionStart = startIndex;
                                    this.TextBox1.SelectionLength = this.TextBox5.Text.Length;
                                    this.TextBox1.ScrollToCaret();
                                    return;
                                }
                            }
                            dateTime1 = dateTime1.AddDays(1);
                            num = 0;
                            ++dayOfYear;
                        }
                    }
                }
                else
                {
                    checked {
                        int dayOfYear = dateTime1.DayOfYear;
                        while (dayOfYear <= 366)
                        {
                            if (this.DiaryDays[dayOfYear - 1].Contains(this.TextBox5.Text))
                            {
                                this.MonthCalendar1.SetDate(dateTime1);
                                this.TextBox1.Focus();
                                // dateTime1 and dayOfYear advance together, so this is the same
                                // slot that passed the Contains check.
                                int startIndex = this.DiaryDays[dateTime1.DayOfYear - 1].IndexOf(this.TextBox5.Text);
                                this.TextBox1.SelectionStart = startIndex;
                                this.TextBox1.SelectionLength = this.TextBox5.Text.Length;
                                this.TextBox1.ScrollToCaret();
                                this.Button7.Text = "Next (F3)";
                                return;
                            }
                            dateTime1 = dateTime1.AddDays(1);
                            ++dayOfYear;
                        }
                    }
                }
                // The caption tells apart a query never found this year from one with no further
                // matches; the next search starts again from 1 January.
                if (this.Button7.Text == "Search")
                {
                    MessageBox.Show(this, "Cant find '" + this.TextBox5.Text + "'.", "Search Result:", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show(this, "No more instances of '" + this.TextBox5.Text + "' this year.", "Search Result:", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                this.Button7.Text = "Search";
            }
        }

        /// <summary>
        /// Any new query resets the button to "Search", so the next search starts from 1 January.
        /// </summary>
        private void TextBox5_TextChanged(object sender, EventArgs e)
        {
            if (this.TextBox5.Text == "")
                return;
            this.Button7.Text = "Search";
        }

        private void TextBox5_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;
            this.SearchForText();
        }

        /// <summary>
        /// Reports four numbers: height of the whole text when wrapped, height of one line, the box
        /// height less 4, and how many whole lines fit. With a 332-px box and 19-px lines, that is
        /// 328 / 19 = 17.26, floored to 17.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            int height1 = TextRenderer.MeasureText(this.TextBox1.Text, this.TextBox1.Font, this.TextBox1.ClientSize, TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak).Height;
            int height2 = TextRenderer.MeasureText("i", this.TextBox1.Font, this.TextBox1.ClientSize, TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak).Height;
            int num1 = checked(this.TextBox1.Height - 4);
            int num2 = (int)Math.Floor((double)num1 / height2);
            MessageBox.Show(height1.ToString() + Environment.NewLine + height2.ToString() + Environment.NewLine + num1.ToString() + Environment.NewLine + num2.ToString());
        }

        /// <summary>
        /// Clears the placeholder text on the first click so typing starts empty.
        /// </summary>
        private void TextBox5_Click(object sender, EventArgs e)
        {
            if (!(this.TextBox5.Text == "<Type Search Phrase>"))
                return;
            this.TextBox5.Text = "";
        }

        /// <summary>
        /// components owns ToolTip1, so disposing it removes the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup. initErr is updated before groups of controls for the constructor's
        /// error box. The form starts at 0.01 opacity and stays nearly invisible until SettingsLoad
        /// finishes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(Form1));
            this.TextBox1 = new TextBox();
            this.TextBox3 = new TextBox();
            this.LbProgress = new Label();
            this.Label3 = new Label();
            this.Label2 = new Label();
            this.Label1 = new Label();
            this.Button1 = new Button();
            this.ToolTip1 = new ToolTip(this.components);
            this.MonthCalendar1 = new MonthCalendar();
            this.Button4 = new Button();
            this.TextBox5 = new TextBox();
            this.TextBox2 = new TextBox();
            this.Button6 = new Button();
            this.Button3 = new Button();
            this.Button2 = new Button();
            this.CheckBox3 = new CheckBox();
            this.CheckBox2 = new CheckBox();
            this.CheckBox1 = new CheckBox();
            this.Button7 = new Button();
            this.Button5 = new Button();
            this.ColorDialog1 = new ColorDialog();
            this.Label4 = new Label();
            this.panel1 = new Panel();
            this.button8 = new Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.TextBox1.BackColor = Color.FromArgb(75, 74, 70);
            this.TextBox1.BorderStyle = BorderStyle.FixedSingle;
            this.TextBox1.Font = new Font("Times New Roman", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.TextBox1.ForeColor = Color.FromArgb(225, 220, 210);
            this.TextBox1.Location = new Point(0, 199);
            this.TextBox1.Multiline = true;
            this.TextBox1.Name = "TextBox1";
            this.TextBox1.ScrollBars = ScrollBars.Vertical;
            this.TextBox1.Size = new Size(790, 332);
            this.TextBox1.TabIndex = 40;
            this.TextBox1.TabStop = false;
            this.ToolTip1.SetToolTip((Control)this.TextBox1, "type your entry for the date shown here");
            this.TextBox1.Click += new EventHandler(this.TextBox1_Click);
            this.TextBox1.TextChanged += new EventHandler(this.TextBox1_TextChanged);
            this.TextBox1.KeyDown += new KeyEventHandler(this.TextBox1_KeyDown);
            this.TextBox1.KeyUp += new KeyEventHandler(this.Form1_KeyUp);
            this.TextBox1.MouseEnter += new EventHandler(this.TextBox1_MouseEnter);
            this.TextBox1.MouseWheel += new MouseEventHandler(this.Form1_MouseWheel);
            this.TextBox3.BackColor = Color.FromArgb(64, 64, 64);
            this.TextBox3.Font = new Font("Arial", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.TextBox3.ForeColor = Color.FromArgb(225, 220, 210);
            this.TextBox3.Location = new Point(7, 171);
            this.TextBox3.MaxLength = 32;
            this.TextBox3.Name = "TextBox3";
            this.TextBox3.PasswordChar = '*';
            this.TextBox3.Size = new Size(128, 29);
            this.TextBox3.TabIndex = 42;
            this.TextBox3.TabStop = false;
            this.ToolTip1.SetToolTip((Control)this.TextBox3, "Select the current passphrase then enter your new passphrase.");
            this.TextBox3.KeyPress += new KeyPressEventHandler(this.TextBox3_KeyPress);
            this.LbProgress.ForeColor = Color.Lime;
            this.LbProgress.Location = new Point(653, 169);
            this.LbProgress.Name = "LbProgress";
            this.LbProgress.Size = new Size(16, 33);
            this.LbProgress.TabIndex = 39;
            this.initErr = "Label3";
            this.Label3.AutoSize = true;
            this.Label3.BackColor = Color.Transparent;
            this.Label3.Cursor = Cursors.SizeNS;
            this.Label3.FlatStyle = FlatStyle.Popup;
            this.Label3.Font = new Font("Arial", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.Label3.ForeColor = Color.FromArgb(225, 220, 210);
            this.Label3.Location = new Point(498, 174);
            this.Label3.Name = "Label3";
            this.Label3.Size = new Size(54, 22);
            this.Label3.TabIndex = 35;
            this.Label3.Text = "2011";
            this.Label3.TextAlign = ContentAlignment.MiddleCenter;
            this.ToolTip1.SetToolTip((Control)this.Label3, "Click and hold left-mouse button then drag up or down to change the year.");
            this.Label3.MouseDown += new MouseEventHandler(this.Label_MouseDown);
            this.Label3.MouseEnter += new EventHandler(this.Label3_MouseEnter);
            this.Label3.MouseMove += new MouseEventHandler(this.Label_MouseMove);
            this.initErr = "Label2";
            this.Label2.AutoSize = true;
            this.Label2.BackColor = Color.Transparent;
            this.Label2.Cursor = Cursors.SizeNS;
            this.Label2.FlatStyle = FlatStyle.Popup;
            this.Label2.Font = new Font("Arial", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.Label2.ForeColor = Color.FromArgb(225, 220, 210);
            this.Label2.Location = new Point(390, 174);
            this.Label2.Name = "Label2";
            this.Label2.Size = new Size(105, 22);
            this.Label2.TabIndex = 34;
            this.Label2.Text = "September";
            this.Label2.TextAlign = ContentAlignment.MiddleCenter;
            this.ToolTip1.SetToolTip((Control)this.Label2, "Click and hold left-mouse button then drag up or down to change the month.");
            this.Label2.MouseDown += new MouseEventHandler(this.Label_MouseDown);
            this.Label2.MouseEnter += new EventHandler(this.Label2_MouseEnter);
            this.Label2.MouseMove += new MouseEventHandler(this.Label_MouseMove);
            this.initErr = "Label1";
            this.Label1.AutoSize = true;
            this.Label1.BackColor = Color.Transparent;
            this.Label1.Cursor = Cursors.SizeNS;
            this.Label1.FlatStyle = FlatStyle.Popup;
            this.Label1.Font = new Font("Arial", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.Label1.ForeColor = Color.FromArgb(225, 220, 210);
            this.Label1.Location = new Point(230, 174);
            this.Label1.Name = "Label1";
            this.Label1.Size = new Size(154, 22);
            this.Label1.TabIndex = 33;
            this.Label1.Text = "Wednesday 31st";
            this.Label1.TextAlign = ContentAlignment.MiddleCenter;
            this.ToolTip1.SetToolTip((Control)this.Label1, "Click and hold left-mouse button then drag up or down to change the day.");
            this.Label1.MouseDown += new MouseEventHandler(this.Label_MouseDown);
            this.Label1.MouseEnter += new EventHandler(this.Label1_MouseEnter);
            this.Label1.MouseMove += new MouseEventHandler(this.Label_MouseMove);
            this.initErr = "Button1";
            this.Button1.BackgroundImageLayout = ImageLayout.Stretch;
            this.Button1.FlatStyle = FlatStyle.Popup;
            this.Button1.Font = new Font("Arial", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.Button1.ForeColor = Color.FromArgb(225, 220, 210);
            this.Button1.Location = new Point(656, 169);
            this.Button1.Name = "Button1";
            this.Button1.Size = new Size(122, 33);
            this.Button1.TabIndex = 24;
            this.Button1.TabStop = false;
            this.Button1.Text = "Loading";
            this.ToolTip1.SetToolTip((Control)this.Button1, "Manual save; Saving is automatic on changing years and closing the program.");
            this.Button1.UseVisualStyleBackColor = true;
            this.Button1.Click += new EventHandler(this.Button1_Click);
            this.initErr = "ToolTip1";
            this.ToolTip1.AutomaticDelay = 200;
            this.ToolTip1.AutoPopDelay = 5000;
            this.ToolTip1.InitialDelay = 200;
            this.ToolTip1.IsBalloon = true;
            this.ToolTip1.ReshowDelay = 200;
            this.ToolTip1.ShowAlways = true;
            this.ToolTip1.ToolTipIcon = ToolTipIcon.Info;
            this.initErr = "MonthCalendar1";
            this.MonthCalendar1.BackColor = Color.FromArgb(75, 74, 70);
            this.MonthCalendar1.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.MonthCalendar1.ForeColor = Color.FromArgb(225, 220, 210);
            this.MonthCalendar1.Location = new Point(1, 1);
            this.MonthCalendar1.Name = "MonthCalendar1";
            this.MonthCalendar1.TabIndex = 23;
            this.MonthCalendar1.TabStop = false;
            this.MonthCalendar1.TitleBackColor = Color.FromArgb(64, 64, 64);
            this.MonthCalendar1.TitleForeColor = Color.FromArgb(225, 220, 210);
            this.ToolTip1.SetToolTip((Control)this.MonthCalendar1, "Click on a day to select it. Dates in the future select today's date.");
            this.MonthCalendar1.TrailingForeColor = Color.FromArgb(165, 163, 157);
            this.MonthCalendar1.DateChanged += new DateRangeEventHandler(this.MonthCalendar1_DateChanged);
            this.Button4.BackColor = Color.FromArgb(75, 74, 70);
            this.Button4.BackgroundImageLayout = ImageLayout.Stretch;
            this.Button4.FlatStyle = FlatStyle.Popup;
            this.Button4.Font = new Font("Arial", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.Button4.ForeColor = Color.FromArgb(225, 220, 210);
            this.Button4.Location = new Point(694, 12);
            this.Button4.Name = "Button4";
            this.Button4.Size = new Size(86, 33);
            this.Button4.TabIndex = 27;
            this.Button4.TabStop = false;
            this.Button4.Text = "About";
            this.ToolTip1.SetToolTip((Control)this.Button4, "Show the About window.");
            this.Button4.UseVisualStyleBackColor = false;
            this.Button4.Click += new EventHandler(this.Button4_Click);
            this.TextBox5.BackColor = Color.FromArgb(225, 220, 210);
            this.TextBox5.BorderStyle = BorderStyle.FixedSingle;
            this.TextBox5.Font = new Font("Times New Roman", 12f);
            this.TextBox5.ForeColor = Color.FromArgb(75, 74, 70);
            this.TextBox5.Location = new Point(12, 122);
            this.TextBox5.Name = "TextBox5";
            this.TextBox5.Size = new Size(189, 26);
            this.TextBox5.TabIndex = 44;
            this.TextBox5.TabStop = false;
            this.TextBox5.Text = "<Type Search Phrase>";
            this.ToolTip1.SetToolTip((Control)this.TextBox5, "Enter what you'd like to search for in this years diary here.");
            this.TextBox5.Click += new EventHandler(this.TextBox5_Click);
            this.TextBox5.TextChanged += new EventHandler(this.TextBox5_TextChanged);
            this.TextBox5.KeyDown += new KeyEventHandler(this.TextBox5_KeyDown);
            this.TextBox2.BackColor = Color.FromArgb(225, 220, 210);
            this.TextBox2.BorderStyle = BorderStyle.FixedSingle;
            this.TextBox2.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.TextBox2.ForeColor = Color.FromArgb(75, 74, 70);
            this.TextBox2.Location = new Point(147, 9);
            this.TextBox2.Name = "TextBox2";
            this.TextBox2.Size = new Size(28, 21);
            this.TextBox2.TabIndex = 41;
            this.TextBox2.TabStop = false;
            this.TextBox2.Text = "25";
            this.TextBox2.TextAlign = HorizontalAlignment.Center;
            this.ToolTip1.SetToolTip((Control)this.TextBox2, "Specify the amount of pixles before changing the date");
            this.TextBox2.TextChanged += new EventHandler(this.TextBox2_TextChanged);
            this.Button6.BackColor = Color.FromArgb(75, 74, 70);
            this.Button6.BackgroundImageLayout = ImageLayout.Stretch;
            this.Button6.FlatStyle = FlatStyle.Popup;
            this.Button6.Font = new Font("Arial", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.Button6.ForeColor = Color.FromArgb(225, 220, 210);
            this.Button6.Location = new Point(12, 80);
            this.Button6.Name = "Button6";
            this.Button6.Size = new Size(189, 33);
            this.Button6.TabIndex = 29;
            this.Button6.TabStop = false;
            this.Button6.Text = "Background Colour";
            this.ToolTip1.SetToolTip((Control)this.Button6, "Change the Background colour of the main text area.");
            this.Button6.UseVisualStyleBackColor = false;
            this.Button6.Click += new EventHandler(this.Button6_Click);
            this.Button3.BackColor = Color.FromArgb(75, 74, 70);
            this.Button3.BackgroundImageLayout = ImageLayout.Stretch;
            this.Button3.FlatStyle = FlatStyle.Popup;
            this.Button3.Font = new Font("Arial", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.Button3.ForeColor = Color.FromArgb(225, 220, 210);
            this.Button3.Location = new Point(116, 41);
            this.Button3.Name = "Button3";
            this.Button3.Size = new Size(85, 33);
            this.Button3.TabIndex = 26;
            this.Button3.TabStop = false;
            this.Button3.Text = "Colour";
            this.ToolTip1.SetToolTip((Control)this.Button3, "Change the Colour of the diary entries.");
            this.Button3.UseVisualStyleBackColor = false;
            this.Button3.Click += new EventHandler(this.Button3_Click);
            this.Button2.BackColor = Color.FromArgb(75, 74, 70);
            this.Button2.BackgroundImageLayout = ImageLayout.Stretch;
            this.Button2.FlatStyle = FlatStyle.Popup;
            this.Button2.Font = new Font("Arial", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.Button2.ForeColor = Color.FromArgb(225, 220, 210);
            this.Button2.Location = new Point(12, 41);
            this.Button2.Name = "Button2";
            this.Button2.Size = new Size(85, 33);
            this.Button2.TabIndex = 25;
            this.Button2.TabStop = false;
            this.Button2.Text = "Font";
            this.ToolTip1.SetToolTip((Control)this.Button2, "Change the font style of the diary entries.");
            this.Button2.UseVisualStyleBackColor = false;
            this.Button2.Click += new EventHandler(this.Button2_Click);
            this.CheckBox3.AutoSize = true;
            this.CheckBox3.BackColor = Color.Transparent;
            this.CheckBox3.Checked = true;
            this.CheckBox3.CheckState = CheckState.Checked;
            this.CheckBox3.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.CheckBox3.ForeColor = Color.FromArgb(225, 220, 210);
            this.CheckBox3.Location = new Point(216, 96);
            this.CheckBox3.Name = "CheckBox3";
            this.CheckBox3.Size = new Size(111, 19);
            this.CheckBox3.TabIndex = 45;
            this.CheckBox3.TabStop = false;
            this.CheckBox3.Text = "Auto Paragraph";
            this.ToolTip1.SetToolTip((Control)this.CheckBox3, componentResourceManager.GetString("CheckBox3.ToolTip"));
            this.CheckBox3.UseVisualStyleBackColor = false;
            this.CheckBox2.AutoSize = true;
            this.CheckBox2.BackColor = Color.Transparent;
            this.CheckBox2.Checked = true;
            this.CheckBox2.CheckState = CheckState.Checked;
            this.CheckBox2.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.CheckBox2.ForeColor = Color.FromArgb(225, 220, 210);
            this.CheckBox2.Location = new Point(216, 75);
            this.CheckBox2.Name = "CheckBox2";
            this.CheckBox2.Size = new Size(105, 19);
            this.CheckBox2.TabIndex = 32;
            this.CheckBox2.TabStop = false;
            this.CheckBox2.Text = "Hide ScrollBar";
            this.ToolTip1.SetToolTip((Control)this.CheckBox2, "Check this to hide the scrollbar in the main text area.");
            this.CheckBox2.UseVisualStyleBackColor = false;
            this.CheckBox2.CheckedChanged += new EventHandler(this.CheckBox2_CheckedChanged);
            this.CheckBox1.AutoSize = true;
            this.CheckBox1.BackColor = Color.Transparent;
            this.CheckBox1.Checked = true;
            this.CheckBox1.CheckState = CheckState.Checked;
            this.CheckBox1.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.CheckBox1.ForeColor = Color.FromArgb(225, 220, 210);
            this.CheckBox1.Location = new Point(217, 52);
            this.CheckBox1.Name = "CheckBox1";
            this.CheckBox1.Size = new Size(103, 19);
            this.CheckBox1.TabIndex = 31;
            this.CheckBox1.TabStop = false;
            this.CheckBox1.Text = "'Help' Tooltips";
            this.ToolTip1.SetToolTip((Control)this.CheckBox1, "uncheck this to get rid of these popup thingys.");
            this.CheckBox1.UseVisualStyleBackColor = false;
            this.CheckBox1.CheckedChanged += new EventHandler(this.CheckBox1_CheckedChanged);
            this.Button7.BackColor = Color.FromArgb(75, 74, 70);
            this.Button7.BackgroundImageLayout = ImageLayout.Stretch;
            this.Button7.FlatStyle = FlatStyle.Popup;
            this.Button7.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.Button7.ForeColor = Color.FromArgb(225, 220, 210);
            this.Button7.Location = new Point(216, 121);
            this.Button7.Name = "Button7";
            this.Button7.Size = new Size(87, 30);
            this.Button7.TabIndex = 30;
            this.Button7.TabStop = false;
            this.Button7.Text = "Search";
            this.Button7.TextAlign = ContentAlignment.TopCenter;
            this.ToolTip1.SetToolTip((Control)this.Button7, "Click to search this year for the specified text.");
            this.Button7.UseVisualStyleBackColor = false;
            this.Button7.Click += new EventHandler(this.Button7_Click);
            this.Button5.BackgroundImageLayout = ImageLayout.Stretch;
            this.Button5.FlatStyle = FlatStyle.Popup;
            this.Button5.Font = new Font("Arial", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.Button5.ForeColor = Color.FromArgb(225, 220, 210);
            this.Button5.Location = new Point(-1, 169);
            this.Button5.Name = "Button5";
            this.Button5.Size = new Size(800, 33);
            this.Button5.TabIndex = 28;
            this.Button5.TabStop = false;
            this.ToolTip1.SetToolTip((Control)this.Button5, "Click this bar to show/hide More Stuff.");
            this.Button5.UseVisualStyleBackColor = true;
            this.Button5.Click += new EventHandler(this.Button5_Click);
            this.Button5.Move += new EventHandler(this.Button5_Move);
            this.initErr = "ColorDialog1";
            this.ColorDialog1.AnyColor = true;
            this.ColorDialog1.Color = Color.FromArgb(225, 220, 210);
            this.ColorDialog1.SolidColorOnly = true;
            this.Label4.AutoSize = true;
            this.Label4.BackColor = Color.Transparent;
            this.Label4.Cursor = Cursors.Default;
            this.Label4.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.Label4.ForeColor = Color.FromArgb(225, 220, 210);
            this.Label4.Location = new Point(42, 11);
            this.Label4.Name = "Label4";
            this.Label4.Size = new Size(108, 15);
            this.Label4.TabIndex = 36;
            this.Label4.Text = "Mouse Sensetivity:";
            this.Label4.TextAlign = ContentAlignment.MiddleCenter;
            this.initErr = "panel1";
            this.panel1.AutoSize = true;
            this.panel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panel1.Controls.Add((Control)this.Button3);
            this.panel1.Controls.Add((Control)this.CheckBox1);
            this.panel1.Controls.Add((Control)this.CheckBox2);
            this.panel1.Controls.Add((Control)this.CheckBox3);
            this.panel1.Controls.Add((Control)this.Button2);
            this.panel1.Controls.Add((Control)this.Button6);
            this.panel1.Controls.Add((Control)this.Button7);
            this.panel1.Controls.Add((Control)this.TextBox2);
            this.panel1.Controls.Add((Control)this.TextBox5);
            this.panel1.Controls.Add((Control)this.Label4);
            this.panel1.Location = new Point(297, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(330, 154);
            this.panel1.TabIndex = 46;
            this.button8.FlatStyle = FlatStyle.Popup;
            this.button8.ForeColor = Color.FromArgb(225, 220, 210);
            this.button8.Location = new Point(694, 51);
            this.button8.Name = "button8";
            this.button8.Size = new Size(86, 23);
            this.button8.TabIndex = 47;
            this.button8.Text = "LineTest";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new EventHandler(this.button8_Click);
            this.initErr = "Form1";
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = Color.FromArgb(75, 74, 70);
            this.ClientSize = new Size(792, 533);
            this.initErr = "Controls.Add";
            this.Controls.Add((Control)this.TextBox1);
            this.Controls.Add((Control)this.TextBox3);
            this.Controls.Add((Control)this.LbProgress);
            this.Controls.Add((Control)this.Label3);
            this.Controls.Add((Control)this.Label2);
            this.Controls.Add((Control)this.Label1);
            this.Controls.Add((Control)this.Button1);
            this.Controls.Add((Control)this.Button5);
            this.Controls.Add((Control)this.MonthCalendar1);
            this.Controls.Add((Control)this.Button4);
            this.Controls.Add((Control)this.panel1);
            this.Controls.Add((Control)this.button8);
            this.initErr = "DoubleBuffered";
            this.DoubleBuffered = true;
            this.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.Name = "Form1";
            this.initErr = "Opacity";
            this.Opacity = 0.01;
            this.initErr = "StartPosition";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Private Diary";
            this.FormClosing += new FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new EventHandler(this.Form1_Load);
            this.KeyUp += new KeyEventHandler(this.Form1_KeyUp);
            this.MouseWheel += new MouseEventHandler(this.Form1_MouseWheel);
            this.Resize += new EventHandler(this.Form1_Resize);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Parameterless delegate used to post SettingsLoad to the UI thread with BeginInvoke.
        /// </summary>
        public delegate void TimerDelegate();
    }
}
