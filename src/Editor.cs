using System.Windows.Forms;

using MapTo.Properties;
using System.Drawing.Imaging;

namespace MapTo
{
}
