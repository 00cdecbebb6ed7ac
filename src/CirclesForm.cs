using System;
using System.Windows.Forms;

namespace MapTo
{
    /// <summary>
    /// Asks for the count of concentric circles and the radius of the first, in metres.
    /// </summary>
    public partial class CirclesForm : System.Windows.Forms.Form
    {
        public CirclesForm()
        {
            InitializeComponent();
        }

        private void OnOk(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnCancel(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
