using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MapTo
{
    /// <summary>
    /// Goes to a position given as ETRS-TM35FIN north and east, or to a street and city looked up
    /// with the route service.
    /// </summary>
    public partial class GotoFrm : System.Windows.Forms.Form
    {
        private MapForm mapForm { get; set; }

        public GotoFrm(MapForm form)
        {
            InitializeComponent();
            mapForm = form;
        }

        /// <summary>
        /// Goes to north and east; returns why it did not, or null.
        /// </summary>
        public string GotoCoordinates(string north, string east)
        {
            int n, e;
            if (!Int32.TryParse(north.Trim(), out n) || !Int32.TryParse(east.Trim(), out e))
            {
                return "North and East must be numbers";
            }
            mapForm.GotoMapPosition(new Point(e, n));
            return null;
        }

        /// <summary>
        /// Goes to the first point of the route service's answer for the address; returns why it
        /// did not, or null.
        /// </summary>
        public string GotoAddress(string street, string city)
        {
            FetchMap fetcher = FetchMap.getInstance(mapForm.settings, null);
            TrackList tracks;
            using (Stream answer = fetcher.FindAddress(street, city))
            {
                tracks = new GPXReader().ReadGPX(answer, "address", GPXReader.TRACKS, mapForm);
            }
            foreach (Track track in tracks)
            {
                if (track.Points.Count > 0)
                {
                    mapForm.GotoMapPosition(track.Points[0].Pt);
                    return null;
                }
            }
            return "Address '" + street + ", " + city + "' was not found";
        }

        private void OnGotoCoordinates(object sender, EventArgs e)
        {
            ShowError(GotoCoordinates(tbNorth.Text, tbEast.Text));
        }

        private void OnGotoAddress(object sender, EventArgs e)
        {
            string error;
            try
            {
                error = GotoAddress(tbStreet.Text, tbCity.Text);
            }
            catch (Exception ex)
            {
                error = "Address search failed\n" + ex.Message;
            }
            ShowError(error);
        }

        private void ShowError(string error)
        {
            if (error != null)
            {
                MessageBox.Show(error, "MapTo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnClose(object sender, EventArgs e)
        {
            Close();
        }
    }
}
