using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace PrivateDiary.Tests
{
    // One test for each job of the program, through the real Form1, its event wiring and its files.
    public class JobTests : FormTest
    {
        [Fact]
        public void StartShowsTodayAndAsksForANewDiary()
        {
            Form1 form = this.Open();
            Assert.Equal("Private Diary v" + Version, form.Text);
            // StartsWith, because the day number is followed by its ordinal suffix.
            Assert.StartsWith(Today.DayOfWeek + " " + Today.Day, form.Label1.Text);
            Assert.Equal(Today.ToString("MMMM"), form.Label2.Text);
            Assert.Equal(Today.Year.ToString(), form.Label3.Text);
            Assert.Equal(Color.Purple, form.TextBox3.BackColor);
            Assert.StartsWith("To create a new diary for " + Today.Year, form.TextBox1.Text);
        }

        [Fact]
        public void PassphraseCreatesTheYearWithEmptyDays()
        {
            Form1 form = this.Open();
            // An empty passphrase is refused with a box, and no year file is written.
            Assert.StartsWith("please enter at least one character as your passphrase", Answer(DialogResult.OK, () => this.Passphrase("")));
            Assert.False(File.Exists(YearFile));
            this.Passphrase("abc");
            Assert.True(File.Exists(YearFile));
            Assert.Equal(Color.Green, form.TextBox3.BackColor);
            Assert.Equal("Created", form.Button1.Text);
            form.TextBox1.AppendText("a day to find");
            this.Calendar.SetDate(Today.AddDays(-1));
            // On a day without an entry, the text names the next day that has one.
            Assert.StartsWith("No Entry for today. The next entry is on " + Today.ToLongDateString() + ".", form.TextBox1.Text);
            form.TextBox5.Text = "find";
            form.Button7.PerformClick();
            Assert.Equal("find", form.TextBox1.SelectedText);
        }

        [Fact]
        public void EntriesAreSavedOnSaveClosingAndYearChange()
        {
            Form1 form = this.Created(entry: "one");
            Assert.Equal("Save", form.Button1.Text);
            // Raising KeyDown types nothing itself; the three line breaks in the text below all
            // come from the form's handler, with CheckBox3 first on and then off.
            Raise(form.TextBox1, "OnKeyDown", new KeyEventArgs(Keys.Return));
            form.CheckBox3.Checked = false;
            Raise(form.TextBox1, "OnKeyDown", new KeyEventArgs(Keys.Return));
            Assert.Equal("one\r\n\r\n\r\n", form.TextBox1.Text);
            form.Button1.PerformClick();
            Assert.Equal("Saved", form.Button1.Text);
            byte[] saved = File.ReadAllBytes(YearFile);
            form.TextBox1.AppendText("two");
            form.Button1.PerformClick();
            // The second save first copies the file as it was into Backup under the same year
            // name.
            Assert.Equal(saved, File.ReadAllBytes(Path.Combine(Dir, "Backup", Today.Year.ToString())));

            form.TextBox1.AppendText("three");
            // "three" was never saved by hand; reopening shows that closing the window wrote it.
            form = this.Open();
            this.Passphrase("abc");
            Assert.Equal("one\r\n\r\n\r\ntwothree", form.TextBox1.Text);
            saved = File.ReadAllBytes(YearFile);
            form.TextBox1.AppendText("four");
            // Moving to another year saves the current one first; the earlier year has no file
            // yet, so the creation prompt appears.
            this.Calendar.SetDate(new DateTime(Today.Year - 1, 6, 1));
            Assert.NotEqual(saved, File.ReadAllBytes(YearFile));
            Assert.StartsWith("To create a new diary for " + (Today.Year - 1), form.TextBox1.Text);
        }

        [Fact]
        public void RightPassphraseOpensTheYearAfterAWrongOne()
        {
            this.Created(entry: "secret words").Close();
            // The file on disk must not contain the entry as plain text.
            Assert.DoesNotContain("secret", Encoding.UTF8.GetString(File.ReadAllBytes(YearFile)));
            Form1 form = this.Open();
            Assert.Equal("Please enter your Passphrase to load this year.", form.TextBox1.Text);
            this.Passphrase("wrong");
            Assert.StartsWith("Passphrase mismatch.", form.TextBox1.Text);
            Assert.Equal(Color.Maroon, form.TextBox3.BackColor);
            this.Passphrase("abc");
            Assert.Equal("secret words", form.TextBox1.Text);
            Assert.Equal(Color.Green, form.TextBox3.BackColor);
            Assert.Equal("Loaded", form.Button1.Text);
        }

        [Fact]
        public void ChangedPassphraseReplacesTheOldOne()
        {
            this.Created(entry: "entry");
            byte[] saved = File.ReadAllBytes(YearFile);
            // Entering a passphrase on an open year asks to change it; answering No leaves the
            // file byte for byte as it was.
            Assert.Equal("Change passphrase for " + Today.Year + " to new?", Answer(DialogResult.No, () => this.Passphrase("new")));
            Assert.Equal(saved, File.ReadAllBytes(YearFile));
            Answer(DialogResult.Yes, () => this.Passphrase("new"));
            Form1 form = this.Open();
            this.Passphrase("abc");
            Assert.StartsWith("Passphrase mismatch.", form.TextBox1.Text);
            this.Passphrase("new");
            Assert.Equal("entry", form.TextBox1.Text);
            // A passphrase outside ASCII must round-trip too.
            Answer(DialogResult.Yes, () => this.Passphrase("пароль"));
            form = this.Open();
            this.Passphrase("пароль");
            Assert.Equal("entry", form.TextBox1.Text);
        }

        [Fact]
        public void DaysChangeByCalendarDragAndWheel()
        {
            Form1 form = this.Created();
            this.Calendar.SetDate(Today.AddDays(-2));
            form.TextBox1.Text = "entry";
            this.Calendar.SetDate(Today.AddDays(-3));
            Assert.StartsWith("No Entry for today. The next entry is on " + Today.AddDays(-2).ToLongDateString() + ".", form.TextBox1.Text);
            // Clicking the text on a day without an entry jumps to the next day that has one.
            Raise(form.TextBox1, "OnClick", EventArgs.Empty);
            Assert.Equal("entry", form.TextBox1.Text);
            this.Calendar.SetDate(Today.AddDays(-1));
            Assert.Equal("There are no more entries for this year.", form.TextBox1.Text);
            // Future dates fall back to the real date, which is why DateTime.Today is used here,
            // not the 04:00-based Today.
            this.Calendar.SetDate(DateTime.Today.AddDays(1));
            Assert.Equal(DateTime.Today, this.Calendar.SelectionStart);

            Raise(form.Label1, "OnMouseEnter", EventArgs.Empty);
            // The cursor and the event both move 16 px down, which takes the selection 2 days back
            // (8 px a day).
            Cursor.Position = new Point(100, 100);
            Raise(form.Label1, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Cursor.Position = new Point(100, 116);
            Raise(form.Label1, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 0, 16, 0));
            Assert.Equal(DateTime.Today.AddDays(-2), this.Calendar.SelectionStart);
            Raise(form.Label2, "OnMouseEnter", EventArgs.Empty);
            // One wheel notch down (-120) over the month label moves one month back.
            Raise(form, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120));
            Assert.Equal(DateTime.Today.AddDays(-2).AddMonths(-1), this.Calendar.SelectionStart);
            Assert.Equal(DateTime.Today.AddDays(-2).AddMonths(-1).ToString("MMMM"), form.Label2.Text);
        }

        [Fact]
        public void SearchFindsEachMatchInTurn()
        {
            Form1 form = this.Created(entry: "cat and cat");
            form.TextBox5.Text = "cat";
            form.Button7.PerformClick();
            // In "cat and cat" the matches start at 0 and 8.
            Assert.Equal(0, form.TextBox1.SelectionStart);
            Assert.Equal("Next (F3)", form.Button7.Text);
            Raise(form.TextBox1, "OnKeyUp", new KeyEventArgs(Keys.F3));
            Assert.Equal(8, form.TextBox1.SelectionStart);
            // Enter in the search box works like Next, and after the last match it reports that
            // there are none left.
            Assert.Equal("No more instances of 'cat' this year.", Answer(DialogResult.OK, () => Raise(form.TextBox5, "OnKeyDown", new KeyEventArgs(Keys.Return))));
            form.TextBox5.Text = "dog";
            Assert.Equal("Cant find 'dog'.", Answer(DialogResult.OK, () => form.Button7.PerformClick()));
            // An empty search opens the options bar instead (Button5 at 169, as in
            // DateBarShowsAndHidesTheOptions) and focuses the search box.
            form.TextBox5.Text = "";
            form.Button7.PerformClick();
            Assert.Equal(169, form.Button5.Top);
            Assert.True(form.TextBox5.Focused);

            // 2024 has 366 days, so the last day of a leap year must be stored and found.
            DateTime leapDay = new DateTime(2024, 12, 31);
            this.Calendar.SetDate(leapDay);
            this.Passphrase("abc");
            form.TextBox1.AppendText("leap leap");
            this.Calendar.SetDate(leapDay.AddDays(-1));
            Assert.StartsWith("No Entry for today. The next entry is on " + leapDay.ToLongDateString() + ".", form.TextBox1.Text);
            form.TextBox5.Text = "leap";
            // Searching from an empty day moves to the next day with a match without opening a
            // box.
            Assert.Equal("", Answer(DialogResult.OK, () => form.Button7.PerformClick()));
            Assert.Equal(leapDay, this.Calendar.SelectionStart);
            Assert.Equal("", Answer(DialogResult.OK, () => Raise(form.TextBox1, "OnKeyUp", new KeyEventArgs(Keys.F3))));
            Assert.Equal(5, form.TextBox1.SelectionStart);
        }

        [Fact]
        public void OptionsAreKeptInTheSettingsFile()
        {
            Form1 form = this.Open();
            form.FontDialog1.Font = new Font("Arial", 20f);
            typeof(FontDialog).GetMethod("OnApply", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form.FontDialog1, new object[] { EventArgs.Empty });
            form.TextBox1.ForeColor = Color.FromArgb(255, 1, 2, 3);
            form.TextBox1.BackColor = Color.FromArgb(255, 4, 5, 6);
            form.CheckBox1.Checked = false;
            form.CheckBox2.Checked = false;
            form.CheckBox3.Checked = false;
            form.TextBox2.Text = "7";
            form = this.Open();
            Assert.Equal(new Font("Arial", 20f), form.TextBox1.Font);
            Assert.Equal(Color.FromArgb(255, 1, 2, 3), form.Button2.ForeColor);
            Assert.Equal(Color.FromArgb(255, 4, 5, 6), form.Button2.BackColor);
            // CheckBox1 off turns the tooltips off.
            Assert.False(form.ToolTip1.Active);
            Assert.False(form.CheckBox2.Checked);
            Assert.False(form.CheckBox3.Checked);
            Assert.Equal("7", form.TextBox2.Text);
            // A value that is not a number is refused and reset to "1".
            Assert.StartsWith("Please only use a number", Answer(DialogResult.OK, () => form.TextBox2.Text = "x"));
            Assert.Equal("1", form.TextBox2.Text);
        }

        [Fact]
        public void DateBarShowsAndHidesTheOptions()
        {
            Form1 form = this.Open();
            form.Button5.PerformClick();
            // The options bar is 169 px tall, and TextBox1 stays 33 px below Button5 in both
            // states.
            Assert.Equal(new[] { 169, 202 }, new[] { form.Button5.Top, form.TextBox1.Top });
            form.Button5.PerformClick();
            Assert.Equal(new[] { 0, 33 }, new[] { form.Button5.Top, form.TextBox1.Top });
        }

        [Fact]
        public void AboutButtonOpensTheAboutWindow()
        {
            this.Open().Button4.PerformClick();
            using (Form about = Application.OpenForms.OfType<About>().Single())
            {
                Assert.Equal("About", about.Text);
                Assert.Equal("Private Diary v" + Version, about.Controls[0].Text);
            }
        }

        [Fact]
        public void LineTestShowsTheTextMeasures()
        {
            Form1 form = this.Open();
            // button8 has no field and is found by its control name; its box holds four positive
            // integers, one per line.
            string[] figures = Answer(DialogResult.OK, () => ((Button)form.Controls["button8"]).PerformClick()).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            Assert.Equal(4, figures.Length);
            Assert.All(figures, figure => Assert.True(int.Parse(figure) > 0));
        }

        [Fact]
        public void DateBarGivesEachDayItsOrdinal()
        {
            Form1 form = this.Open();
            // 11th to 13th take "th" even though they end in 1 to 3.
            foreach (string day in new[] { "1st", "2nd", "3rd", "4th", "10th", "11th", "12th", "13th", "20th", "21st", "22nd", "23rd", "30th" })
            {
                // January of last year keeps every date in the past, and the two-letter suffix is
                // cut off to get the day.
                DateTime date = new DateTime(Today.Year - 1, 1, int.Parse(day.Substring(0, day.Length - 2)));
                this.Calendar.SetDate(date);
                Assert.Equal(date.DayOfWeek + " " + day, form.Label1.Text);
            }
        }
    }
}
