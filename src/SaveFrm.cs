/*
 * Shows every collection in a checked list and, on Save As, passes the checked ones with the map
 * producer given at construction to GPXWriter.Save, then closes with OK. An empty selection shows
 * an error and keeps the dialog open. FillTracksAndWaypoints clears the list first, so calling it
 * again replaces the entries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MapTo
{
    /// <summary>
    /// Lists the map's collections with check boxes; Save As writes the checked ones into one GPX
    /// file.
    /// </summary>
    public partial class SaveFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Kept only to be passed to GPXWriter.Save.
        /// </summary>
        private MapProducer.PRODUCERS MapProd;
        private MapForm mapForm { get; set; }

        public SaveFrm(MapForm form, MapProducer.PRODUCERS mapProd)
        {
            InitializeComponent();
            MapProd = mapProd;
            mapForm = form;
        }

        public void FillTracksAndWaypoints(TrackList tracks)
        {
            clbTracks.Items.Clear();
            foreach (Track track in tracks)
            {
                // A collection named Ridge with 120 points appears as its type string followed by
                // ": Ridge (120)". The item carries the Track so that GetCheckedTracks can hand it
                // back.
                ListBoxItem item = new ListBoxItem(track.GetTypeAsString() + ": " + track.TrackName + " (" + track.Points.Count + ")", track);
                // Every entry starts checked, so by default all collections are saved.
                clbTracks.Items.Add(item, true);
            }
        }

        /// <summary>
        /// The checked collections, in list order.
        /// </summary>
        public List<Track> GetCheckedTracks()
        {
            List<Track> tracks = new List<Track>();
            foreach (ListBoxItem item in clbTracks.CheckedItems)
            {
                tracks.Add(item.track);
            }
            return tracks;
        }

        private void OnSaveAs(object sender, EventArgs e)
        {
            List<Track> tracks = GetCheckedTracks();
            // With nothing checked, no file is written and the dialog stays open.
            if (tracks.Count == 0)
            {
                MessageBox.Show("Select at least one collection to save", "MapTo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            GPXWriter writer = new GPXWriter();
            writer.Save(MapProd, tracks);
            // ShowDialog returns this value to the caller.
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
