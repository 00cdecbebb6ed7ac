/*
 * Joins collections picked in a list box. OnJoin gathers the Track kept in each selected row and
 * passes them to Join. Join needs two or more of one exact type, appends the later ones' points to
 * the first, removes the later ones from Tracks and refills the rows. FillTracksAndWaypoints must
 * run first, as it sets Tracks and the rows that OnJoin reads. OnCancel takes back no join: it
 * only sets DialogResult and closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MapTo
{
    /// <summary>
    /// Joins collections of one kind in the working copy of the map's collections: the points of
    /// the others are appended, in list order, to the first selected, and the others removed.
    /// </summary>
    public partial class TrackManager : System.Windows.Forms.Form
    {
        private MapProducer.PRODUCERS MapProd;
        private MapForm mapForm { get; set; }
        private TrackList Tracks { get; set; }

        public TrackManager(MapForm form, MapProducer.PRODUCERS mapProd)
        {
            InitializeComponent();
            MapProd = mapProd;
            mapForm = form;
            Tracks = new TrackList();
        }

        public void FillTracksAndWaypoints(TrackList tracks)
        {
            Tracks = tracks;
            lbTracks.Items.Clear();
            foreach (Track track in tracks)
            {
                // Each row reads kind, name and point count, so a three-point collection named
                // Walk shows as "<kind>: Walk (3)". The row also carries its Track, so OnJoin can
                // take it back.
                lbTracks.Items.Add(new ListBoxItem(track.GetTypeAsString() + ": " + track.TrackName + " (" + track.Points.Count + ")", track));
            }
        }

        /// <summary>
        /// Joins the selected collections. Returns why nothing was joined, or null.
        /// </summary>
        public string Join(List<Track> selected)
        {
            if (selected.Count < 2)
            {
                return "Select two or more collections to join";
            }
            Track first = selected[0];
            foreach (Track track in selected)
            {
                // Exact runtime types are compared, so a subclass never matches its base type. One
                // mismatch stops the join before any point moves.
                if (track.GetType() != first.GetType())
                {
                    return "Only collections of one kind can be joined";
                }
            }
            // Runs from index 1 on, in the order of selected. With A (2 points), B (3) and C (1)
            // selected, A ends with 6 points, its own first, and B and C leave Tracks.
            for (int i = 1; i < selected.Count; i++)
            {
                first.Points.AddRange(selected[i].Points);
                Tracks.Remove(selected[i]);
            }
            FillTracksAndWaypoints(Tracks);
            return null;
        }

        private void OnJoin(object sender, EventArgs e)
        {
            List<Track> selected = new List<Track>();
            foreach (ListBoxItem item in lbTracks.SelectedItems)
            {
                selected.Add(item.track);
            }
            string error = Join(selected);
            if (error != null)
            {
                MessageBox.Show(error, "MapTo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnOk(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnCancel(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
