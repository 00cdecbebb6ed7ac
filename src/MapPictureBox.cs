using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace MapTo
{
    /// <summary>
    /// One map tile: the cached image of the map service with the cached layer images drawn over
    /// it.
    /// </summary>
    public class MapPictureBox : PictureBox
    {
        public string ImageFileName { get; set; }
        public List<string> LayerFileNames { get; set; }
        /// <summary>
        /// The map position of the tile's lower-left corner.
        /// </summary>
        public Point MapLowerLeft { get; set; }
        /// <summary>
        /// The tile's place in whole-map pixels.
        /// </summary>
        public Point AbsoluteLocation { get; set; }
        /// <summary>
        /// Set by MapForm.BuildGraphs(true): the tile reloads on its next paint.
        /// </summary>
        public bool RedrawObjects { get; set; }

        public MapPictureBox()
        {
            LayerFileNames = new List<string>();
        }

        /// <summary>
        /// Reads an image without keeping its file open, so a fetch can replace the file.
        /// </summary>
        private static Bitmap ReadImage(string fileName)
        {
            if (String.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                return null;
            try
            {
                using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(fileName)))
                using (Image img = Image.FromStream(ms))
                {
                    return new Bitmap(img);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Shows the cached tile with the existing layer images over it, or a blank tile where
        /// nothing is cached.
        /// </summary>
        public void ReloadTile()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(ReloadTile));
                return;
            }
            Bitmap tile = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1), PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(tile))
            {
                g.Clear(Color.White);
                List<string> files = new List<string>();
                files.Add(ImageFileName);
                files.AddRange(LayerFileNames);
                foreach (string file in files)
                {
                    using (Bitmap image = ReadImage(file))
                    {
                        if (image != null)
                            g.DrawImage(image, 0, 0, tile.Width, tile.Height);
                    }
                }
            }
            Image old = Image;
            Image = tile;
            if (old != null)
                old.Dispose();
        }

        /// <summary>
        /// The "tbFetchLog" text box that MapForm.DoFetch adds, or null.
        /// </summary>
        public TextBox GetFetchMapLog()
        {
            foreach (Control ctl in Controls)
            {
                if (ctl is TextBox && ctl.Name == "tbFetchLog")
                    return (TextBox)ctl;
            }
            return null;
        }

        public void SetFetchMapText(string text)
        {
            TextBox log = GetFetchMapLog();
            if (log != null)
                log.AppendText(text);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            if (RedrawObjects || Image == null)
            {
                RedrawObjects = false;
                ReloadTile();
            }
            base.OnPaint(pe);
        }
    }
}
