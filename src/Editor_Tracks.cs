using System.Windows.Forms;

using MapTo.Properties;

namespace MapTo
{
}
