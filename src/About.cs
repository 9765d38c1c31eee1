/*
 * Shows a 300 by 90 window whose single centered label fills it and gives the product version.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PrivateDiary
{
    public class About : Form
    {
        private Label Label1;

        public About()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent, which creates Label1.
            this.Label1.Text = "Private Diary v" + Application.ProductVersion;
        }

        private void InitializeComponent()
        {
            this.Label1 = new Label();
            this.SuspendLayout();
            this.Label1.Dock = DockStyle.Fill;
            this.Label1.Name = "Label1";
            this.Label1.TextAlign = ContentAlignment.MiddleCenter;
            this.ClientSize = new Size(300, 90);
            this.Controls.Add((Control)this.Label1);
            this.Name = "About";
            this.Text = "About";
            this.ResumeLayout(false);
        }
    }
}
