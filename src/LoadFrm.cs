using System.Collections.Generic;
using System.Windows.Forms;

namespace MapTo
{
    public partial class LoadFrm : Form
    {
        public LoadFrm(MapForm form, MapProducer.PRODUCERS producer)
        {
        }

        public List<Track> GetTracks()
        {
            return new List<Track>();
        }

        public void ClearTracks()
        {
        }
    }
}
