using System.Drawing;

namespace PrivateDiary.Properties
{
    // The images Form1 uses, embedded from the Resources folder. The art itself is missing:
    // Resources/Book.ico and Resources/Grad_T.png are blank placeholders.
    internal static class Resources
    {
        internal static Icon Book
        {
            get { return new Icon(typeof(Resources).Assembly.GetManifestResourceStream("PrivateDiary.Resources.Book.ico")); }
        }

        internal static Bitmap Grad_T
        {
            get { return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("PrivateDiary.Resources.Grad_T.png")); }
        }
    }
}
