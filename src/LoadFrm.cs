using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MapTo
{
    /// <summary>
    /// Reads GPX and LOC files and lists the routes, tracks and waypoint collections read, each
    /// with a check box; OK hands the checked ones to the map.
    /// </summary>
    public partial class LoadFrm : System.Windows.Forms.Form
    {
        private MapProducer.PRODUCERS MapProd;
        private MapForm mapForm { get; set; }

        public LoadFrm(MapForm form, MapProducer.PRODUCERS mapProd)
        {
            InitializeComponent();
            MapProd = mapProd;
            mapForm = form;
        }

        /// <summary>
        /// Lists the collections, checked, as "Type: Name (points)".
        /// </summary>
        public void AddTracks(List<Track> tracks)
        {
            foreach (Track track in tracks)
            {
                ListBoxItem item = new ListBoxItem(track.GetTypeAsString() + ": " + track.TrackName + " (" + track.Points.Count + ")", track);
                clbTracks.Items.Add(item, true);
            }
            // Mono draws an item added to a shown list before its check is set.
            clbTracks.Invalidate();
        }

        /// <summary>
        /// The checked collections.
        /// </summary>
        public List<Track> GetTracks()
        {
            List<Track> tracks = new List<Track>();
            foreach (ListBoxItem item in clbTracks.CheckedItems)
            {
                tracks.Add(item.track);
            }
            return tracks;
        }

        public void ClearTracks()
        {
            clbTracks.Items.Clear();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // The file dialog opens as soon as the window is shown.
            OnAddFiles(sender, e);
        }

        private void OnAddFiles(object sender, EventArgs e)
        {
            GPXReader reader = new GPXReader();
            AddTracks(reader.Load(mapForm));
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
