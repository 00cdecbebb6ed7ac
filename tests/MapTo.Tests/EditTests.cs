/*
 * Drives MapTo's editing windows and helpers through xUnit. Each window test opens a MapForm at
 * scale 1:8000 on ETRS point 385000, 6672000 and opens an editor by calling its private handlers
 * through TestEnv.Call. It then feeds points in directly and checks list columns, undo, OK and
 * Cancel against the map's tracks. Private controls are reached by field name through
 * TestEnv.Field, so renaming a designer field breaks these tests. The route generation and
 * geocache page tests call Stub.Use first and rely on StubServer's answers: eleven points along a
 * line, and the GC1TEST page. The other tests check conversions, WGS strings, ROT13, tag stripping
 * and a GPX round trip without a window.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using MapTo;
using Xunit;

public class EditTests
{
    static MapForm OpenForm(TestEnv env)
    {
        // Settings are saved before the MapForm is built. The form is shown and its pending
        // messages run with DoEvents before scale and position are set, so every window test
        // starts from the same view.
        env.SaveProgramSettings();
        MapForm form = new MapForm(new string[0]);
        form.Show();
        Application.DoEvents();
        form.settings.SetScale("1:8000");
        form.GotoMapPosition(new Point(385000, 6672000), false);
        return form;
    }

    /// <summary>
    /// Builds a ROUTE point. The generation test also feeds these into a new track and then expects
    /// TRACK points from the service.
    /// </summary>
    static MapPoint Pt(int x, int y)
    {
        return new MapPoint(new Point(x, y), MapPoint.Element.ROUTE, 0);
    }

    /// <summary>
    /// Returns one column's text for every row, top to bottom, so a whole column is compared in one
    /// Assert.Equal.
    /// </summary>
    static string[] Column(ListView list, int column)
    {
        return list.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
    }

    [Fact]
    public void NewRouteListsDistancesAndDeleteUndoAndOkWork()
    {
        using (TestEnv env = new TestEnv())
        {
            MapForm form = OpenForm(env);
            TestEnv.Call(form, "OnNewRoute", form, EventArgs.Empty);
            NewTrackForm route = form.newTrackForm;
            ListView list = (ListView)TestEnv.Field(route, "lvPoints");
            route.AddNewPoint(Pt(385000, 6672000));
            route.AddNewPoint(Pt(388000, 6676000));
            route.AddNewPoint(Pt(388000, 6677000));
            // Column 3 holds each leg and column 4 the running sum, both as whole numbers. 3000
            // east and 4000 north make a 5000 leg shown as 5, then 1000 north adds 1, for a total
            // of 6.
            Assert.Equal(new[] { "0", "5", "1" }, Column(list, 3));
            Assert.Equal(new[] { "0", "5", "6" }, Column(list, 4));

            // Deleting the first row makes the second point the start: its total becomes 0, and
            // the third's becomes 1, the 1000 leg alone.
            list.SelectedIndices.Clear();
            list.Items[0].Selected = true;
            TestEnv.Call(route, "OnDeletePoint", route, EventArgs.Empty);
            Assert.Equal(new[] { "0", "1" }, Column(list, 4));
            TestEnv.Call(route, "OnUndo", route, EventArgs.Empty);
            Assert.Equal(new[] { "0", "5", "6" }, Column(list, 4));
            // Undo of a point added after the last row was deleted selects no stale row.
            list.SelectedIndices.Clear();
            list.Items[2].Selected = true;
            TestEnv.Call(route, "OnDeletePoint", route, EventArgs.Empty);
            route.AddNewPoint(Pt(388000, 6678000));
            TestEnv.Call(route, "OnUndo", route, EventArgs.Empty);
            // The new point at 6678000 briefly makes the totals 0, 5, 7. Undo takes back only that
            // add and does not bring back the deleted row, so two rows remain.
            Assert.Equal(new[] { "0", "5" }, Column(list, 4));
            // Puts the third point back, so the route saved by OK has three points.
            route.AddNewPoint(Pt(388000, 6677000));

            ((TextBox)TestEnv.Field(route, "tbName")).Text = "Round";
            TestEnv.Call(route, "OnOk", route, EventArgs.Empty);
            // OK makes the route the map's only track, keeping the typed name and all three
            // points. Its colour is green, though this test never sets one.
            Route added = (Route)form.GetMyTracks().Single();
            Assert.Equal("Round", added.TrackName);
            Assert.Equal(3, added.Points.Count);
            Assert.Equal(Color.Green, added.Color);
            form.Close();
        }
    }

    [Fact]
    public void GenerateReplacesTheSelectedPairWithTheServiceTrack()
    {
        Stub.Use();
        using (TestEnv env = new TestEnv())
        {
            MapForm form = OpenForm(env);
            TestEnv.Call(form, "OnNewTrack", form, EventArgs.Empty);
            NewTrackForm track = form.newTrackForm;
            track.AddNewPoint(Pt(380000, 6670000));
            track.AddNewPoint(Pt(385000, 6672000));
            track.AddNewPoint(Pt(390000, 6675000));
            ListView list = (ListView)TestEnv.Field(track, "lvPoints");
            list.SelectedIndices.Clear();
            // The middle of three points is selected before generating.
            list.Items[1].Selected = true;
            TestEnv.Call(track, "OnRouteGen", track, EventArgs.Empty);
            // The stand-in answers with eleven points from the first position to the second.
            Assert.Equal(12, track.NewTrack.Points.Count);
            Assert.Equal(new Point(380000, 6670000), track.NewTrack.Points[0].Pt);
            Point first = track.NewTrack.Points[1].Pt, last = track.NewTrack.Points[11].Pt;
            Assert.InRange(first.X - 385000, -2, 2);
            Assert.InRange(first.Y - 6672000, -2, 2);
            Assert.InRange(last.X - 390000, -2, 2);
            Assert.InRange(last.Y - 6675000, -2, 2);
            // A point inside the generated run is of kind TRACK, though the points fed in were
            // ROUTE.
            Assert.Equal(MapPoint.Element.TRACK, track.NewTrack.Points[5].type);
            form.Close();
        }
    }

    /// <summary>
    /// Puts a three-point track named Walk straight onto the map, without an editor. Its points lie
    /// 1000 apart along north 6672000.
    /// </summary>
    static void AddWalk(MapForm form)
    {
        PointList points = new PointList();
        points.Add(new MapPoint(new Point(385000, 6672000), MapPoint.Element.TRACK, 1));
        points.Add(new MapPoint(new Point(386000, 6672000), MapPoint.Element.TRACK, 1));
        points.Add(new MapPoint(new Point(387000, 6672000), MapPoint.Element.TRACK, 1));
        form.AddNewTrack(MapPoint.Element.TRACK, "Walk", points, Color.Blue);
    }

    [Fact]
    public void TrackEditorOkKeepsTheEditsAndCancelDropsThem()
    {
        using (TestEnv env = new TestEnv())
        {
            MapForm form = OpenForm(env);
            AddWalk(form);
            // The all-tracks handler gets only this item, whose text names the track. After the
            // rename below, the text is changed to the new name before the item is used again.
            ToolStripMenuItem item = new ToolStripMenuItem("1. Track: Walk");
            TestEnv.Call(form, "allTracksToolStripMenuItem_Click", item, EventArgs.Empty);
            TrackEditor editor = form.trackEditor;
            Assert.Equal(3, editor.MyTrack.Points.Count);

            // Selects the middle point, 386000, 6672000.
            editor.SetSelection(1);
            // The row's double-click opens the point's details with its coordinates.
            string[] shown = null;
            // The callback given to ToolTests.Answer reads the dialog's ETRS and WGS latitude
            // boxes, then closes the dialog so the details call can return.
            ToolTests.Answer<PointEditFrm>(d =>
            {
                shown = new[] { ((TextBox)TestEnv.Field(d.pointEditor, "tbEtrsLat")).Text, ((TextBox)TestEnv.Field(d.pointEditor, "tbWGSLat")).Text };
                d.Close();
            });
            TestEnv.Call(editor, "OnPointDetails", editor, EventArgs.Empty);
            Assert.Equal("6672000", shown[0]);
            // The ETRS latitude is the point's north value. The WGS one starts at 60°, since that
            // grid north lies near 60.2° N, as the conversion test below shows.
            Assert.StartsWith("60°", shown[1]);
            // MovePoint takes a screen position, so the map target is first turned into screen
            // coordinates at the form's scale. Converting back can be off by rounding, hence the
            // check within 2.
            Point target = form.settings.GetProdScale().ToScreen(new Point(386000, 6673000));
            editor.MovePoint(target);
            Assert.InRange(editor.GetSelectedPoint().Y - 6673000, -2, 2);
            // Delete and undo act on the selected point: 3 points become 2, then 3 again.
            TestEnv.Call(editor, "OnDeletePoint", editor, EventArgs.Empty);
            Assert.Equal(2, editor.MyTrack.Points.Count);
            TestEnv.Call(editor, "OnUndo", editor, EventArgs.Empty);
            Assert.Equal(3, editor.MyTrack.Points.Count);
            ((TextBox)TestEnv.Field(editor, "tbName")).Text = "Hill walk";
            ((ColorControl)TestEnv.Field(editor, "colorControl1")).SetColor(Color.Red);
            // The map keeps its track until OK.
            Assert.Equal(6672000, form.GetMyTracks()[0].Points[1].Y);
            TestEnv.Call(editor, "OnOk", editor, EventArgs.Empty);
            Track walk = form.GetMyTracks().Single();
            Assert.Equal("Hill walk", walk.TrackName);
            // Colours are compared as ARGB values, because a Color from a named constant is not
            // Equal to one built from the same numbers.
            Assert.Equal(Color.Red.ToArgb(), walk.Color.ToArgb());
            Assert.InRange(walk.Points[1].Y - 6673000, -2, 2);
            // After OK the map no longer holds the editor, so the next menu click below opens a
            // new one.
            Assert.Null(form.trackEditor);

            // Reopens the renamed track, deletes its first point and cancels. The map still has
            // all 3 points, so Cancel drops the edits.
            item.Text = "1. Track: Hill walk";
            TestEnv.Call(form, "allTracksToolStripMenuItem_Click", item, EventArgs.Empty);
            form.trackEditor.SetSelection(0);
            TestEnv.Call(form.trackEditor, "OnDeletePoint", form.trackEditor, EventArgs.Empty);
            TestEnv.Call(form.trackEditor, "OnCancel", form.trackEditor, EventArgs.Empty);
            Assert.Equal(3, form.GetMyTracks().Single().Points.Count);
            form.Close();
        }
    }

    [Fact]
    public void NewWaypointsAreAddedByClicksAndKeptOnOk()
    {
        using (TestEnv env = new TestEnv())
        {
            MapForm form = OpenForm(env);
            TestEnv.Call(form, "OnNewWaypoint", form, EventArgs.Empty);
            WPEditor editor = form.wpEditor;
            // The new-waypoint command opens the editor with its new-point box checked, so each
            // AddNewPoint call adds a point.
            Assert.True(editor.cbNewPoint.Checked);
            editor.AddNewPoint(new MapPoint(new Point(385000, 6672000), MapPoint.Element.WAYPOINT, 0));
            editor.AddNewPoint(new MapPoint(new Point(386000, 6673000), MapPoint.Element.WAYPOINT, 0));
            // Undo takes back the point just added.
            TestEnv.Call(editor, "OnUndo", editor, EventArgs.Empty);
            Assert.Single(editor.MyWaypoints.Points);
            // The Url and symbol typed for the selected point are kept when a click adds another.
            ((TextBox)TestEnv.Field(TestEnv.Field(editor, "pe"), "tbUrl")).Text = "http://example.org/spot";
            ((TextBox)TestEnv.Field(TestEnv.Field(editor, "pe"), "tbSymbol")).Text = "Blue Flag";
            // Adding a point again after the undo leaves the typed Url and symbol on the point at
            // index 0.
            editor.AddNewPoint(new MapPoint(new Point(386000, 6673000), MapPoint.Element.WAYPOINT, 0));
            Assert.Equal("http://example.org/spot", editor.MyWaypoints.Points[0].Link);
            Assert.Equal("Blue Flag", editor.MyWaypoints.Points[0].Symbol);
            // A blank ETRS box keeps the point where it is.
            ((TextBox)TestEnv.Field(TestEnv.Field(editor, "pe"), "tbEtrsLon")).Text = "";
            ((ComboBox)TestEnv.Field(editor, "cbCollection")).Text = "Spots";
            TestEnv.Call(editor, "OnOk", editor, EventArgs.Empty);
            Waypoints spots = (Waypoints)form.GetMyTracks().Single();
            Assert.Equal("Spots", spots.TrackName);
            Assert.Equal(2, spots.Points.Count);
            // Points[1] is the point whose ETRS longitude box was blanked; it keeps its position.
            Assert.Equal(new Point(386000, 6673000), spots.Points[1].Pt);

            // Undo in a shorter collection selects no row that only the longer one had.
            TestEnv.Call(form, "OnNewWaypoint", form, EventArgs.Empty);
            editor = form.wpEditor;
            TestEnv.Call(editor, "OnNewCollection", editor, EventArgs.Empty);
            editor.AddNewPoint(new MapPoint(new Point(387000, 6674000), MapPoint.Element.WAYPOINT, 0));
            ComboBox collections = (ComboBox)TestEnv.Field(editor, "cbCollection");
            collections.SelectedIndex = 0;
            // Row 1 is selected while the collection at index 0 is shown. The editor then switches
            // to the collection at index 1, where undo must not reach for that row.
            editor.SetSelection(1);
            collections.SelectedIndex = 1;
            TestEnv.Call(editor, "OnUndo", editor, EventArgs.Empty);
            Assert.Single(editor.MyWaypoints.Points);
            // Cancel closes this second editor without saving anything to the map.
            TestEnv.Call(editor, "OnCancel", editor, EventArgs.Empty);
            form.Close();
        }
    }

    [Fact]
    public void CoordinatesConvertBothWaysAndWgsStringsParse()
    {
        MapTo.Convert c = new MapTo.Convert();
        Point etrs = new Point(385000, 6672000);
        PointF wgs = c.ETRSTM35FINxy_to_WGS84(etrs);
        // The WGS result holds latitude in Y and longitude in X, which is why the reverse call
        // passes Y first.
        Assert.InRange(wgs.Y, 60.15, 60.2);
        Assert.InRange(wgs.X, 24.9, 24.95);
        Point back = c.WGS84_to_ETRSTM35FIN(wgs.Y, wgs.X);
        Assert.InRange(back.X - etrs.X, -1, 1);
        Assert.InRange(back.Y - etrs.Y, -1, 1);
        Point ykj = c.ETRSTM35FINxy_to_YKJ(etrs);
        // The YKJ easting is expected within 1000 of the ETRS easting plus 3000000, and the trip
        // back must agree to within 2.
        Assert.InRange(ykj.X - 3385000, -1000, 1000);
        Point fromYkj = c.YKJ_to_ETRSTM35FINxy(ykj);
        Assert.InRange(fromYkj.X - etrs.X, -2, 2);
        Assert.InRange(fromYkj.Y - etrs.Y, -2, 2);
        // The radian forms of the grid conversions and UTM zone 35, which is the same grid, agree.
        PointF rad = new PointF((float)(wgs.X * Math.PI / 180), (float)(wgs.Y * Math.PI / 180));
        PointF grid = c.WGS84xy_to_ETRSTM35FINxy(rad);
        Assert.InRange(grid.X - etrs.X, -1, 1);
        Assert.InRange(grid.Y - etrs.Y, -1, 1);
        PointF utm = c.WGS84LatLon_to_UTMxy(rad.Y, rad.X);
        Assert.InRange(utm.X - etrs.X, -1, 1);
        Assert.InRange(utm.Y - etrs.Y, -1, 1);
        PointF fromGrid = c.ETRSTM35FINxy_to_WGS84(new PointF(etrs.X, etrs.Y));
        // The PointF overload works in radians and float precision. The round trip is held to 1e-6
        // rad, about 6 metres of latitude.
        Assert.InRange(fromGrid.X - rad.X, -1e-6, 1e-6);
        Assert.InRange(fromGrid.Y - rad.Y, -1e-6, 1e-6);

        MapPoint p = new MapPoint(MapPoint.Element.WAYPOINT, 0, 0);
        Assert.Equal("51.8832", p.ToWGSString(51.8832, MapPoint.WGSFormat.DD_dd));
        // 0.8832° is 52.992', giving 52' and 59.52", shown as 59". Seconds are cut, not rounded.
        Assert.Equal("51°52'59\"", p.ToWGSString(51.8832, MapPoint.WGSFormat.DDMMSS));
        // 51.5° shows as 51°30', with no decimals when the minutes are whole.
        Assert.Equal("51°30'", p.ToWGSString(51.5, MapPoint.WGSFormat.DDMM_mm));
        Assert.Equal(51.8832, MapPoint.ParseWGSString("51.8832", MapPoint.WGSFormat.DD_dd));
        Assert.Equal(51.5, MapPoint.ParseWGSString("51°30'", MapPoint.WGSFormat.DDMM_mm));
        // Parsing 51°52'59" gives 51 + 52/60 + 59/3600 = 51.88306. The cut seconds keep it just
        // below 51.8832.
        Assert.InRange(MapPoint.ParseWGSString("51°52'59\"", MapPoint.WGSFormat.DDMMSS), 51.8830, 51.8831);
    }

    [Fact]
    public void Rot13AndTagStripping()
    {
        ROT13Encoder rot = new ROT13Encoder();
        // Letters move 13 places and keep their case, while digits, spaces and punctuation pass
        // through. Two passes give the input back, since 13 + 13 = 26.
        Assert.Equal("Haqre gur zvyy, 12!", rot.ROT13Encode("Under the mill, 12!"));
        Assert.Equal("Under the mill, 12!", rot.ROT13Encode(rot.ROT13Encode("Under the mill, 12!")));
        // Tags are dropped and their text kept, with no space added where a tag stood.
        Assert.Equal("A short walk.", HtmlRemoval.StripTagsCharArray("<p>A <b>short</b> walk.</p>"));
    }

    [Fact]
    public void GeocacheDataIsWrittenAndReadBackWithTheWaypoint()
    {
        using (TestEnv env = new TestEnv())
        {
            Waypoints wpts = new Waypoints { TrackName = "Caches" };
            MapPoint w = new MapPoint(new Point(385000, 6672000), MapPoint.Element.WAYPOINT, 0) { Name = "GC1TEST" };
            w.Gspk = new GroundSpeak { Id = 1234, Name = "Old Mill", Type = "Traditional Cache", Difficulty = 1.5, Terrain = 2, OwnerName = "Miller", EncodedHints = "Haqre gur zvyy" };
            w.Gspk.LongDesc.Text = "Follow the river.";
            wpts.Points.Add(w);
            string file = Path.Combine(env.Dir, "caches.gpx");
            // Written with the pti producer and read back as waypoints, so the GroundSpeak fields
            // checked below must survive a GPX write and read.
            new GPXWriter().Save(MapProducer.PRODUCERS.pti, new System.Collections.Generic.List<Track> { wpts }, file);
            TrackList read;
            using (XmlReader reader = XmlReader.Create(file))
                read = new GPXReader().ReadGPX(reader, "caches", GPXReader.WAYPOINTS, env.Settings, false);
            GroundSpeak g = read.Single().Points.Single().Gspk;
            Assert.Equal(1234, g.Id);
            Assert.Equal("Old Mill", g.Name);
            Assert.Equal("Traditional Cache", g.Type);
            Assert.Equal(1.5, g.Difficulty);
            Assert.Equal("Miller", g.OwnerName);
            Assert.Equal("Haqre gur zvyy", g.EncodedHints);
            Assert.Equal("Follow the river.", g.LongDesc.Text);
        }
    }

    [Fact]
    public void PointEditorFetchesTheGeocachePageAndSwitchesTheHint()
    {
        Stub.Use();
        using (TestEnv env = new TestEnv())
        {
            MapForm form = OpenForm(env);
            PointEditor editor = new PointEditor();
            editor.Init(form);
            ((TextBox)TestEnv.Field(editor, "tbUrl")).Text = "http://www.geocaching.com/seek/cache_details.aspx?wp=GC1TEST";
            // A click on the button, as its Click event delivers it.
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(TestEnv.Field(editor, "btnFetchDesc"), new object[] { EventArgs.Empty });
            Assert.Equal("A short walk to the old mill.", ((TextBox)TestEnv.Field(editor, "tbShortDesc")).Text);
            Assert.StartsWith("Park by the bridge", ((TextBox)TestEnv.Field(editor, "tbLongDesc")).Text);
            TextBox hints = (TextBox)TestEnv.Field(editor, "tbHints");
            // The hint arrives ROT13-encoded while the encrypted box is checked. Unchecking it
            // shows the decoded text, the same shift the ROT13 test checks.
            Assert.Equal("Haqre gur zvyy fgbar", hints.Text);
            ((CheckBox)TestEnv.Field(editor, "cbEncypted")).Checked = false;
            Assert.Equal("Under the mill stone", hints.Text);
            form.Close();
        }
    }
}
