/*
 * Checks map tile fetching against StubServer. Tests call Stub.Use, or Stub.UseNone so that no
 * server answers, then drive MapForm's private menu handlers, FetchMap and FetchMapPTI. They
 * compare the centre pixel of a saved or shown tile with StubServer's terrain fill. Fetches that
 * finish later are awaited with Stub.WaitFor and a time limit. The last test checks that the
 * settings window writes the settings file and leaves the object handed in unchanged.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MapTo;
using Xunit;

public class FetchTests
{
    /// <summary>
    /// StubServer fills maastokartta tiles with 200, 230, 190. Its border and corner text never
    /// reach pixel 128, 128, so a correctly fetched terrain tile shows this colour at its centre.
    /// </summary>
    static readonly int Terrain = Color.FromArgb(200, 230, 190).ToArgb();

    static MapForm OpenForm(TestEnv env, Size size)
    {
        env.SaveProgramSettings();
        MapForm form = new MapForm(new string[0]);
        form.ClientSize = size;
        form.Show();
        Application.DoEvents();
        return form;
    }

    static MapPictureBox[] VisibleTiles(MapForm form)
    {
        // Keeps only the tiles that overlap the client area; tiles laid out past the window edge
        // are left out.
        return form.Controls.OfType<MapPictureBox>().Where(t => form.ClientRectangle.IntersectsWith(t.Bounds)).ToArray();
    }

    [Fact]
    public void FetchTileFetchesTheTileUnderThePointerAndReloadTileShowsIt()
    {
        Stub.Use();
        using (TestEnv env = new TestEnv())
        {
            MapForm form = OpenForm(env, new Size(600, 400));
            // The right press at 300, 200 comes first, so the fetch command that follows refers to
            // that spot. The tile whose bounds hold it is the one checked.
            TestEnv.Call(form, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 300, 200, 0));
            MapPictureBox tile = form.Controls.OfType<MapPictureBox>().First(t => t.Bounds.Contains(300, 200));
            TestEnv.Call(form, "OnFetchTile", TestEnv.Field(form, "fetchMapToolStripMenuItem"), EventArgs.Empty);
            Assert.True(File.Exists(tile.ImageFileName));
            Assert.Equal(Terrain, ((Bitmap)tile.Image).GetPixel(128, 128).ToArgb());

            // The image is cleared, so the reload must show the tile again from its saved file.
            tile.Image = null;
            TestEnv.Call(form, "OnReloadTile", TestEnv.Field(form, "reloadTileToolStripMenuItem"), EventArgs.Empty);
            Assert.Equal(Terrain, ((Bitmap)tile.Image).GetPixel(128, 128).ToArgb());

            // With its file gone, the tile shows blank on the screen, over the old image.
            Stub.WaitFor(() => false, 1);
            File.Delete(tile.ImageFileName);
            TestEnv.Call(form, "OnReloadTile", TestEnv.Field(form, "reloadTileToolStripMenuItem"), EventArgs.Empty);
            Stub.WaitFor(() => false, 1);
            using (Bitmap shown = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(shown))
                    g.CopyFromScreen(form.PointToScreen(new Point(300, 200)), Point.Empty, new Size(1, 1));
                Assert.Equal(Color.White.ToArgb(), shown.GetPixel(0, 0).ToArgb());
            }
            form.Close();
        }
    }

    [Fact]
    public void FetchAllFetchesTheVisibleTiles()
    {
        Stub.Use();
        using (TestEnv env = new TestEnv())
        {
            MapForm form = OpenForm(env, new Size(200, 150));
            TestEnv.Call(form, "fetchAllToolStripMenuItem_Click", TestEnv.Field(form, "fetchAllToolStripMenuItem"), EventArgs.Empty);
            MapPictureBox[] tiles = VisibleTiles(form);
            // Fetch all finishes in the background, so the test polls until every visible tile has
            // its file, with 60 as the limit.
            Assert.True(Stub.WaitFor(() => tiles.All(t => File.Exists(t.ImageFileName)), 60));
            form.Close();
        }
    }

    [Fact]
    public void AutoFetchFetchesTheTilesOfTheView()
    {
        Stub.Use();
        using (TestEnv env = new TestEnv())
        {
            MapForm form = OpenForm(env, new Size(400, 300));
            TestEnv.Call(form, "OnClickAutoFetch", TestEnv.Field(form, "autoFetchToolStripMenuItem"), EventArgs.Empty);
            MapPictureBox[] tiles = VisibleTiles(form);
            Assert.True(Stub.WaitFor(() => tiles.All(t => File.Exists(t.ImageFileName)), 30));
            // The same handler is called again to switch auto fetch back before closing.
            TestEnv.Call(form, "OnClickAutoFetch", TestEnv.Field(form, "autoFetchToolStripMenuItem"), EventArgs.Empty);
            form.Close();
        }
    }

    [Fact]
    public void DoFetchWritesTheCachePathAndKeepsTheCacheWhenTheFetchFails()
    {
        using (TestEnv env = new TestEnv())
        {
            env.Settings.SetScale("1:8000");
            env.Settings.FetchMap.CurrentLayerServices.Add(MapService.LAYER_SERVICES.KUNTARAJAT);
            FetchMap fetcher = FetchMap.getInstance(env.Settings, null);
            MapScale ms = env.Settings.GetScale();
            Point pos = new Point(399648, 6999552);
            // 399648, 6999552 is a fixed map position. GetBitmapPath gives its cache file at the
            // current scale.
            string file = fetcher.GetBitmapPath(399648, 6999552, ms);

            Stub.UseNone();
            TestEnv.SavePng(file, Color.Red);
            // With no server answering, DoFetch must leave the red file as it is.
            fetcher.DoFetch(pos, null);
            using (Bitmap kept = new Bitmap(file))
                Assert.Equal(Color.Red.ToArgb(), kept.GetPixel(128, 128).ToArgb());

            Stub.Use();
            // With StubServer back, the same call overwrites the red file with a terrain tile.
            fetcher.DoFetch(pos, null);
            using (Bitmap fetched = new Bitmap(file))
                Assert.Equal(Terrain, fetched.GetPixel(128, 128).ToArgb());
            string layerFile = fetcher.GetBitmapPath(399648, 6999552, ms, MapService.LAYER_SERVICES.KUNTARAJAT);
            // A layer service is fetched into its own file. StubServer draws layers transparent
            // apart from the border and the name, so the centre has alpha 0.
            fetcher.DoFetch(pos, layerFile, env.Settings.FetchMap.LayerServices[MapService.LAYER_SERVICES.KUNTARAJAT]);
            using (Bitmap layer = new Bitmap(layerFile))
                Assert.Equal(0, layer.GetPixel(128, 128).A);
        }
    }

    [Fact]
    public void TileOutsideTheGridBecomesTransparent()
    {
        Stub.Use();
        using (TestEnv env = new TestEnv())
        {
            FetchMapPTI fetcher = (FetchMapPTI)FetchMap.getInstance(env.Settings, null);
            var service = env.Settings.FetchMap.PicServices[MapService.PIC_SERVICES.TERRAIN];
            // Level 3 has 8 rows.
            using (Bitmap outside = fetcher.fetchBitmap(new Point(2, 8), 3, service))
                Assert.Equal(0, outside.GetPixel(128, 128).A);
            using (Bitmap inside = fetcher.fetchBitmap(new Point(2, 7), 3, service))
                Assert.Equal(Terrain, inside.GetPixel(128, 128).ToArgb());
        }
    }

    [Fact]
    public void InternetIsConnectedOnlyWhenTheMapServiceAnswers()
    {
        Stub.Use();
        Assert.True(InternetCS.IsConnectedToInternet());
        Stub.UseNone();
        Assert.False(InternetCS.IsConnectedToInternet());
        // Stub.Use is restored for the tests that run after this one.
        Stub.Use();
    }

    [Fact]
    public void SettingsWindowSavesItsChangesAndCancelKeepsThem()
    {
        using (TestEnv env = new TestEnv())
        {
            // Changes are made through the private controls, then OK. Fresh Settings objects
            // loaded from file show what was saved.
            SettingsForm form = new SettingsForm(env.Settings);
            ((TextBox)TestEnv.Field(form, "tbCacheDir")).Text = "/maps/other";
            ((ComboBox)TestEnv.Field(form, "cbMapService")).SelectedItem = MapService.PIC_SERVICES.ORTO;
            CheckedListBox layers = (CheckedListBox)TestEnv.Field(form, "clbLayers");
            layers.SetItemChecked(layers.Items.IndexOf(MapService.LAYER_SERVICES.KUNTARAJAT), true);
            ((NumericUpDown)TestEnv.Field(form, "nudOpacity")).Value = 77;
            TestEnv.Call(form, "OnOk", form, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, form.DialogResult);
            // The settings handed in stay as they were; MySettings holds the changes.
            Assert.Equal(env.Dir, env.Settings.FetchMap.MapCacheDir);

            Settings read = new Settings(new string[0]);
            read.Load();
            Assert.Equal("/maps/other", read.FetchMap.MapCacheDir);
            Assert.Equal(MapService.PIC_SERVICES.ORTO, read.FetchMap.CurrentMapService);
            Assert.Equal(new[] { MapService.LAYER_SERVICES.KUNTARAJAT }, read.FetchMap.CurrentLayerServices.ToArray());
            Assert.Equal(77, read.Track.Opacity);

            // Cancel after editing the cache folder writes nothing, so a fresh load still has
            // /maps/other.
            SettingsForm cancelled = new SettingsForm(read);
            ((TextBox)TestEnv.Field(cancelled, "tbCacheDir")).Text = "/elsewhere";
            TestEnv.Call(cancelled, "OnCancel", cancelled, EventArgs.Empty);
            Assert.Equal(DialogResult.Cancel, cancelled.DialogResult);
            Settings again = new Settings(new string[0]);
            again.Load();
            Assert.Equal("/maps/other", again.FetchMap.MapCacheDir);
        }
    }
}
