/*
 * Exercises reading, writing and showing collections of track, route and waypoint points end to
 * end, through GPX, LOC and RT2 files, the load, save and manager forms and the map window. Each
 * test builds its input from Sample, which gives one track, one route and one waypoint collection,
 * or writes a small file by hand. File tests run inside a TestEnv, whose folder receives the files
 * and whose Settings are handed to the reader. Form tests reach private controls and handlers
 * through TestEnv.Field and TestEnv.Call, and compare what is drawn pixel by pixel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using MapTo;
using Xunit;

public class GpxTests
{
    /// <summary>
    /// Wraps a map point built from plain coordinates, an element kind and a segment number, so the
    /// sample data stays one line per point.
    /// </summary>
    static MapPoint Pt(int x, int y, MapPoint.Element type, int segment)
    {
        return new MapPoint(new Point(x, y), type, segment);
    }

    /// <summary>
    /// A fresh list is built on every call, so a test may change points or names without touching
    /// another call's copy.
    /// </summary>
    static TrackList Sample()
    {
        Track track = new Track(1) { TrackName = "Walk", Color = Color.Orange };
        // The first two track points share segment 1 and the third starts segment 2, so a reader
        // that loses segment breaks shows up as 1, 1, 1.
        track.Points.Add(Pt(385000, 6672000, MapPoint.Element.TRACK, 1));
        track.Points.Add(Pt(385500, 6672500, MapPoint.Element.TRACK, 1));
        track.Points.Add(Pt(386000, 6673000, MapPoint.Element.TRACK, 2));
        Route route = new Route(2) { TrackName = "Drive", Color = Color.Red };
        // Route and waypoint points carry segment 0, and none of the route points has a name.
        route.Points.Add(Pt(390000, 6680000, MapPoint.Element.ROUTE, 0));
        route.Points.Add(Pt(391000, 6681000, MapPoint.Element.ROUTE, 0));
        Waypoints wpts = new Waypoints { TrackName = "Spots" };
        // The waypoint fills every optional field the tests read back: name, comment, link, link
        // text and a UTC time.
        MapPoint w = Pt(387000, 6675000, MapPoint.Element.WAYPOINT, 0);
        w.Name = "Cache";
        w.Cmt = "Under a stone";
        w.Link = "http://example.org/cache";
        w.LinkText = "Page";
        w.Time = new DateTime(2020, 5, 17, 12, 30, 0, DateTimeKind.Utc);
        wpts.Points.Add(w);
        return new TrackList { track, route, wpts };
    }

    /// <summary>
    /// Reads all three kinds of element, and names the result after the file without its extension,
    /// which is where a waypoint collection read from GPX gets its name.
    /// </summary>
    static TrackList Read(string file, Settings settings)
    {
        using (XmlReader reader = XmlReader.Create(file))
            return new GPXReader().ReadGPX(reader, Path.GetFileNameWithoutExtension(file), (ushort)(GPXReader.ROUTES | GPXReader.TRACKS | GPXReader.WAYPOINTS), settings, false);
    }

    [Fact]
    public void LoadFormListsWhatWasReadAndHandsOnTheCheckedCollections()
    {
        TrackList tracks = Sample();
        // The form is built without an owner window, for the pti producer.
        LoadFrm form = new LoadFrm(null, MapProducer.PRODUCERS.pti);
        // The window opens with the file dialog, which is cancelled; the collections are added
        // while it is shown, as a second Add Files adds them, and are drawn checked.
        // Mono's file dialog is a form of Windows Forms' own.
        ToolTests.Answer<Form>(d => d.DialogResult = DialogResult.Cancel, d => d.GetType().Assembly == typeof(Form).Assembly);
        // Stub.WaitFor with a condition that is never true just lets the message loop run for its
        // whole period before the next step.
        form.Show();
        Stub.WaitFor(() => false, 1);
        form.AddTracks(tracks);
        CheckedListBox list = (CheckedListBox)TestEnv.Field(form, "clbTracks");
        Stub.WaitFor(() => false, 1);
        Rectangle last = list.GetItemRectangle(2);
        // Compares a square at the left end of the third row, as big as the row is high, between
        // what is on screen and what DrawToBitmap gives.
        using (Bitmap screen = new Bitmap(last.Width, last.Height))
        using (Bitmap drawn = new Bitmap(list.Width, list.Height))
        {
            using (Graphics g = Graphics.FromImage(screen))
                g.CopyFromScreen(list.PointToScreen(last.Location), Point.Empty, last.Size);
            list.DrawToBitmap(drawn, new Rectangle(Point.Empty, list.Size));
            for (int x = 0; x < last.Height; x++)
                for (int y = 0; y < last.Height; y++)
                    Assert.Equal(drawn.GetPixel(last.X + x, last.Y + y), screen.GetPixel(x, y));
        }
        // Each row reads kind, name and point count, so the three-point track shows as "Track:
        // Walk (3)".
        Assert.Equal(new[] { "Track: Walk (3)", "Route: Drive (2)", "Waypoints: Spots (1)" }, list.Items.Cast<object>().Select(o => o.ToString()).ToArray());
        // Unchecking the route's row drops it from GetTracks, which keeps the list order and
        // returns the same objects, not copies.
        list.SetItemChecked(1, false);
        Assert.Equal(new Track[] { tracks[0], tracks[2] }, form.GetTracks().ToArray());
        // ClearTracks empties the list, so nothing remains to hand on.
        form.ClearTracks();
        Assert.Empty(form.GetTracks());
        form.Close();
    }

    [Fact]
    public void SaveFormWritesTheCheckedCollectionsThatLoadReadsBack()
    {
        using (TestEnv env = new TestEnv())
        {
            SaveFrm form = new SaveFrm(null, MapProducer.PRODUCERS.pti);
            // The route is the second row; unchecking it leaves only the track and the waypoints
            // to be written.
            form.FillTracksAndWaypoints(Sample());
            ((CheckedListBox)TestEnv.Field(form, "clbTracks")).SetItemChecked(1, false);
            string file = Path.Combine(env.Dir, "saved.gpx");
            // Writes with the pti producer, so the points are taken as ETRS-TM35FIN coordinates
            // and turned into latitude and longitude.
            new GPXWriter().Save(MapProducer.PRODUCERS.pti, form.GetCheckedTracks(), file);
            // The GPX 1.1 namespace must be in the file for it to count as GPX 1.1.
            Assert.Contains("http://www.topografix.com/GPX/1/1", File.ReadAllText(file));

            TrackList read = Read(file, env.Settings);
            // The route unchecked in the form is absent, and the order of what remains is kept.
            Assert.Equal(new[] { "Track", "Waypoints" }, read.Select(t => t.GetTypeAsString()).ToArray());
            Assert.Equal("Walk", read[0].TrackName);
            // Orange is written as DarkYellow and read back as Orange.
            Assert.Contains("DarkYellow", File.ReadAllText(file));
            Assert.Equal(Color.Orange, read[0].Color);
            // Segment numbers survive the round trip, so the break before the third point is kept.
            Assert.Equal(new[] { 1, 1, 2 }, read[0].Points.Select(p => p.Segment).ToArray());
            // Turning coordinates into degrees and back may move a point by a metre, so one unit
            // each way is allowed.
            Assert.InRange(read[0].Points[2].X - 386000, -1, 1);
            Assert.InRange(read[0].Points[2].Y - 6673000, -1, 1);
            MapPoint w = read[1].Points.Single();
            Assert.Equal("Cache", w.Name);
            Assert.Equal("Under a stone", w.Cmt);
            Assert.Equal("http://example.org/cache", w.Link);
            Assert.Equal("Page", w.LinkText);
            // The time is compared in UTC, since the reader may give it in another kind.
            Assert.Equal(new DateTime(2020, 5, 17, 12, 30, 0, DateTimeKind.Utc), w.Time.ToUniversalTime());
        }
    }

    [Fact]
    public void RouteKeepsItsNameAndColourThroughAFileBesideAnEmptyTrack()
    {
        using (TestEnv env = new TestEnv())
        {
            string file = Path.Combine(env.Dir, "route.gpx");
            // A track with no points is written ahead of the route and the waypoints to check that
            // it neither vanishes nor shifts the others out of place.
            new GPXWriter().Save(MapProducer.PRODUCERS.pti, new List<Track> { new Track(3) { TrackName = "Empty" }, Sample()[1], Sample()[2] }, file);
            TrackList read = Read(file, env.Settings);
            // Waypoints read from a GPX file take the file's name.
            Assert.Equal(new[] { "Track Empty", "Route Drive", "Waypoints route" }, read.Select(t => t.GetTypeAsString() + " " + t.TrackName).ToArray());
            // The route is the second item of the list read back, after the empty track.
            Route route = (Route)read[1];
            Assert.Equal("Drive", route.TrackName);
            Assert.Equal(Color.Red, route.Color);
            // Both route points come back, and the second one, written without a name, carries W1.
            Assert.Equal(2, route.Points.Count);
            // Unnamed route points are named in order when written.
            Assert.Equal("W1", route.Points[1].Name);
        }
    }

    [Fact]
    public void LocFileGivesWaypointsAndANonGpxFileFailsToRead()
    {
        using (TestEnv env = new TestEnv())
        {
            // A LOC file holds one waypoint whose name element carries an id attribute and CDATA
            // text, a coordinate pair, a type and a link with text.
            string loc = "<?xml version=\"1.0\"?><loc version=\"1.0\"><waypoint><name id=\"GC12345\"><![CDATA[Old mill]]></name>" +
                "<coord lat=\"60.1699\" lon=\"24.9384\"/><type>Geocache</type><link text=\"Details\">http://example.org/GC12345</link></waypoint></loc>";
            File.WriteAllText(Path.Combine(env.Dir, "mill.loc"), loc);
            FileStream locFile = new FileStream(Path.Combine(env.Dir, "mill.loc"), FileMode.Open);
            // ReadLOC takes an open stream and owns it: the stream is closed when it returns.
            TrackList read = new GPXReader().ReadLOC(locFile, "mill", MapProducer.PRODUCERS.pti);
            // The file is closed once read.
            Assert.False(locFile.CanRead);
            MapPoint p = read.Single().Points.Single();
            Assert.IsType<Waypoints>(read[0]);
            // The CDATA text becomes the name, the id attribute the comment and the type element
            // the symbol.
            Assert.Equal("Old mill", p.Name);
            Assert.Equal("GC12345", p.Cmt);
            Assert.Equal("Geocache", p.Symbol);
            Assert.Equal("http://example.org/GC12345", p.Link);
            // The latitude and longitude are converted to ETRS-TM35FIN and must match the
            // converter's own result exactly.
            Assert.Equal(new MapTo.Convert().WGS84_to_ETRSTM35FIN(60.1699, 24.9384), p.Pt);

            string compact = Path.Combine(env.Dir, "compact.gpx");
            // A minimal GPX file, on one line with only name and desc, must still give one
            // waypoint with both fields.
            File.WriteAllText(compact, "<?xml version=\"1.0\"?><gpx xmlns=\"http://www.topografix.com/GPX/1/1\" version=\"1.1\">" +
                "<wpt lat=\"60.1699\" lon=\"24.9384\"><name>Station</name><desc>Main</desc></wpt></gpx>");
            MapPoint station = Read(compact, env.Settings).Single().Points.Single();
            Assert.Equal("Station", station.Name);
            Assert.Equal("Main", station.Desc);

            string notGpx = Path.Combine(env.Dir, "notes.gpx");
            File.WriteAllText(notGpx, "just some text");
            // Text that is not XML makes the XML reader throw, and the exception is left to the
            // caller.
            Assert.ThrowsAny<XmlException>(() => Read(notGpx, env.Settings));
        }
    }

    [Fact]
    public void Rt2HasTheHeaderAndOneLinePerPoint()
    {
        using (TestEnv env = new TestEnv())
        {
            Track route = Sample()[1];
            // A comma in a name would split the comma-separated line, so the writer turns it into
            // a space.
            route.Points[0].Name = "Start, north";
            string file = Path.Combine(env.Dir, "drive.rt2");
            new Export().SaveOziRt2(route, file, MapProducer.PRODUCERS.pti);
            string[] lines = File.ReadAllLines(file);
            Assert.Equal("H1,OziExplorer CE Route2 File Version 1.0", lines[0]);
            Assert.Equal("H2,WGS 84", lines[1]);
            Assert.Equal("H3,Drive,,65535", lines[2]);
            // Three header lines are followed by one line per route point, so two points give five
            // lines.
            Assert.Equal(5, lines.Length);
            PointF wgs = new MapTo.Convert().ETRSTM35FINxy_to_WGS84(route.Points[0].Pt);
            // A point line carries the name, then latitude, then longitude, each with five
            // decimals in the invariant G.nfi format, and ends with 0.
            Assert.Equal("W,Start  north," + wgs.Y.ToString("0.00000", G.nfi) + "," + wgs.X.ToString("0.00000", G.nfi) + ",0", lines[3]);
            // An unnamed point is written as P followed by its position counted from 1, here P2.
            Assert.StartsWith("W,P2,", lines[4]);

            // Another producer's points are taken as KKJ, as the point editor shows them.
            new Export().SaveOziRt2(route, file, MapProducer.PRODUCERS.na);
            PointF kkj = new MapTo.Convert().KKJxy_to_WGS84lalo(route.Points[0].Pt);
            // With the na producer the same coordinates are treated as KKJ and give other latitude
            // and longitude values.
            Assert.Equal("W,Start  north," + kkj.Y.ToString("0.00000", G.nfi) + "," + kkj.X.ToString("0.00000", G.nfi) + ",0", File.ReadAllLines(file)[3]);
            string gpx = Path.Combine(env.Dir, "drive.gpx");
            new GPXWriter().Save(MapProducer.PRODUCERS.na, new List<Track> { route }, gpx);
            // The GPX writer uses the same KKJ conversion, writing the degrees in G.nfi's default
            // format, with no fixed decimals.
            Assert.Contains("lat=\"" + kkj.Y.ToString(G.nfi) + "\" lon=\"" + kkj.X.ToString(G.nfi) + "\"", File.ReadAllText(gpx));
        }
    }

    [Fact]
    public void ManagerJoinsCollectionsOfOneKindOnly()
    {
        TrackList tracks = Sample();
        // A second track of one point at (400000, 6700000) gives two collections of the same kind
        // to join.
        Track second = new Track(4) { TrackName = "Run" };
        second.Points.Add(Pt(400000, 6700000, MapPoint.Element.TRACK, 1));
        tracks.Add(second);
        TrackManager manager = new TrackManager(null, MapProducer.PRODUCERS.pti);
        manager.FillTracksAndWaypoints(tracks);

        // A single collection cannot be joined; a non-null result comes with the list left as it
        // was.
        Assert.NotNull(manager.Join(new List<Track> { tracks[0] }));
        // Joining a track with a route is refused in the same way, and the list still holds four
        // items.
        Assert.NotNull(manager.Join(new List<Track> { tracks[0], tracks[1] }));
        Assert.Equal(4, tracks.Count);

        Track first = tracks[0];
        // Two tracks join into the first: a null result, the second removed from the list and its
        // point appended after the first's three.
        Assert.Null(manager.Join(new List<Track> { first, second }));
        Assert.Equal(3, tracks.Count);
        Assert.DoesNotContain(second, tracks);
        Assert.Equal(4, first.Points.Count);
        Assert.Equal(400000, first.Points[3].X);
    }

    [Fact]
    public void ShowHideAndThePinTooltipOnTheMap()
    {
        using (TestEnv env = new TestEnv())
        {
            // The program settings are saved before MapForm is built, since the form reads them
            // when it starts.
            env.SaveProgramSettings();
            MapForm form = new MapForm(new string[0]);
            form.Show();
            Application.DoEvents();
            // The map is centred near the waypoint at (387000, 6675000), so the pin is on screen
            // when the tooltip is asked for.
            form.GotoMapPosition(new Point(387000, 6675000), false);
            foreach (Track t in Sample())
                form.GetMyTracks().Add(t);
            // BuildGraphs works out each collection's ScreenPoints, which the hover test below
            // reads.
            form.BuildGraphs(true);

            ToolStripMenuItem item = new ToolStripMenuItem("1. Track: Walk") { Checked = true };
            // The handler finds the collection from the menu item's text and takes the item's
            // checked state to mean visible, so a checked item hides it.
            TestEnv.Call(form, "showHideToolStripMenuItem_Click", item, EventArgs.Empty);
            Assert.False(form.GetMyTracks()[0].Visible);
            item.Checked = false;
            TestEnv.Call(form, "showHideToolStripMenuItem_Click", item, EventArgs.Empty);
            Assert.True(form.GetMyTracks()[0].Visible);

            Track wpts = form.GetMyTracks()[2];
            Point pin = wpts.ScreenPoints[0];
            // ScreenPoints are in whole-map pixels; subtracting the scroll position gives client
            // pixels, and 10 pixels above the pin still counts as hovering on it.
            form.mouseHoverPt = new Point(pin.X - form.ScrollPosition.X, pin.Y - 10 - form.ScrollPosition.Y);
            TestEnv.Call(form, "ShowTooltip");
            // The tooltip is a shared Splash window held in a private static field, read here by
            // reflection.
            Form splash = (Form)typeof(Splash).GetField("splash", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.True(splash.Visible);
            Label text = (Label)TestEnv.Field(splash, "lblText");
            // The tooltip text begins with the name and comment on one line.
            Assert.StartsWith("Cache Under a stone\n", text.Text);
            LinkLabel link = (LinkLabel)TestEnv.Field(splash, "llLink");
            Assert.Equal("Page", link.Text);
            // '&' in the text is shown as it is, not taken as a shortcut marker.
            wpts.Points[0].Cmt = "Under a stone & by the old mill & more";
            TestEnv.Call(form, "ShowTooltip");
            // The label's measured width must equal that of a label with mnemonics off, which
            // shows each '&' as it is.
            Assert.Equal(new Label { Font = text.Font, MaximumSize = text.MaximumSize, UseMnemonic = false, Text = text.Text }.PreferredWidth, text.PreferredWidth);
            // Without link text the address is shown as it is, '&' and all.
            wpts.Points[0].LinkText = null;
            wpts.Points[0].Link = "http://www.geocaching.com/seek/cache_details.aspx?wp=GC1TEST&src=urllink";
            TestEnv.Call(form, "ShowTooltip");
            // Without link text, the link label shows the whole address.
            Assert.Equal(wpts.Points[0].Link, link.Text);
            Assert.Equal(new Label { Font = link.Font, UseMnemonic = false, Text = link.Text }.PreferredWidth, link.PreferredWidth);

            // 200 pixels to the right of the pin is off every point, so the tooltip is hidden.
            form.mouseHoverPt = new Point(pin.X - form.ScrollPosition.X + 200, pin.Y - form.ScrollPosition.Y);
            TestEnv.Call(form, "ShowTooltip");
            Assert.False(splash.Visible);
            form.Close();
        }
    }

    [Fact]
    public void TracksAreDrawnWhereTheyLieInTheirColour()
    {
        using (TestEnv env = new TestEnv())
        {
            env.SaveProgramSettings();
            MapForm form = new MapForm(new string[0]);
            form.Show();
            Application.DoEvents();
            // At 1:8000 one screen pixel is two map units, so each 500-unit step of the track is
            // 250 pixels across and down.
            form.settings.SetScale("1:8000");
            form.GotoMapPosition(new Point(385500, 6672500), false);
            Track walk = Sample()[0];
            form.GetMyTracks().Add(walk);
            form.BuildGraphs(true);
            using (Bitmap bm = new Bitmap(form.MapObjects.Width, form.MapObjects.Height))
            using (Graphics g = Graphics.FromImage(bm))
            {
                // Only the tracks are drawn, into a bitmap the size of the overlay, which starts
                // fully transparent.
                new MapToDraw(form.MapObjects).DrawTracks(g);
                // Halfway along the first leg, in the overlay's own coordinates.
                Point a = walk.ScreenPoints[0], b = walk.ScreenPoints[1];
                // Subtracting the scroll position and the overlay's own position turns whole-map
                // pixels into overlay pixels.
                Point mid = new Point((a.X + b.X) / 2 - form.ScrollPosition.X - form.MapObjects.Left, (a.Y + b.Y) / 2 - form.ScrollPosition.Y - form.MapObjects.Top);
                Color c = bm.GetPixel(mid.X, mid.Y);
                // The line's alpha equals the configured track opacity, and orange has more red
                // than blue.
                Assert.Equal(form.settings.Track.Opacity, c.A);
                Assert.True(c.R > c.B);
                // 40 pixels straight below the midpoint of the diagonal leg lies about 28 pixels
                // from the line, where nothing is drawn.
                Assert.Equal(0, bm.GetPixel(mid.X, mid.Y + 40).A);
            }
            form.Close();
        }
    }
}
