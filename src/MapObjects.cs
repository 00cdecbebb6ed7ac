/*
 * Draws the map's overlays on a transparent control that sits over the map tiles of a MapForm. On
 * paint, MapObjects hands the Graphics to a MapToDraw, which reads the parent form's tracks,
 * waypoints, circles, rectangles, measures, drag bitmap and pins and draws them. Every stored
 * point is in whole-map pixels, and it is moved into this control's client space by subtracting
 * the control's location plus the form's scroll position. The background is painted by copying the
 * images of the tiles that lie beneath the control. Several MapToDraw methods cast the parent to
 * MapForm without checking, so they depend on OnPaint having checked it first.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using static MapTo.MapService;
using MapTo.Properties;
using static MapTo.MapPoint;

namespace MapTo
{
    public class MapObjects : UserControl
    {
        /// <summary>
        /// Created in the constructor and tied to this control. It reads the parent form and
        /// converts coordinates through it on every paint.
        /// </summary>
        protected MapToDraw draw;
        private System.ComponentModel.IContainer components = null;

        public MapObjects()
        {
            InitializeComponent();

            draw = new MapToDraw(this);
        }

        /// <summary>
        /// Hooked to Paint in InitializeComponent and does nothing unless the parent is a MapForm.
        /// Saved items are drawn first and the drag bitmap over them. Editor contents come next,
        /// with their point markers. The two pins go last, so they stay on top.
        /// </summary>
        public void OnPaint(object sender, PaintEventArgs pe)
        {
            if (Parent is MapForm)
            {
                MapForm p = (MapForm)Parent;

                draw.DrawAll(pe.Graphics);
                draw.DrawDragBM(pe.Graphics);

                // DrawTracks leaves out the track open in trackEditor, and DrawWaypoints leaves
                // out all waypoint lists while wpEditor is shown, so the editor versions drawn
                // here are not drawn twice.
                if (p.newTrackForm != null && p.newTrackForm.Visible)
                {
                    draw.DrawTrackPoints(pe.Graphics, p.newTrackForm.NewTrack.ScreenPoints, Color.FromArgb(p.settings.Track.Opacity, p.newTrackForm.NewTrack.Color), p.newTrackForm.cbEditMode.Checked);
                }
                if (p.trackEditor != null && p.trackEditor.Visible)
                {
                    draw.DrawTrackPoints(pe.Graphics, p.trackEditor.MyTrack.ScreenPoints, Color.FromArgb(p.settings.Track.Opacity, p.trackEditor.MyTrack.Color), true);
                }

                if (p.wpEditor != null && p.wpEditor.Visible)
                {
                    draw.DrawWaypointList(pe.Graphics, p.wpEditor.MyWaypoints.ScreenPoints, p.wpEditor.MyWaypoints.Points, true);
                }

                // IsEmpty is true for (0,0), so a pin at exactly that map pixel is taken to mean
                // no pin.
                if (!p.MyHilightPointScreen.IsEmpty)
                {
                    // HilightPoint disposes the bitmap it is given. Each read of a Resources
                    // property gives a new bitmap, so this is safe here.
                    draw.HilightPoint(pe.Graphics, p.MyHilightPointScreen, Resources.map_pin);
                }

                if (!p.gotoPositionScreen.IsEmpty)
                {
                    draw.HilightPoint(pe.Graphics, p.gotoPositionScreen, Resources.goto_pin);
                }
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // This extended style lets the sibling tiles beneath paint first, so the areas
                // this control leaves unpainted show the map.
                cp.ExStyle |= 0x20; // WS_EX_TRANSPARENT
                return cp;
            }
        }

        // My region invalidation code:
        protected void InvalidateEx()
        {
            // A transparent control cannot repaint alone. The parent's area under it is
            // invalidated with its children, so the tiles redraw and this overlay redraws after
            // them.
            if (Parent == null)
                return;
            Rectangle rc = new Rectangle(this.Location, this.Size);
            Parent.Invalidate(rc, true);
        }

        /// <summary>
        /// Paints the images of the parent's map tiles that lie under this overlay, so the map
        /// shows through it also where the transparent style is not honoured (Mono).
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            if (Parent == null)
                return;
            // The form's back colour fills any area that no tile covers.
            pevent.Graphics.Clear(Parent.BackColor);
            foreach (Control ctl in Parent.Controls)
            {
                MapPictureBox tile = ctl as MapPictureBox;
                if (tile != null && tile.Bounds.IntersectsWith(Bounds))
                {
                    // The flag is cleared before the reload, so the tile is reloaded once for this
                    // paint.
                    if (tile.Image == null || tile.RedrawObjects)
                    {
                        tile.RedrawObjects = false;
                        tile.ReloadTile();
                    }
                    // Subtracting this control's position moves the tile from parent coordinates
                    // into this control's client coordinates.
                    pevent.Graphics.DrawImage(tile.Image, tile.Left - Left, tile.Top - Top, tile.Width, tile.Height);
                }
            }
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The control is disabled so that it takes no user input.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MapObjects
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Enabled = false;
            this.Name = "MapObjects";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Draws the overlay items for one control whose parent is a MapForm. It takes the data from
    /// that form and converts it on each call.
    /// </summary>
    public class MapToDraw
    {
        private Control control;

        public MapToDraw(Control owner)
        {
            control = owner;
        }

        /// <summary>
        /// Moves points from whole-map pixels into this control's client coordinates. This is done
        /// by hand, since libgdiplus (Mono) does not implement Graphics.TransformPoints.
        /// </summary>
        private void ToClient(Point[] points)
        {
            MapForm p = (MapForm)control.Parent;
            for (int i = 0; i < points.Length; i++)
            {
                // Example: control at (100,50), scroll (300,200), map point (500,400) gives client
                // point (100,150). The array is changed in place.
                points[i].Offset(-(control.Location.X + p.ScrollPosition.X), -(control.Location.Y + p.ScrollPosition.Y));
            }
        }

        /// <summary>
        /// Each item group is drawn over the ones before it, so measures end up on top of tracks.
        /// </summary>
        public void DrawAll(Graphics myg)
        {
            DrawTracks(myg);
            DrawWaypoints(myg);
            DrawCircles(myg);
            DrawRectangles(myg);
            DrawMeasure(myg);
        }

        public void DrawDragBM(Graphics myg)
        {
            MapForm p = (MapForm)control.Parent;

            if (p.DragBM != null)
            {
                // The drag point minus the grab offset is in the form's client space. It goes
                // through screen coordinates to reach this control's client space.
                Point mappt = new Point(p.dragMovePt.X - p.dragOffset.X, p.dragMovePt.Y - p.dragOffset.Y);

                mappt = p.PointToScreen(mappt);
                mappt = control.PointToClient(mappt);

                ColorMatrix MyColorMatrix = new ColorMatrix();
                ImageAttributes MyImageAttributes = new ImageAttributes();
                // Matrix33 scales alpha, so the dragged bitmap is drawn at half opacity.
                MyColorMatrix.Matrix33 = 0.5F;      // Alpha value
                MyImageAttributes.SetColorMatrix(MyColorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

                myg.DrawImage(p.DragBM, new Rectangle(mappt.X, mappt.Y, p.DragBM.Width, p.DragBM.Height), 0, 0, p.DragBM.Width, p.DragBM.Height, GraphicsUnit.Pixel, MyImageAttributes);
                MyImageAttributes.Dispose();
            }
        }

        public void DrawWaypoints(Graphics myg)
        {
            MapForm p = (MapForm)control.Parent;
            foreach (Track track in p.GetMyTracks())
            {
                if (track is Waypoints && track.Visible)
                {
                    // While wpEditor is shown, no stored waypoint list is drawn here; OnPaint
                    // draws the editor's list instead.
                    if (p.wpEditor == null || !p.wpEditor.Visible)
                        DrawWaypointList(myg, track.ScreenPoints, track.Points, false);
                }
            }
        }

        /// <summary>
        /// points and mappoints are read by the same index, so mappoints needs at least as many
        /// entries as points. Each pin is drawn with its bottom centre on the point.
        /// </summary>
        public void DrawWaypointList(Graphics myg, Point[] points, PointList mappoints, bool showDragPoints)
        {
            if (points == null || points.Length == 0)
                return;

            MapForm p = (MapForm)control.Parent;

            Point[] track = new Point[points.Length];
            points.CopyTo(track, 0);

            // The offset is applied to a copy of the points so that the caller's screen points
            // stay as they were.
            ToClient(track);

            int width = (int)p.settings.Track.Width;

            Int32 index = 0;

            foreach (Point pt in track)
            {
                Bitmap draw_pin = null;
                if (p.settings.Symbols.ContainsKey(mappoints[index].Symbol))
                    draw_pin = p.settings.Symbols[mappoints[index].Symbol];
                else
                    draw_pin = Resources.pin_red;

                // Example: a 20x32 pin at (100,100) fills the rectangle (90,68,20,32).
                Rectangle r = new Rectangle(pt.X - draw_pin.Width / 2, pt.Y - draw_pin.Height, draw_pin.Width, draw_pin.Height);
                myg.DrawImage(draw_pin, r);
                // Each read of a resource gives a new bitmap, so the red pin is released here.
                if (!p.settings.Symbols.ContainsKey(mappoints[index].Symbol))
                    draw_pin.Dispose();

                // Drag points are black circles as wide as the track pen, centred on each
                // waypoint.
                if (showDragPoints)
                    using (Pen pen = new Pen(Color.Black, 2))
                        myg.DrawEllipse(pen, pt.X - width / 2, pt.Y - width / 2, width, width);

                ++index;
            }
        }

        public void DrawTracks(Graphics myg)
        {
            MapForm p = (MapForm)control.Parent;
            DrawTracks(myg, p.GetMyTracks(), false);
        }

        public void DrawTracks(Graphics myg, TrackList tracks, bool showPoints)
        {
            MapForm p = (MapForm)control.Parent;

            foreach (Track track in tracks)
            {
                // Waypoint lists and hidden tracks are skipped. The track whose ID matches the one
                // open in trackEditor is also skipped while that editor is shown.
                if (!(track is Waypoints) && track.Visible && (p.trackEditor == null || !p.trackEditor.Visible || track.ID != p.trackEditor.MyTrack.ID))
                {
                    DrawTrackPoints(myg, track.ScreenPoints, Color.FromArgb(p.settings.Track.Opacity, track.Color), showPoints);
                }
            }
        }

        public void DrawCircles(Graphics myg)
        {
            MapForm p = (MapForm)control.Parent;

            Point topLeft;
            Rectangle rect;

            foreach (Circle C in p.MyCirclesScreen)
            {
                topLeft = new Point(C.Center.X, C.Center.Y);
                topLeft.X = topLeft.X - (control.Location.X + p.ScrollPosition.X);
                topLeft.Y = topLeft.Y - (control.Location.Y + p.ScrollPosition.Y);

                // The square is built around the shifted centre with sides of twice the radius, so
                // the ellipse drawn in it is the circle.
                rect = new Rectangle(topLeft.X - C.Radius, topLeft.Y - C.Radius, C.Radius * 2, C.Radius * 2);

                using (Pen pen = new Pen(Color.Black, 2))
                    myg.DrawEllipse(pen, rect);
            }
        }

        public void DrawMeasure(Graphics myg)
        {
            MapForm p = (MapForm)control.Parent;

            // The measure still being placed in the measure form is added only when that form is
            // shown and has its first point.
            bool AddLastLineFlag = (p.measureFrm != null && p.measureFrm.Visible && p.measureFrm.FirstPoint != null);

            bool AddMyMeasures = p.MyMeasuresScreen.Count > 0;

            if (AddLastLineFlag || AddMyMeasures)
            {
                // Number of points the live measure adds: 1 while only its first point is set, 2
                // once both are set.
                int lastPoints = (AddLastLineFlag ? (p.measureFrm.SecondPoint == null ? 1 : 2) : 0);

                // Stored measures fill the front of the array and the live one takes the last
                // slot.
                Measure[] ShowMeasures = new Measure[p.MyMeasuresScreen.Count + (AddLastLineFlag ? 1 : 0)];

                if (AddLastLineFlag)
                {
                    ShowMeasures[ShowMeasures.Length - 1] = new Measure(p.measureFrm.firstScreenPt, Point.Empty, p.measureFrm.txtLength.Text);
                    if (p.measureFrm.SecondPoint != null)
                    {
                        ShowMeasures[ShowMeasures.Length - 1].Point2 = p.measureFrm.secondScreenPt;
                    }
                }

                if (AddMyMeasures)
                {
                    // The list is deep-cloned before its items are copied in, since the loop below
                    // writes client coordinates into those measures.
                    List<Measure> MyMeasures = (List<Measure>)DeepClone.DC(p.MyMeasuresScreen);
                    MyMeasures.CopyTo(ShowMeasures);
                }

                // Two slots for each stored measure plus the live measure's points. Example: 2
                // stored and a live one with only its first point gives 5 slots.
                Point[] points = new Point[p.MyMeasuresScreen.Count * 2 + lastPoints];
                Int32 i = 0;
                foreach (Measure m in ShowMeasures)
                {
                    points[i] = m.Point1;
                    if (!m.Point2.IsEmpty)
                        points[i + 1] = m.Point2;

                    i += 2;
                }

                ToClient(points);

                i = 0;
                foreach (Point new_pt in points)
                {
                    // Even slots go back to Point1 and odd slots to Point2 of measure i/2.
                    if (i % 2 == 0)
                        ShowMeasures[i / 2].Point1 = new_pt;
                    else
                        ShowMeasures[i / 2].Point2 = new_pt;

                    ++i;
                }

                // One blue pin bitmap is read once, drawn at every point, then released.
                Bitmap draw_pin_blue = Resources.pin_blue;

                foreach (Point measurePt in points)
                {
                    Rectangle r = new Rectangle(measurePt.X - draw_pin_blue.Width / 2, measurePt.Y - draw_pin_blue.Height, draw_pin_blue.Width, draw_pin_blue.Height);
                    myg.DrawImage(draw_pin_blue, r);
                }
                draw_pin_blue.Dispose();

                foreach (Measure m in ShowMeasures)
                {
                    // Only measures with both ends get a line and a length label.
                    if (!m.Point2.IsEmpty)
                    {
                        using (Pen pen = new Pen(Color.Black, 2))
                            myg.DrawLine(pen, m.Point1, m.Point2);

                        Int32 difXPix = m.Point2.X - m.Point1.X;
                        Int32 difYPix = m.Point2.Y - m.Point1.Y;
                        // The angle is folded into -90 to 90 degrees so the label never reads
                        // upside down. Example: dx -100, dy -100 gives -135, which becomes 45.
                        float angle = (float)(Math.Atan2(difYPix, difXPix) * 180 / Math.PI);
                        if (angle > 90)
                            angle -= 180;
                        if (angle < -90)
                            angle += 180;

                        Font font = new Font(FontFamily.GenericSansSerif, 16);
                        PointF midPoint = new PointF((float)(m.Point1.X + difXPix / 2.0), (float)(m.Point1.Y + difYPix / 2.0));
                        string kmText = m.Label + " km";

                        // The origin moves to the line's midpoint and rotates with the line, so
                        // the label is centred just above it. The reset stops the rotation from
                        // affecting later drawing.
                        myg.TranslateTransform(midPoint.X, midPoint.Y);
                        myg.RotateTransform(angle);

                        SizeF textSize = myg.MeasureString(kmText, font);
                        myg.DrawString(kmText, font, Brushes.Black, -textSize.Width / 2, -textSize.Height);

                        myg.ResetTransform();

                        font.Dispose();
                    }
                }
            }
        }

        public void DrawRectangles(Graphics myg)
        {
            MapForm p = (MapForm)control.Parent;

            Point topLeft;
            Rectangle rect;

            foreach (Rectangle R in p.MyRectanglesScreen)
            {
                // The rectangle keeps its size and only its corner is moved into client
                // coordinates.
                topLeft = new Point(R.Location.X - control.Location.X - p.ScrollPosition.X, R.Location.Y - control.Location.Y - p.ScrollPosition.Y);

                rect = new Rectangle(topLeft, R.Size);

                // The fill uses alpha 128, so the map shows through, and the red outline marks the
                // edge.
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(128, Color.Red)))
                    myg.FillRectangle(brush, rect);
                using (Pen pen = new Pen(Color.Red, 1))
                    myg.DrawRectangle(pen, rect);
            }
        }

        public void DrawTrackPoints(Graphics myg, Point[] track, Color c)
        {
            DrawTrackPoints(myg, track, c, false);
        }

        public void DrawTrackPoints(Graphics myg, Point[] track, Color c, bool showPoints)
        {
            // DrawLines needs at least two points, so a track with a single point draws nothing.
            if (control.Parent is MapForm && track != null && track.Length > 1)
            {
                MapForm p = (MapForm)control.Parent;

                Point[] trackPts = new Point[track.Length];
                track.CopyTo(trackPts, 0);

                ToClient(trackPts);

                int width = (int)p.settings.Track.Width;

                using (Pen pen = new Pen(c, width))
                    myg.DrawLines(pen, trackPts);

                if (showPoints)
                {
                    // A marker is drawn only where the point lies farther than the pen width from
                    // the last marked point, which thins out dense markers. Since prev starts at
                    // (0,0), the first point is marked unless it lies within that distance of the
                    // origin.
                    Point prev = new Point(0, 0);
                    foreach (Point pt in trackPts)
                    {
                        double pointDist = Math.Sqrt(Math.Pow(pt.X - prev.X, 2) + Math.Pow(pt.Y - prev.Y, 2));
                        if (pointDist > width)
                        {
                            // The marker is white on a black track and black on any other colour,
                            // so it stays visible.
                            using (Pen pen = new Pen(c.Equals(Color.Black) ? Color.White : Color.Black, 2))
                                myg.DrawEllipse(pen, pt.X - width / 2, pt.Y - width / 2, width, width);
                            prev = pt;
                        }
                    }
                }
            }
        }

        public void HilightPoint(Graphics myg, Point pp, Bitmap bm)
        {
            if (control.Parent is MapForm && !pp.IsEmpty)
            {
                MapForm p = (MapForm)control.Parent;

                Point relativeWaypointPt = pp;
                relativeWaypointPt.X = relativeWaypointPt.X - (control.Location.X + p.ScrollPosition.X);
                relativeWaypointPt.Y = relativeWaypointPt.Y - (control.Location.Y + p.ScrollPosition.Y);

                Rectangle r = new Rectangle(relativeWaypointPt.X - bm.Width / 2, relativeWaypointPt.Y - bm.Height, bm.Width, bm.Height);
                myg.DrawImage(bm, r);

                // The passed bitmap is disposed after drawing, so callers must not reuse it. It
                // stays undisposed when nothing is drawn.
                bm.Dispose();
            }
        }
    }
}
