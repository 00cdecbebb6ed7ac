/*
 * Tests the map window's tools by calling their private handlers through TestEnv.Call and reading
 * the state that results from the form and its dialogs. OpenForm gives each test a MapForm shown
 * at a fixed scale and position, so pixel distances and link parameters can be predicted. Modal
 * dialogs are answered by Answer, which must be set up before the handler that opens the dialog,
 * because that handler does not return while the dialog is open. Browser launches are captured by
 * TestBrowser, which reads back what each launch was handed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MapTo;
using Xunit;

public class ToolTests
{
    static MapForm OpenForm(TestEnv env, Size size)
    {
        // The settings are saved before the form is constructed so that the new form starts from
        // this environment's settings.
        env.SaveProgramSettings();
        MapForm form = new MapForm(new string[0]);
        form.ClientSize = size;
        form.Show();
        // Lets the messages queued by Show run before the scale and position are changed.
        Application.DoEvents();
        // The tests below rely on 1:8000, which is 2 metres a pixel: 5000 m circles are 2500 px
        // and the position link carries scale=8000.
        form.settings.SetScale("1:8000");
        form.GotoMapPosition(new Point(385000, 6672000), false);
        return form;
    }

    static System.Collections.Generic.List<Circle> Circles(MapForm form)
    {
        // MyCirclesMap is a non-public instance property, so it is read by reflection; it holds
        // map-unit circles, while MyCirclesScreen holds pixel ones.
        return (System.Collections.Generic.List<Circle>)form.GetType().GetProperty("MyCirclesMap", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
    }

    /// <summary>
    /// Answers the next modal dialog of type T (that fits which, where given), from a timer that
    /// runs in its message loop.
    /// </summary>
    internal static void Answer<T>(Action<T> answer, Func<T, bool> which = null) where T : Form
    {
        // A Windows Forms timer ticks on the UI thread, also inside the modal loop of ShowDialog,
        // so the lambda runs while the dialog is open. It polls every 100 ms and stops after the
        // first match, so each call answers only one dialog.
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (which == null || which(f)));
            if (dialog != null)
            {
                timer.Stop();
                answer(dialog);
            }
        };
        timer.Start();
    }

    [Fact]
    public void CirclesAreDrawnForACountAndARadius()
    {
        using (TestEnv env = new TestEnv())
        {
            MapForm form = OpenForm(env, new Size(600, 400));
            // A right press at the middle of the 600×400 client area; the circles drawn next all
            // share one centre.
            TestEnv.Call(form, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 300, 200, 0));
            // Count 3 and radius 5000 give rings at 5000, 10000 and 15000, each a multiple of the
            // radius.
            Answer<CirclesForm>(d => { d.tbCount.Text = "3"; d.tbRadius.Text = "5000"; TestEnv.Call(d, "OnOk", d, EventArgs.Empty); });
            TestEnv.Call(form, "OnDrawCircles", form, EventArgs.Empty);
            Assert.Equal(new[] { 5000, 10000, 15000 }, Circles(form).Select(c => c.Radius).ToArray());
            Assert.Equal(form.MyCirclesScreen[0].Center, form.MyCirclesScreen[2].Center);
            Assert.Equal(2500, form.MyCirclesScreen[0].Radius);

            // A count of 0 leaves the three existing circles in place, as the next check shows.
            Answer<CirclesForm>(d => { d.tbCount.Text = "0"; TestEnv.Call(d, "OnOk", d, EventArgs.Empty); });
            TestEnv.Call(form, "OnDrawCircles", form, EventArgs.Empty);
            Assert.Equal(3, Circles(form).Count);
            TestEnv.Call(form, "OnClearCircles", form, EventArgs.Empty);
            Assert.Empty(Circles(form));
            form.Close();
        }
    }

    [Fact]
    public void MeasureGivesTheDistanceAndSaveToMapKeepsIt()
    {
        using (TestEnv env = new TestEnv())
        {
            MapForm form = OpenForm(env, new Size(600, 400));
            // Turns on measuring, so the following clicks become the measured points.
            TestEnv.Call(form, "measureToolStripMenuItem_Click", form, EventArgs.Empty);
            // Two clicks on the map, 100 pixels apart at 2 m a pixel.
            foreach (int x in new[] { 200, 300 })
            {
                TestEnv.Call(form, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, 200, 0));
                TestEnv.Call(form, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x, 200, 0));
            }
            // 100 px at 2 m a pixel is 200 m, shown as 0.2; the expected text is formatted in the
            // current culture so the decimal separator matches.
            Assert.Equal((0.2).ToString("0.##"), form.measureFrm.txtLength.Text);
            ((CheckBox)TestEnv.Field(form.measureFrm, "cbSaveToMap")).Checked = true;
            // With cbSaveToMap checked, the button keeps the measure on the map as a single screen
            // measure whose ends stay 100 px apart.
            TestEnv.Call(form.measureFrm, "button1_Click", form, EventArgs.Empty);
            Assert.Single(form.MyMeasuresScreen);
            Assert.Equal(100, form.MyMeasuresScreen[0].Point2.X - form.MyMeasuresScreen[0].Point1.X);
            TestEnv.Call(form, "OnClearMeasures", form, EventArgs.Empty);
            Assert.Empty(form.MyMeasuresScreen);
            form.Close();
        }
    }

    static Point Center(MapForm form)
    {
        // Adds half the form's outer size to the scroll position and converts that client point to
        // map coordinates with the production scale.
        return form.settings.GetProdScale().ClientLocationToMapLocation(new Point(form.ScrollPosition.X + form.Width / 2, form.ScrollPosition.Y + form.Height / 2));
    }

    [Fact]
    public void GotoGoesToCoordinatesAndToAnAddress()
    {
        Stub.Use();
        using (TestEnv env = new TestEnv())
        {
            MapForm form = OpenForm(env, new Size(600, 400));
            GotoFrm go = new GotoFrm(form);
            // Northing comes first and easting second; text that does not parse gives a non-null
            // result, and a valid pair gives null.
            Assert.NotNull(go.GotoCoordinates("66x", "385000"));
            Assert.Null(go.GotoCoordinates("6700000", "400000"));
            Assert.Equal(new Point(400000, 6700000), form.gotoPosition);
            // A tolerance of ±2 allows for rounding in the pixel-to-map conversion.
            Assert.InRange(Center(form).X - 400000, -2, 2);
            Assert.InRange(Center(form).Y - 6700000, -2, 2);

            // The expected point is the known WGS84 position converted to ETRS-TM35FIN, checked
            // within ±2.
            Assert.Null(go.GotoAddress("Hallituskatu", "Oulu"));
            Point oulu = new MapTo.Convert().WGS84_to_ETRSTM35FIN(65.0121, 25.4651);
            Assert.InRange(form.gotoPosition.X - oulu.X, -2, 2);
            Assert.InRange(form.gotoPosition.Y - oulu.Y, -2, 2);
            Assert.NotNull(go.GotoAddress("Main street", "Atlantis"));
            form.Close();
        }
    }

    [Fact]
    public void TileStatusCountsMissingAndSmallTilesAndRefetchAllCountsAll()
    {
        using (TestEnv env = new TestEnv())
        {
            MapForm form = OpenForm(env, new Size(300, 200));
            // Only tiles whose bounds meet the 300×200 client area are counted.
            MapPictureBox[] tiles = form.Controls.OfType<MapPictureBox>().Where(t => form.ClientRectangle.IntersectsWith(t.Bounds)).ToArray();
            string level = form.settings.GetScaleName();
            // No tile file exists yet, so every visible tile is reported as needing a fetch.
            Assert.Equal(tiles.Length, form.ShowTileStatus(level, false));
            TestEnv.SavePng(tiles[0].ImageFileName, Color.Red);
            File.WriteAllBytes(tiles[1].ImageFileName, new byte[10]);
            // A valid PNG removes one tile from the count, but the 10-byte file still counts, so a
            // file that small is treated as needing a fetch.
            Assert.Equal(tiles.Length - 1, form.ShowTileStatus(level, false));
            // Passing true counts every visible tile, whatever files are present.
            Assert.Equal(tiles.Length, form.ShowTileStatus(level, true));
            form.ClearTileStatus();
            Assert.Empty(form.MyRectanglesScreen);
            form.Close();
        }
    }

    [Fact]
    public void FetchAdvancedShowsStatusAtAnotherScaleAndClosingRestoresAutoFetch()
    {
        using (TestEnv env = new TestEnv())
        {
            MapForm form = OpenForm(env, new Size(300, 200));
            // The advanced fetch window opens without blocking, so it is found in OpenForms with
            // no Answer, and auto fetch is disabled while it is open.
            TestEnv.Call(form, "multiLevelFetchToolStripMenuItem_Click", form, EventArgs.Empty);
            ToolStripMenuItem autoFetch = (ToolStripMenuItem)TestEnv.Field(form, "autoFetchToolStripMenuItem");
            Assert.False(autoFetch.Enabled);
            FetchAdvanced advanced = Application.OpenForms.OfType<FetchAdvanced>().Single();
            ((ComboBox)TestEnv.Field(advanced, "cbScale")).SelectedItem = "1:16000";
            // Showing the status switches the map to the chosen scale and marks each tile to fetch
            // with a rectangle; the label reports that rectangle count.
            TestEnv.Call(advanced, "OnShowStatus", advanced, EventArgs.Empty);
            Assert.Equal("1:16000", form.settings.GetScaleName());
            Assert.NotEmpty(form.MyRectanglesScreen);
            Assert.Equal(form.MyRectanglesScreen.Count + " tiles to fetch", ((Label)TestEnv.Field(advanced, "lblStatus")).Text);
            // Closing the window re-enables auto fetch and removes the rectangles.
            advanced.Close();
            Assert.True(autoFetch.Enabled);
            Assert.Empty(form.MyRectanglesScreen);
            form.Close();
        }
    }

    [Fact]
    public void FindAddressAnswerGivesTheTargetPoint()
    {
        Stub.Use();
        using (TestEnv env = new TestEnv())
        {
            // The answer stream is read as GPX tracks, and the first point of the first track must
            // lie within ±2 of the converted coordinates.
            FetchMap fetcher = FetchMap.getInstance(env.Settings, null);
            TrackList read;
            using (Stream answer = fetcher.FindAddress("Keskuskatu", "Tampere"))
            using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(answer))
                read = new GPXReader().ReadGPX(reader, "address", GPXReader.TRACKS, env.Settings, false);
            Point tampere = new MapTo.Convert().WGS84_to_ETRSTM35FIN(61.4978, 23.7610);
            Assert.InRange(read[0].Points[0].X - tampere.X, -2, 2);
            Assert.InRange(read[0].Points[0].Y - tampere.Y, -2, 2);
        }
    }

    [Fact]
    public void AboutShowsTitleVersionAndCopyright()
    {
        About about = new About();
        Assert.Equal("MapTo", ((Label)TestEnv.Field(about, "lblTitle")).Text);
        Assert.Equal("Version 1.0.0.0", ((Label)TestEnv.Field(about, "lblVersion")).Text);
        Assert.Equal("Copyright ©  2010", ((Label)TestEnv.Field(about, "lblCopyright")).Text);
    }

    /// <summary>
    /// Registers a browser that writes the addresses it is handed to a file, as the start command
    /// registers the stand-in, and gives that file; the registry value is put back when disposed.
    /// </summary>
    sealed class TestBrowser : IDisposable
    {
        /// <summary>
        /// The default value of this key under HKEY_CLASSES_ROOT is the command run to open http
        /// links.
        /// </summary>
        const string Key = @"HTTP\shell\open\command";
        /// <summary>
        /// The earlier default value, or null if there was none, which Dispose puts back.
        /// </summary>
        readonly object kept;
        public readonly string Log;

        public TestBrowser(TestEnv env)
        {
            string browser = Path.Combine(env.Dir, "browser.exe");
            Log = Path.Combine(env.Dir, "browser.log");
            // Each launch appends its arguments as one line to Log; chmod then makes the script
            // executable.
            File.WriteAllText(browser, "#!/bin/bash\necho \"$@\" >> " + Log + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + browser).WaitForExit();
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(Key))
            {
                kept = key.GetValue(null);
                // %1 is replaced by the address being opened.
                key.SetValue(null, "\"" + browser + "\" \"%1\"");
            }
        }

        public string Next()
        {
            Assert.True(Stub.WaitFor(() => File.Exists(Log), 10));
            // A condition that never holds just waits out the period, giving the script time to
            // finish its write before the log is read.
            Stub.WaitFor(() => false, 1);
            string text = File.ReadAllText(Log).Trim();
            // Deleting the log makes the next call wait for a fresh launch instead of rereading
            // this one.
            File.Delete(Log);
            return text;
        }

        public void Dispose()
        {
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(Key))
            {
                // With no earlier value, the default value is deleted; false keeps DeleteValue
                // from throwing if it is already gone.
                if (kept != null)
                    key.SetValue(null, kept);
                else
                    key.DeleteValue("", false);
            }
        }
    }

    [Fact]
    public void PositionLinksAndGeocacheAddressesGoToTheBrowser()
    {
        using (TestEnv env = new TestEnv())
        using (TestBrowser browser = new TestBrowser(env))
        {
            MapForm form = OpenForm(env, new Size(600, 400));
            TestEnv.Call(form, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 300, 200, 0));
            // Computes the expected map point the same way as Center, but for the clicked pixel.
            Point clicked = form.settings.GetProdScale().ClientLocationToMapLocation(new Point(form.ScrollPosition.X + 300, form.ScrollPosition.Y + 200));
            PointF wgs = new MapTo.Convert().ETRSTM35FINxy_to_WGS84(clicked);
            TestEnv.Call(form, "copyToClipboardToolStripMenuItem_Click", form, EventArgs.Empty);
            // The clipboard holds northing then easting, separated by one space.
            Assert.Equal(clicked.Y + " " + clicked.X, Clipboard.GetText());
            TestEnv.Call(form, "OnGotoGoogle", form, EventArgs.Empty);
            // The expected coordinates are formatted with G.nfi so their decimal separator matches
            // the link's.
            Assert.EndsWith("&ll=" + wgs.Y.ToString(G.nfi) + "," + wgs.X.ToString(G.nfi), browser.Next());
            TestEnv.Call(form, "OnClickNLS", form, EventArgs.Empty);
            // The 8000 follows from the 1:8000 scale set in OpenForm.
            Assert.Contains("&e=" + clicked.X + "&n=" + clicked.Y + "&scale=8000", browser.Next());

            PointEditor editor = new PointEditor();
            editor.Init(form);
            editor.tbName.Text = "GC1TEST";
            // Control.OnClick is protected, so the click on label4 is simulated by invoking it
            // through reflection; the address opened must carry the point's name as its wp value.
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(TestEnv.Field(editor, "label4"), new object[] { EventArgs.Empty });
            Assert.Equal("http://www.geocaching.com/seek/cache_details.aspx?wp=GC1TEST", browser.Next());
            form.Close();
        }
    }
}
