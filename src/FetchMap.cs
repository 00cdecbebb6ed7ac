using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.IO;
using System.Drawing;
using System.Net;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Threading;
using static MapTo.MapService;
using static MapTo.MapPoint;

namespace MapTo
{
    /// <summary>
    /// From given map coordinates to image.
    /// </summary>
    public abstract class FetchMap
    {
        protected Settings settings;
        protected MapPictureBox tileBeingFetched;
        protected double stepX;
        protected double stepY;
        int zeroy;

        #region Properties
        public int ZeroY
        {
            get { return zeroy; }
            set { zeroy = value; }
        }
        #endregion

        public Dictionary<SERVICE_KEYS, string> GetCurrentMapService()
        {
            PIC_SERVICES key = settings.FetchMap.CurrentMapService;
            return settings.FetchMap.PicServices[key];
        }

        public static FetchMap getInstance(Settings p_settings, MapPictureBox p_tile)
        {
            if (p_settings.FetchMap.MapProducer == MapProducer.PRODUCERS.pti)
            {
                // Only the pti producer has a fetcher. Every other producer returns null, so
                // callers must check the result.
                return new FetchMapPTI(p_settings, p_tile) { ZeroY = 8388608 };
            }
            return null;
        }

        public Bitmap GetEmptyTransparentPic(MapScale scale)
        {
            Bitmap bitmap = new Bitmap(scale.TileWidthPixels, scale.TileHeightPixels, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Transparent);
            }

            return bitmap;
        }

        protected FetchMap(Settings p_settings, MapPictureBox p_tile)
        {
            settings = p_settings;
            tileBeingFetched = p_tile;

            // The tile step is read once from the scale current at construction and is not updated
            // if the scale changes later.
            stepX = settings.GetScale().TileWidthEW;
            stepY = settings.GetScale().TileHeightNS;
        }

        public virtual Point GetTileIndex(MapScale mapScale, Point mapCoord)
        {
            return mapCoord;
        }

        public virtual Point GetTileLowerLeft(MapScale mapScale, Point tileIndex)
        {
            return new Point(tileIndex.X, tileIndex.Y);
        }

        public virtual Point GetLowerLeftPt(ProdScale scale, Point mapPos)
        {
            return scale.GetLowerLeftPt(mapPos);
        }

        protected virtual StringBuilder GetBitmapFolder(int lon, int lat, MapScale scale, Dictionary<SERVICE_KEYS, string> mapService)
        {
            StringBuilder path = new StringBuilder(Path.Combine(settings.FetchMap.MapCacheDir, settings.FetchMap.MapProducer.ToString().ToLower()));

            path.Append("\\");
            // Drops the first two characters of the scale name. Names shorter than two characters
            // throw here.
            path.Append(scale.ScaleName.Substring(2));
            path.Append("_");
            path.Append(scale.TileWidthPixels);
            path.Append("_");
            path.Append(scale.TileHeightPixels);
            path.Append("\\");
            // Coordinates are grouped into folders 50000 units wide by integer division. For
            // example, lat 6987654 gives 698 / 5 * 5 = 695. Negative values truncate towards zero,
            // so -1 and 1 fall into the same folder.
            path.Append(lat / 10000 / 5 * 5);
            path.Append("_");
            path.Append(lon / 10000 / 5 * 5);
            path.Append("_");

            string layer = mapService[SERVICE_KEYS.LAYER];
            path.Append(layer);

            return path;
        }

        public virtual String GetBitmapPath(int lon, int lat, MapScale mapScale, Dictionary<SERVICE_KEYS, string> mapService)
        {
            StringBuilder path = GetBitmapFolder(lon, lat, mapScale, mapService);

            return path.Append(GetBitmapFile(lon, lat, mapScale, mapService)).ToString();
        }

        public virtual String GetBitmapPath(int lon, int lat, MapScale mapScale)
        {
            return GetBitmapPath(lon, lat, mapScale, GetCurrentMapService());
        }

        public virtual String GetBitmapPath(int lon, int lat, MapScale mapScale, LAYER_SERVICES serviceKey)
        {
            return GetBitmapPath(lon, lat, mapScale, settings.FetchMap.LayerServices[serviceKey]);
        }

        public Stream FindAddress(string street, string city)
        {
            string URI = "http://gpx.geotags.com/cgi-bin/gpx.cgi?";
            // The street and city are escaped, so a comma or ampersand in them stays in its
            // parameter.
            URI += "saddr=" + Uri.EscapeDataString(street) + "," + Uri.EscapeDataString(city) + ",finland";
            URI += "&daddr=" + Uri.EscapeDataString(street) + "," + Uri.EscapeDataString(city) + ",finland";
            URI += "&gpx=TRK";

            string filePath = Path.GetTempFileName();
            using (WebClient client = new WebClient())
                client.DownloadFile(URI, filePath);

            // The caller owns the returned stream and must close it; closing it deletes the
            // downloaded temp file.
            return new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read, 4096, FileOptions.DeleteOnClose);
        }

        protected virtual StringBuilder GetBitmapFile(int lon, int lat, MapScale mapScale, Dictionary<SERVICE_KEYS, string> mapService)
        {
            Point tileIndex = GetTileIndex(mapScale, new Point(lon, lat));

            StringBuilder file = new StringBuilder();
            file.Append("\\map");
            file.Append("_");
            file.Append(settings.FetchMap.MapProducer);
            file.Append("_");
            file.Append(mapScale.Level);
            file.Append("_");
            file.Append(tileIndex.Y);
            file.Append("_");
            file.Append(tileIndex.X);

            string ext = mapService[SERVICE_KEYS.EXT];
            file.Append('.');
            file.Append(ext);

            return file;
        }

        protected static Image CropImage(Image img, Rectangle cropArea, Point shift)
        {
            Bitmap bmpImage = new Bitmap(img);
            // With no shift the area is copied as is. The source copy is disposed on both paths.
            if (shift.X == 0 && shift.Y == 0)
            {
                Bitmap bmpCrop = bmpImage.Clone(cropArea, bmpImage.PixelFormat);
                bmpImage.Dispose();

                return bmpCrop;
            }

            Bitmap newBitmap = new Bitmap(cropArea.Width, cropArea.Height);
            using (Graphics grfx = Graphics.FromImage(newBitmap))
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, 255, 128)))
            {
                // With a shift, the uncovered part of the output is filled with a pale yellow so
                // that gaps show. The image is then drawn offset by the shift relative to the crop
                // origin.
                grfx.FillRectangle(brush, new Rectangle(0, 0, newBitmap.Width, newBitmap.Height));
                Point p = new Point(shift.X - cropArea.X, shift.Y - cropArea.Y);
                grfx.DrawImage(bmpImage, p);
            }
            bmpImage.Dispose();

            return newBitmap;
        }

        /// <summary>
        /// Delegate set fetch map text
        /// </summary>
        public delegate void SetFetchMapText(string text);

        /// <summary>
        /// Download route from point start to point end
        /// </summary>
        /// <param name="start">ETRSTM35FIN format coordinates</param>
        /// <param name="end">ETRSTM35FIN format coordinates</param>
        /// <returns></returns>
        public abstract Stream FindRoute(PointF start, PointF end, Element routeOrTrack);

        /// <summary>
        /// Download and save map. If map is already dowloaded then it's downloaded from disk cache.
        /// If other then current mapping tool is needed then service must be indicated.
        /// </summary>
        /// <param name="mapPos">ETRSTM35FIN map position of point where map was clicked</param>
        /// <param name="bmFile">bitmap file name where map is stored</param>
        /// <param name="service">Dictionary<SERVICE_KEYS, string> of a custom wanted service</param>
        public abstract void DoFetch(Point mapPos, String bmFile, Dictionary<SERVICE_KEYS, String> service);

        /// <summary>
        /// Download and save map with settings.CurrentMapService service. If map is already dowloaded then it's downloaded from disk cache.
        /// </summary>
        /// <param name="mapPos">ETRSTM35FIN map position of point where map was clicked</param>
        /// <param name="bmFile">bitmap file name where map is stored</param>
        public abstract void DoFetch(Point mapPos, String bmFile);
    }

    /// <summary>
    /// Fetch map data from external sources
    /// </summary>
    public class FetchMapPTI : FetchMap
    {
        public FetchMapPTI(Settings p_settings, MapPictureBox p_tile) : base(p_settings, p_tile) {}

        /// <summary>
        /// Download route from point start to point end
        /// </summary>
        /// <param name="start">ETRSTM35FIN format coordinates</param>
        /// <param name="end">ETRSTM35FIN format coordinates</param>
        /// <returns>Stream containing route or track data points.</returns>
        public override Stream FindRoute(PointF start, PointF end, Element routeOrTrack)
        {
            // Invariant decimal point so that coordinates are sent with "." whatever the culture.
            NumberFormatInfo coords = new NumberFormatInfo();
            coords.NumberDecimalSeparator = ".";

            Convert convert = new Convert();

            PointF startPtWGS84 = convert.ETRSTM35FINxy_to_WGS84(new Point((Int32)start.X, (Int32)start.Y));
            PointF endPtWGS84 = convert.ETRSTM35FINxy_to_WGS84(new Point((Int32)end.X, (Int32)end.Y));

            string URI = "http://gpx.geotags.com/cgi-bin/gpx.cgi?";
            // The service takes latitude first, and the converted point keeps latitude in Y, so Y
            // goes before X.
            URI += "saddr=" + startPtWGS84.Y.ToString(coords) + "," + startPtWGS84.X.ToString(coords);
            URI += "&daddr=" + endPtWGS84.Y.ToString(coords) + "," + endPtWGS84.X.ToString(coords);
            URI += "&gpx=" + (routeOrTrack == Element.TRACK ? "TRK" : "RTE");

            string filePath = Path.GetTempFileName();

            using (WebClient client = new WebClient())
                client.DownloadFile(URI, filePath);

            // Closing the returned stream deletes the downloaded temp file.
            return new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read, 4096, FileOptions.DeleteOnClose);
        }

        public override Point GetTileIndex(MapScale mapScale, Point mapCoord)
        {
            double gridWidth = mapScale.PicScale * mapScale.TileWidthPixels;
            double origoX = Math.Pow(2, mapScale.Level - 1);
            // Column index counts tiles east of the grid origin, which sits Level-1 doublings west
            // of easting 500000. The quarter-pixel nudge keeps a coordinate lying exactly on a
            // tile edge from floor-rounding into the tile on the west.
            int tlIndexX = (int)Math.Floor(origoX + (mapCoord.X + 0.25 * mapScale.PicScale - 500000.0) / gridWidth);
            // Row index counts tiles down from northing ZeroY, 8388608, so a larger Y gives a smaller
            // row. Example: with PicScale 8 and 256 px tiles a tile is 2048 m, and Y 7000000 gives
            // floor(1388607.75 / 2048) = 678.
            int tlIndexY = (int)Math.Floor((ZeroY - (mapCoord.Y + 0.25 * mapScale.PicScale)) / gridWidth);

            return new Point(tlIndexX, tlIndexY);
        }

        public override Point GetTileLowerLeft(MapScale mapScale, Point tileIndex)
        {
            double xy_range = mapScale.PicScale * mapScale.TileWidthPixels;
            double origoX = Math.Pow(2, mapScale.Level - 1);
            // Inverse of GetTileIndex: the tile's west edge is its column offset from the origin
            // times the tile span, plus 500000.
            int x = (int)Math.Floor((tileIndex.X - origoX) * xy_range + 500000.0);
            // Uses Y + 1 because rows grow downwards, so the lower edge of row Y is the upper edge
            // of row Y + 1. Example: row 678 with 2048 m tiles gives 8388608 - 679 * 2048 =
            // 7000000.
            int y = (int)Math.Floor(ZeroY - (tileIndex.Y + 1) * xy_range);
            return new Point(x, y);
        }

        /// <summary>
        /// Fetch bitmap from the internet
        /// </summary>
        /// <param name="tilePt">x and y point</param>
        /// <returns>Bitmap map tile at given point</returns>
        public Bitmap fetchBitmap(Point tilePt, Int32 level, Dictionary<SERVICE_KEYS, string> service)
        {
            Bitmap bmp = null;
            Stream st = null;

            try
            {
                // Negative indices lie outside the grid and are not requested.
                if (tilePt.X < 0 || tilePt.Y < 0)
                    return null;

                string path = service[SERVICE_KEYS.PATH];
                string layer = service[SERVICE_KEYS.LAYER];
                string id = service[SERVICE_KEYS.ID];
                string ext = service[SERVICE_KEYS.EXT];

                StringBuilder sb = new StringBuilder("http://karttamoottori.maanmittauslaitos.fi");
                sb.Append("/").Append(path);
                sb.Append("/wmts/1.0.0");
                sb.Append("/").Append(layer);
                sb.Append("/").Append(id);
                sb.Append("/").Append("ETRS-TM35FIN");
                sb.Append("/").Append(level);
                sb.Append("/").Append(tilePt.Y);
                sb.Append("/").Append(tilePt.X);
                sb.Append(".").Append(ext);

                string URI = sb.ToString();

                WebClient client = new WebClient();
                if (tileBeingFetched != null)
                    tileBeingFetched.SetFetchMapText(URI + "\n");

                st = client.OpenRead(URI);

                // The bitmap is made from a memory copy of the response, which it may read for as
                // long as it lives, so the response stream is closed below whether or not
                // decoding succeeds.
                MemoryStream data = new MemoryStream();
                st.CopyTo(data);
                bmp = new Bitmap(data);
            }
            catch (WebException we)
            {
                // A 404 means there is no tile at this position. It gets a transparent blank so
                // the area shows as empty instead of failing. Any other WebException falls through
                // and returns a null bitmap.
                if (we.Response is HttpWebResponse)
                {
                    HttpWebResponse response = (HttpWebResponse)we.Response;
                    if (response.StatusCode == HttpStatusCode.NotFound)
                    {
                        return GetEmptyTransparentPic(settings.GetScale());
                    }
                }
            }
            catch (Exception ef)
            {
                if (tileBeingFetched != null)
                    tileBeingFetched.SetFetchMapText(ef.Message);

                return null;
            }
            finally
            {
                if (st != null)
                    st.Close();
            }
            return bmp;
        }

        public override Point GetLowerLeftPt(ProdScale scale, Point mapPos)
        {
            Point tileID = GetTileIndex(scale.MapScale, mapPos);
            return GetTileLowerLeft(scale.MapScale, tileID);
        }

        public override void DoFetch(Point mapPos, string bitmapFile)
        {
            DoFetch(mapPos, bitmapFile, GetCurrentMapService());
        }

        public override void DoFetch(Point mapPos, string bitmapFile, Dictionary<SERVICE_KEYS, string> service)
        {
            try
            {
                ProdScale ps = settings.GetProdScale();
                MapScale ms = ps.MapScale;

                Point mapID = GetTileIndex(ms, mapPos);

                string bmFileName = bitmapFile;

                // A null file name means the cache path is derived from the position and service.
                if (bitmapFile == null)
                    bmFileName = GetBitmapPath(mapPos.X, mapPos.Y, ms, service);

                string dir = Path.GetDirectoryName(bmFileName);

                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);

                Bitmap bm = fetchBitmap(mapID, ms.Level, service);

                // A null bitmap means a failed or refused fetch, so nothing is written and the
                // cache is left as it was.
                if (bm == null)
                    return;

                // Up to three attempts at replacing the cached file, one second apart, because the
                // file may still be locked by a reader. If all three fail, the save fails
                // silently.
                int count = 3;

                while (count > 0)
                {
                    try
                    {
                        if (File.Exists(bmFileName))
                        {
                            File.Delete(bmFileName);
                        }
                        bm.Save(bmFileName, ImageFormat.Png);

                        break;
                    }
                    catch (Exception)
                    {
                        --count;
                    }
                    // Also reached after a successful save only through the break, so the sleep
                    // runs just after failed attempts.
                    Thread.Sleep(1000);
                }

                bm.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fetch map failed due to\n" + ex.Message,
                    "MapTo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
