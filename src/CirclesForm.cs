using System.Windows.Forms;

namespace MapTo
{
    public partial class CirclesForm : Form
    {
        public TextBox tbCount = new TextBox();
        public TextBox tbRadius = new TextBox();
    }
}
