/*
 * Lets the user pick one of the map's tracks and write it to an OziCE RT2 file. When the form
 * loads, it pulls the tracks from the owning MapForm and stores a clone of each in TracksLeft. It
 * then builds one tree node per entry in the same order, so a node's Index is also the list index
 * used when saving. Save As asks for a file name and passes the chosen track and the map producer
 * to Export.SaveOziRt2. It then closes the form with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MapTo
{
    public partial class ExportFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Forwarded unchanged to SaveOziRt2.
        /// </summary>
        private MapProducer.PRODUCERS MapProd;
        /// <summary>
        /// The list order matches the tree nodes, so TracksLeft[node.Index] is the node's track.
        /// </summary>
        private List<Track> TracksLeft { get; set; }
        
        private MapForm mapForm { get; set; }

        public ExportFrm(MapForm form, MapProducer.PRODUCERS mapProd)
        {
            InitializeComponent();
            MapProd = mapProd; 
            TracksLeft = new List<Track>();
            mapForm = form;
        }

        /// <summary>
        /// Appends to TracksLeft without clearing it first. Route is checked first so that its own
        /// Clone is used. Null entries match no branch and are skipped.
        /// </summary>
        public void FillTracksAndWaypoints(TrackList tracks)
        {
            foreach (Track track in tracks)
            {
                if (track is Route )
                {
                    TracksLeft.Add((Track)(((Route)track).Clone()));
                }
                else if (track is Track)
                {
                    TracksLeft.Add((Track)(((Track)track).Clone()));
                }
                else if (track is Waypoints)
                {
                    TracksLeft.Add((Track)(((Waypoints)track).Clone()));
                }
            }
            FillTree(tvLeft, TracksLeft);
        }

        /// <summary>
        /// Builds one label per track from its type string, name and point count, such as "…:
        /// Lake(42)".
        /// </summary>
        private void FillTree(TreeView Tree, List<Track> Tracks)
        {
            Tree.Nodes.Clear();
            TreeNode trackNode;
            foreach (Track track in Tracks)
            {
                trackNode = new TreeNode(track.GetTypeAsString() + ": " + track.TrackName + "(" + track.Points.Count + ")");
                Tree.Nodes.Add(trackNode);
            }
        }

        private void OnLoad(object sender, EventArgs e)
        {
            FillTracksAndWaypoints(mapForm.GetMyTracks());
            // Keeps the selected node highlighted while focus is on the buttons.
            tvLeft.HideSelection = false;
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

        private void OnSaveAs(object sender, EventArgs e)
        {
            if (tvLeft.SelectedNode == null)
            {
                MessageBox.Show("Select at least one collection from left to export", "MapTo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            FileDialog SaveDlg = new SaveFileDialog();
            SaveDlg.DefaultExt = ".rt2";
            // mapTrack is used here only to suggest a default file name.
            Track mapTrack = TracksLeft[tvLeft.SelectedNode.Index];
            SaveDlg.FileName = mapTrack.TrackName + ".rt2";
            if (SaveDlg.ShowDialog() == DialogResult.OK)
            {
                // RT2 is the only format offered; if it is unchecked, nothing is written but the
                // form still closes with OK.
                if (rbOziRT2.Checked)
                {
                    Export export = new Export();

                    export.SaveOziRt2(TracksLeft[tvLeft.SelectedNode.Index], SaveDlg.FileName,MapProd);
                }
            }
            else
            {
                // Cancelling the file dialog leaves the export form open.
                return;
            }
            OnOk(sender, e);
        }
    }
}
