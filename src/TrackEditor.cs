using System.Drawing;
using System.Windows.Forms;

namespace MapTo
{
    public partial class TrackEditor : Form
    {
        public Track MyTrack { get; set; }

        public TrackEditor(MapForm form)
        {
        }

        public void FillTrack(Track track, int first, int selected)
        {
            MyTrack = track;
        }

        public void SetSelection(int point)
        {
        }

        public void MovePoint(Point point)
        {
        }

        public MapPoint GetSelectedPoint()
        {
            return null;
        }
    }
}
