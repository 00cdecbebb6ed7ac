using System.Windows.Forms;

namespace MapTo
{
    public partial class About : Form
    {
    }
}
