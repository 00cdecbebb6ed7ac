/*
 * Keeps one static instance. ShowSplash fills in the text and link, sizes the window to fit, moves
 * it to the given point and shows it only if it is hidden. CloseSplash only hides it, so the next
 * call reuses it. ShowWithoutActivation keeps focus on the owner.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MapTo
{
    /// <summary>
    /// A small borderless window beside a waypoint pin with the waypoint's text and link, which
    /// opens in the browser that MapForm.OpenBrowser finds. One window is reused.
    /// </summary>
    public partial class Splash : System.Windows.Forms.Form
    {
        private static Splash splash;

        public Splash()
        {
            InitializeComponent();
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        public static void ShowSplash(Form owner, string text, string link, string linkText, int x, int y)
        {
            // The instance is built again if it was never made or has been disposed.
            if (splash == null || splash.IsDisposed)
            {
                splash = new Splash();
            }
            splash.lblText.Text = text;
            bool hasLink = !String.IsNullOrEmpty(link);
            splash.llLink.Visible = hasLink;
            // With no link text, the link itself is shown.
            splash.llLink.Text = String.IsNullOrEmpty(linkText) ? link : linkText;
            // Tag holds the target that OnLinkClicked opens.
            splash.llLink.Tag = link;
            splash.llLink.Location = new Point(splash.lblText.Left, splash.lblText.Bottom + 4);
            Control last = hasLink ? (Control)splash.llLink : splash.lblText;
            // With the label's Right at 150 and the link's Right at 100 and Bottom at 47, the
            // client size is 154 by 51.
            splash.ClientSize = new Size(Math.Max(splash.lblText.Right, last.Right) + 4, last.Bottom + 4);
            splash.Location = new Point(x, y);
            if (!splash.Visible)
            {
                splash.Show(owner);
            }
        }

        public static void CloseSplash()
        {
            // Hides the window, leaving the instance for reuse.
            if (splash != null && !splash.IsDisposed && splash.Visible)
            {
                splash.Hide();
            }
        }

        /// <summary>
        /// Casts Owner to MapForm, so the owner given to ShowSplash has to be a MapForm.
        /// </summary>
        private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ((MapForm)Owner).OpenBrowser((string)llLink.Tag);
        }
    }
}
