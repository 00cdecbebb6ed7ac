/*
 * Copies the given settings, loads the copy into the controls, and on OK writes the controls back
 * into the copy and saves it. The caller reads MySettings after OK. The service choices are the
 * keys of PicServices and LayerServices, so only services listed there can be picked.
 */
using System;
using System.Windows.Forms;

namespace MapTo
{
    /// <summary>
    /// Edits a copy of the settings. OK stores the edits in MySettings and saves them; Cancel
    /// changes nothing.
    /// </summary>
    public partial class SettingsForm : Form
    {
        public Settings MySettings { get; set; }

        public SettingsForm(Settings settings)
        {
            InitializeComponent();
            // The caller's object is never written by this form.
            MySettings = new Settings(settings);
            tbCacheDir.Text = MySettings.FetchMap.MapCacheDir;
            foreach (MapService.PIC_SERVICES service in MySettings.FetchMap.PicServices.Keys)
            {
                cbMapService.Items.Add(service);
            }
            // If the current service is not among the keys, nothing is selected, which is why OnOk
            // checks for null.
            cbMapService.SelectedItem = MySettings.FetchMap.CurrentMapService;
            foreach (MapService.LAYER_SERVICES layer in MySettings.FetchMap.LayerServices.Keys)
            {
                // A layer starts checked only when it is already a current layer.
                clbLayers.Items.Add(layer, MySettings.FetchMap.CurrentLayerServices.Contains(layer));
            }
            cbAutoFetch.Checked = MySettings.FetchMap.AutoFetch;
            // NumericUpDown throws when Value is outside its range, which is 1 to 50 for width and
            // 0 to 255 for opacity.
            nudTrackWidth.Value = (decimal)MySettings.Track.Width;
            nudOpacity.Value = MySettings.Track.Opacity;
        }

        private void OnBrowse(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.SelectedPath = tbCacheDir.Text;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                tbCacheDir.Text = dialog.SelectedPath;
            }
        }

        private void OnOk(object sender, EventArgs e)
        {
            MySettings.FetchMap.MapCacheDir = tbCacheDir.Text;
            // With no selection, the previous map service is kept.
            if (cbMapService.SelectedItem != null)
            {
                MySettings.FetchMap.CurrentMapService = (MapService.PIC_SERVICES)cbMapService.SelectedItem;
            }
            // The list is cleared and refilled from the checked items, so an unchecked layer is
            // removed.
            MySettings.FetchMap.CurrentLayerServices.Clear();
            foreach (object layer in clbLayers.CheckedItems)
            {
                MySettings.FetchMap.CurrentLayerServices.Add((MapService.LAYER_SERVICES)layer);
            }
            MySettings.FetchMap.AutoFetch = cbAutoFetch.Checked;
            MySettings.Track.Width = (float)nudTrackWidth.Value;
            MySettings.Track.Opacity = (int)nudOpacity.Value;
            // Saves before closing, so the stored settings already match MySettings when
            // ShowDialog returns OK.
            MySettings.Save();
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
