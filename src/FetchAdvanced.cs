/*
 * Dialog that drives multi-level tile work on a MapForm and offers the scales available for the
 * fetch map's producer. Fetch calls MapForm.FetchLevels and waits for the count it returns, while
 * CancelPending is the only way to stop that run from here. Show status moves the map to the
 * chosen scale and marks the missing tiles, and Clear status removes the marks. Closing the form
 * also cancels the fetch and notifies the MapForm.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MapTo
{
    /// <summary>
    /// Fetches the tiles of the area in view at another scale, and marks the tiles missing there.
    /// </summary>
    public partial class FetchAdvanced : System.Windows.Forms.Form
    {
        private MapForm mapForm { get; set; }
        /// <summary>
        /// Set by Cancel; MapForm.FetchLevels stops at the next tile.
        /// </summary>
        public bool CancelPending { get; set; }

        public FetchAdvanced(MapForm form)
        {
            InitializeComponent();
            mapForm = form;
            foreach (string key in form.settings.Scales[form.settings.FetchMap.MapProducer].Keys)
            {
                cbScale.Items.Add(key);
            }
            // If the current scale name is not one of the listed keys, nothing is selected, and
            // the handlers then pass a null scale name.
            cbScale.SelectedItem = form.settings.GetScaleName();
        }

        public void SetLevelProgress(int current, int total)
        {
            // A total of 0 still gives a Maximum of 1, so the bar always has a range.
            pbLevel.Maximum = Math.Max(total, 1);
            UpdateLevelProgress(current);
        }

        public void UpdateLevelProgress(int current)
        {
            // The value is clamped because ProgressBar rejects a value above Maximum. For example,
            // current 12 with Maximum 10 shows a full bar and the text "12 / 10".
            pbLevel.Value = Math.Min(current, pbLevel.Maximum);
            lblStatus.Text = current + " / " + pbLevel.Maximum;
        }

        private void OnFetch(object sender, EventArgs e)
        {
            // The flag is reset so that an earlier Cancel or close cannot stop this run. The
            // button stays disabled until FetchLevels returns.
            CancelPending = false;
            btnFetch.Enabled = false;
            int fetched = mapForm.FetchLevels(this, (string)cbScale.SelectedItem, cbRefetchAll.Checked);
            btnFetch.Enabled = true;
            lblStatus.Text = fetched + " tiles fetched";
        }

        private void OnCancel(object sender, EventArgs e)
        {
            CancelPending = true;
        }

        /// <summary>
        /// Shows the map at the chosen scale around the same centre, so that its tiles are laid
        /// out for the status.
        /// </summary>
        private void ShowScale(string level)
        {
            // The centre is converted with the old scale before SetScale runs. After SetScale it
            // would be read at the wrong scale.
            ProdScale ps = mapForm.settings.GetProdScale();
            Point center = ps.ClientLocationToMapLocation(new Point(mapForm.ScrollPosition.X + mapForm.ClientSize.Width / 2, mapForm.ScrollPosition.Y + mapForm.ClientSize.Height / 2));
            mapForm.settings.SetScale(level);
            mapForm.GotoMapPosition(center, false);
        }

        private void OnShowStatus(object sender, EventArgs e)
        {
            // Marks are cleared first. ShowTileStatus then marks tiles at the new scale, and
            // BuildGraphs plus Refresh redraw them.
            mapForm.ClearTileStatus();
            ShowScale((string)cbScale.SelectedItem);
            int missing = mapForm.ShowTileStatus((string)cbScale.SelectedItem, cbRefetchAll.Checked);
            mapForm.BuildGraphs(true);
            mapForm.Refresh();
            lblStatus.Text = missing + " tiles to fetch";
        }

        private void OnClearStatus(object sender, EventArgs e)
        {
            mapForm.ClearTileStatus();
            mapForm.Refresh();
            lblStatus.Text = "";
        }

        private void OnClosed(object sender, FormClosedEventArgs e)
        {
            // A fetch that is still running sees the flag and stops at its next tile.
            CancelPending = true;
            mapForm.FetchAdvancedClosed();
        }
    }
}
