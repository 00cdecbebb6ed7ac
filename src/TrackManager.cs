using System.Windows.Forms;

namespace MapTo
{
    public partial class TrackManager : Form
    {
        public TrackManager(MapForm form, MapProducer.PRODUCERS producer)
        {
        }

        public void FillTracksAndWaypoints(TrackList tracks)
        {
        }
    }
}
