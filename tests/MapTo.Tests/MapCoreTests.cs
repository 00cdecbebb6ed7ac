/*
 * Checks the map window's core: tiles placed from the cache, mouse panning and zoom, saving and
 * restoring state, the settings file, the tile grid and cache paths, area snapping and border
 * checks, the scale list, and conversion between screen and map. Each test runs in a TestEnv whose
 * folder holds the settings, the cache and any state file. Tile images are written into the cache
 * with TestEnv.SavePng before they are loaded, so each test knows what colour to expect. The form
 * tests drive private handlers through TestEnv.Call, with no real input.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MapTo;
using Xunit;

public class MapCoreTests
{
    /// <summary>
    /// Every tile on the map is a MapPictureBox placed directly on the form.
    /// </summary>
    static MapPictureBox[] Tiles(MapForm form)
    {
        return form.Controls.OfType<MapPictureBox>().ToArray();
    }

    [Fact]
    public void StartShowsCachedTilesInTheirPlaces()
    {
        using (TestEnv env = new TestEnv())
        {
            // The largest scale is chosen so that few tiles cover the window.
            env.Settings.SetScale("1:4096000");
            env.SaveProgramSettings();
            // The default centre that LoadState gives when there is no state file.
            Point center = new Point(474400, 7160833);
            FetchMap fetcher = FetchMap.getInstance(env.Settings, null);
            ProdScale ps = env.Settings.GetProdScale();
            // The lower-left corner of the tile under the centre gives the path that the form will
            // look up in the cache.
            Point ll = fetcher.GetLowerLeftPt(ps, center);
            string file = fetcher.GetBitmapPath(ll.X, ll.Y, ps.MapScale);
            TestEnv.SavePng(file, Color.Red);

            MapForm form = new MapForm(new string[0]);
            form.Show();
            Application.DoEvents();
            Assert.Contains("1:4096000", form.Text);
            MapPictureBox box = Tiles(form).Single(t => t.ImageFileName == file);
            // Reloading the tile reads the red image from disk, so the pixel check depends on no
            // timing.
            box.ReloadTile();
            Assert.Equal(Color.Red.ToArgb(), ((Bitmap)box.Image).GetPixel(10, 10).ToArgb());
            ProdScale formScale = form.settings.GetProdScale();
            // A tile's map position is its lower-left corner, while the screen wants its top-left,
            // which lies one tile height further north.
            Assert.Equal(formScale.ToScreen(new Point(ll.X, ll.Y + (int)formScale.MapScale.TileHeightNS)), box.AbsoluteLocation);
            form.Close();
        }
    }

    [Fact]
    public void MouseOnTheOverlayPansTheMapAndRightClickShowsThePosition()
    {
        using (TestEnv env = new TestEnv())
        {
            env.SaveProgramSettings();
            MapForm form = new MapForm(new string[0]);
            form.Show();
            form.Location = new Point(300, 200);
            Application.DoEvents();
            // The scroll position is noted so that the point under the pointer can be found again
            // after the drag.
            Point before = form.ScrollPosition;
            // A move of a few pixels with the button held is no drag.
            TestEnv.Call(form, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 300, 300, 0));
            TestEnv.Call(form, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 302, 301, 0));
            // No drag has started after a move of 2 pixels across and 1 down, so no drag image
            // exists.
            Assert.Null(form.DragBM);
            TestEnv.Call(form, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 302, 301, 0));
            // The image that follows a drag is that of the tile under the pointer.
            MapPictureBox grabbed = (MapPictureBox)TestEnv.Call(form, "FindMapBoxAtPoint", new Point(250, 260));
            // A red image is put in the grabbed tile's cache file and reloaded so that the drag
            // image can be told from the others.
            TestEnv.SavePng(grabbed.ImageFileName, Color.Red);
            grabbed.ReloadTile();
            // Mono delivers the overlay's mouse input to the form; the form hands it to the tile.
            TestEnv.Call(form, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 300, 300, 0));
            TestEnv.Call(form, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 250, 260, 0));
            // The drag image shows the red tile.
            Assert.Equal(Color.Red.ToArgb(), form.DragBM.GetPixel(10, 10).ToArgb());
            TestEnv.Call(form, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 200, 240, 0));
            Point after = form.ScrollPosition;
            Point mapBefore = form.settings.GetProdScale().ClientLocationToMapLocation(new Point(before.X + 300, before.Y + 300));
            Point mapAfter = form.settings.GetProdScale().ClientLocationToMapLocation(new Point(after.X + 200, after.Y + 240));
            // The map point that was under the pointer follows it.
            Assert.True(Math.Abs(mapBefore.X - mapAfter.X) <= 1024 && Math.Abs(mapBefore.Y - mapAfter.Y) <= 1024);
            Assert.NotEqual(before, after);

            TestEnv.Call(form, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 100, 120, 0));
            TestEnv.Call(form, "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, 100, 120, 0));
            Point clicked = form.settings.GetProdScale().ClientLocationToMapLocation(new Point(after.X + 100, after.Y + 120));
            ToolStripMenuItem pos = (ToolStripMenuItem)TestEnv.Field(form, "currentPositionToolStripMenuItem");
            // A right click writes the clicked point into the menu's position item as north then
            // east, in map units.
            Assert.Equal("N " + clicked.Y + " E " + clicked.X, pos.Text);
            ((ContextMenuStrip)TestEnv.Field(form, "menu")).Close();

            // A wheel zoom replaces the tiles, and the old ones are released.
            MapPictureBox old = Tiles(form)[0];
            // The scale name is noted so that the wheel zoom can be seen to change it.
            string scale = form.settings.GetScaleName();
            TestEnv.Call(form, "OnMouseWheel", form, new MouseEventArgs(MouseButtons.None, 0, 300, 300, 120));
            // Old tiles are disposed later, so the test waits up to ten units of Stub.WaitFor for
            // it.
            Assert.True(Stub.WaitFor(() => old.IsDisposed, 10));
            Assert.NotEqual(scale, form.settings.GetScaleName());
            form.Close();
        }
    }

    [Fact]
    public void ExitWritesTheStateAndStartBringsBackScalePositionAndTracks()
    {
        using (TestEnv env = new TestEnv())
        {
            env.SaveProgramSettings();
            MapForm form = new MapForm(new string[0]);
            form.Show();
            Application.DoEvents();
            // A scale, a centre and a two-point track are set so that a new form must restore all
            // three from the state file written on close.
            form.settings.SetScale("1:64000");
            form.GotoMapPosition(new Point(385000, 6672000), false);
            PointList points = new PointList();
            points.Add(new MapPoint(new Point(385000, 6672000), MapPoint.Element.TRACK, 1));
            points.Add(new MapPoint(new Point(386000, 6673000), MapPoint.Element.TRACK, 1));
            form.AddNewTrack(MapPoint.Element.TRACK, "Walk", points, Color.Blue);
            // The map point at the window's centre is what the state must bring back.
            Point center = form.settings.GetProdScale().ClientLocationToMapLocation(new Point(form.Width / 2 + form.ScrollPosition.X, form.Height / 2 + form.ScrollPosition.Y));
            form.Close();

            MapForm again = new MapForm(new string[0]);
            again.Show();
            Application.DoEvents();
            Assert.Equal("1:64000", again.settings.GetScaleName());
            Point back = again.settings.GetProdScale().ClientLocationToMapLocation(new Point(again.Width / 2 + again.ScrollPosition.X, again.Height / 2 + again.ScrollPosition.Y));
            // The restored centre may move by up to 64 map units.
            Assert.InRange(back.X - center.X, -64, 64);
            Assert.InRange(back.Y - center.Y, -64, 64);
            Track walk = again.GetMyTracks().Single();
            Assert.Equal("Walk", walk.TrackName);
            Assert.Equal(2, walk.Points.Count);
            // The second track point is allowed two units of drift through the save and reload.
            Assert.InRange(walk.Points[1].X - 386000, -2, 2);
            again.Close();
        }
    }

    [Fact]
    public void SettingsFileIsReadBack()
    {
        using (TestEnv env = new TestEnv())
        {
            string file = Path.Combine(env.Dir, "MapTo.xml");
            // FileSettings holds its values in memory until Save writes them to the given file.
            Settings s = new FileSettings(file);
            s.FetchMap.MapCacheDir = "/maps/cache";
            s.FetchMap.AutoFetch = false;
            s.FetchMap.CurrentMapService = MapService.PIC_SERVICES.ORTO;
            s.Track.Width = 7.5f;
            s.Track.Opacity = 200;
            s.SetScale("1:16000");
            s.Save();

            Settings read = new FileSettings(file);
            // The scale is set before Load, which must not replace it.
            read.SetScale("1:16000");
            read.Load();
            Assert.Equal("/maps/cache", read.FetchMap.MapCacheDir);
            Assert.False(read.FetchMap.AutoFetch);
            Assert.Equal(MapService.PIC_SERVICES.ORTO, read.FetchMap.CurrentMapService);
            Assert.Equal(7.5f, read.Track.Width);
            Assert.Equal(200, read.Track.Opacity);
            // The scale list has thirteen entries, matching the doubling steps from 1:1000 to
            // 1:4096000 that the zoom test reaches.
            Assert.Equal(13, read.GetProdScale().Count);
            Assert.Equal(4.0, read.GetScale().PicScale);
            // The file extension of each map service comes with the loaded settings, not only the
            // values written above.
            Assert.Equal("jpg", read.FetchMap.PicServices[MapService.PIC_SERVICES.ORTO][MapService.SERVICE_KEYS.EXT]);
        }
    }

    [Fact]
    public void TileIndexLowerLeftAndCachePath()
    {
        using (TestEnv env = new TestEnv())
        {
            env.Settings.SetScale("1:8000");
            MapScale ms = env.Settings.GetScale();
            FetchMap fetcher = FetchMap.getInstance(env.Settings, null);
            // 512 m tiles; the grid's columns start 2^11 tiles west of 500000.
            Point index = fetcher.GetTileIndex(ms, new Point(400000, 7000000));
            Assert.Equal(new Point(1852, 2712), index);
            // The lower-left X is -548576 + 1852 × 512 = 399648, and the lower-left Y is 13671 ×
            // 512 = 6999552, the multiple of 512 at or below 7000000.
            Assert.Equal(new Point(399648, 6999552), fetcher.GetTileLowerLeft(ms, index));
            // A point on the tile's edge belongs to that tile, not to the one west of it.
            Assert.Equal(index, fetcher.GetTileIndex(ms, new Point(399648, 6999552)));
            // The cache path is built from the producer's folder, a folder for scale and tile
            // size, a map service folder and a file name holding a number, the row and the column.
            Assert.Equal(Path.Combine(env.Dir, "pti") + "\\8000_256_256\\695_35_maastokartta\\map_pti_12_2712_1852.png",
                fetcher.GetBitmapPath(399648, 6999552, ms));
            // Passing a layer service swaps only the service folder's name; the file name stays
            // the same.
            Assert.EndsWith("_kuntarajat\\map_pti_12_2712_1852.png",
                fetcher.GetBitmapPath(399648, 6999552, ms, MapService.LAYER_SERVICES.KUNTARAJAT));
        }
    }

    [Fact]
    public void NormalizeSnapsToTheTileGridAndCheckBordersShiftsInside()
    {
        using (TestEnv env = new TestEnv())
        {
            Settings s = env.Settings;
            s.SetScale("1:8000");
            MapScale ms = s.GetScale();
            // The rectangle is given as left, top, right, bottom, with Y growing to the north.
            MapRectangle area = new MapRectangle(400100, 7000100, 405000, 6995000);
            // Normalize grows the area outwards to tile edges; for 400100 the grid edge at or west
            // of it is 399648.
            MapRectangle norm = s.Normalize("1:8000", area);
            FetchMap fetcher = FetchMap.getInstance(s, null);
            // The west and north edges are tile edges of the fetcher's grid, grown outwards.
            Assert.Equal(norm.Left, fetcher.GetTileLowerLeft(ms, fetcher.GetTileIndex(ms, new Point(norm.Left, 7000000))).X);
            Assert.True(norm.Left <= area.Left && norm.Left > area.Left - 2 * 512);
            // The north edge rises to the next multiple of 512, here 13673 × 512 = 7000576 above
            // 7000100.
            Assert.Equal(0, norm.Top % 512);
            Assert.True(norm.Top >= area.Top && norm.Top < area.Top + 512);
            // By default the west border is the scale's own map offset.
            Assert.Equal(ms.MapOffsetX, s.Borders.Left);

            s.Borders = new MapRectangle(100000, 7800000, 740000, 6540000);
            // An area west of the border keeps its width and is moved east: 90000..95000 becomes
            // 100000..105000.
            MapRectangle west = s.CheckBorders(new MapRectangle(90000, 7000000, 95000, 6990000), "1:8000");
            Assert.Equal(100000, west.Left);
            Assert.Equal(105000, west.Right);
            // An area reaching south of 6540000 is moved north by 5000, its bottom to 6540000 and
            // its top to 6550000.
            MapRectangle south = s.CheckBorders(new MapRectangle(400000, 6545000, 405000, 6535000), "1:8000");
            Assert.Equal(6540000, south.Bottom);
            Assert.Equal(6550000, south.Top);
            // A zero border switches its check off.
            s.Borders = new MapRectangle(0, 0, 740000, 6540000);
            // With a left border of 0 the west check is off, so a left edge of -5000 is kept.
            Assert.Equal(-5000, s.CheckBorders(new MapRectangle(-5000, 7000000, 0, 6990000), "1:8000").Left);
        }
    }

    [Fact]
    public void ZoomStopsAtBothEndsOfTheScaleList()
    {
        using (TestEnv env = new TestEnv())
        {
            Settings s = env.Settings;
            s.SetScale("1:1000");
            // At 1:1000, the first scale, ZoomIn leaves the scale as it is.
            s.ZoomIn();
            Assert.Equal("1:1000", s.GetScaleName());
            s.ZoomOut();
            Assert.Equal("1:2000", s.GetScaleName());
            s.SetScale("1:4096000");
            // At 1:4096000, the last scale, ZoomOut leaves the scale as it is; each step between
            // doubles or halves it.
            s.ZoomOut();
            Assert.Equal("1:4096000", s.GetScaleName());
            s.ZoomIn();
            Assert.Equal("1:2048000", s.GetScaleName());
        }
    }

    [Fact]
    public void ProdScaleConvertsBothWays()
    {
        using (TestEnv env = new TestEnv())
        {
            env.Settings.SetScale("1:8000");
            ProdScale ps = env.Settings.GetProdScale();
            // The map area's top-left is (400000, 7000000), the origin for screen pixels.
            ps.MapArea = new MapRectangle(400000, 7000000, 410000, 6990000);
            // At 1:8000 a pixel is two map units: 200 units east gives 100 pixels, and 300 units
            // south gives 150 pixels down.
            Assert.Equal(new Point(100, 150), ps.ToScreen(new Point(400200, 6999700)));
            Assert.Equal(new Point(400200, 6999700), ps.ClientLocationToMapLocation(new Point(100, 150)));
            // The same factor holds for lengths: 100 units is 50 pixels and 100 pixels is 200
            // units.
            Assert.Equal(50, ps.ToScreen(100));
            Assert.Equal(200, ps.ToMap(100));
            PointF wgs = ps.ClientLocationToWGS84(new Point(100, 150));
            // The WGS84 result has latitude in Y and longitude in X, the order WGS84ToMap then
            // takes.
            Assert.InRange(wgs.Y, 63.0, 63.2);
            Assert.InRange(wgs.X, 24.9, 25.1);
            Point back = ps.WGS84ToMap(wgs.Y, wgs.X);
            // Converting to degrees and back may move the point by one unit.
            Assert.InRange(back.X - 400200, -1, 1);
            Assert.InRange(back.Y - 6999700, -1, 1);
        }
    }

    [Fact]
    public void ReloadTileDrawsLayersOverTheCachedImageAndKeepsNoLock()
    {
        using (TestEnv env = new TestEnv())
        {
            string tile = Path.Combine(env.Dir, "tile.png");
            string layer = Path.Combine(env.Dir, "layer.png");
            MapPictureBox box = new MapPictureBox();
            box.Size = new Size(256, 256);
            box.ImageFileName = tile;
            box.LayerFileNames = new List<string> { layer };
            // With neither file on disk the tile is filled white.
            box.ReloadTile();
            Assert.Equal(Color.White.ToArgb(), ((Bitmap)box.Image).GetPixel(5, 5).ToArgb());

            TestEnv.SavePng(tile, Color.Red);
            box.ReloadTile();
            Assert.Equal(Color.Red.ToArgb(), ((Bitmap)box.Image).GetPixel(5, 5).ToArgb());

            TestEnv.SavePng(layer, Color.Blue);
            // The layer image is drawn over the tile, so a fully blue layer covers the red.
            box.ReloadTile();
            Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)box.Image).GetPixel(5, 5).ToArgb());
            // The tile file can be deleted once it has been read, so the box holds nothing that
            // keeps it in use.
            File.Delete(tile);
            Assert.False(File.Exists(tile));
        }
    }
}
