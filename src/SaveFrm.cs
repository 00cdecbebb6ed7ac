using System.Windows.Forms;

namespace MapTo
{
    public partial class SaveFrm : Form
    {
        public SaveFrm(MapForm form, MapProducer.PRODUCERS producer)
        {
        }

        public void FillTracksAndWaypoints(TrackList tracks)
        {
        }
    }
}
