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
            Assert.StartsWith("please enter at least one character as your passphrase", Answer(DialogResult.OK, () => this.Passphrase("")));
            Assert.False(File.Exists(YearFile));
            this.Passphrase("abc");
            Assert.True(File.Exists(YearFile));
            Assert.Equal(Color.Green, form.TextBox3.BackColor);
            Assert.Equal("Created", form.Button1.Text);
            form.TextBox1.AppendText("a day to find");
            this.Calendar.SetDate(Today.AddDays(-1));
            Assert.StartsWith("No Entry for today. The next entry is on " + Today.ToLongDateString() + ".", form.TextBox1.Text);
            form.TextBox5.Text = "find";
            form.Button7.PerformClick();
            Assert.Equal("find", form.TextBox1.SelectedText);
        }

        [Fact]
        public void DateBarGivesEachDayItsOrdinal()
        {
            Form1 form = this.Open();
            foreach (string day in new[] { "1st", "2nd", "3rd", "4th", "10th", "11th", "12th", "13th", "20th", "21st", "22nd", "23rd", "30th" })
            {
                DateTime date = new DateTime(Today.Year - 1, 1, int.Parse(day.Substring(0, day.Length - 2)));
                this.Calendar.SetDate(date);
                Assert.Equal(date.DayOfWeek + " " + day, form.Label1.Text);
            }
        }
    }
}
