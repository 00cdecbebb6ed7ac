using System.Windows.Forms;

namespace MapTo
{
    public partial class GotoFrm : Form
    {
        public GotoFrm(MapForm form)
        {
        }
    }
}
