using System.Windows.Forms;


namespace MapTo
{
}
