using System.Windows.Forms;

namespace MapTo
{
    public partial class Splash : Form
    {
        public static void ShowSplash(Form owner, string text, string link, string linkText, int x, int y)
        {
        }

        public static void CloseSplash()
        {
        }
    }
}
