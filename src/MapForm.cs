/*
 * Shows a scrollable map built from tile controls (MapPictureBox) laid out on the form, with the
 * MapObjects overlay on top for tracks, waypoints, circles, measures, tile rectangles and the goto
 * marker. Every map-to-screen conversion goes through settings.GetProdScale(), so a scale or area
 * change must be followed by BuildMap and BuildGraphs, which Rebuild does while recentring on
 * currentMapPosition. The mouse handlers share press, drag and selection fields: a press picks the
 * nearest track point, a move drags either that point (when an editor is open) or a tile snapshot,
 * and a release finishes the point move, adds a clicked point, or scrolls and shifts the map area
 * by whole tiles. Editor dialogs work on a deep-copied MyTrackWorkingCopy that replaces MyTracks
 * only when committed. Tile fetching runs on background workers that walk the visible tiles
 * through ListTiles with a TileFunc callback.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace MapTo
{
	public partial class MapForm : Form
	{
		/// <summary>
		/// Replaced as a whole in OnLoad and OnShowSettings; its current production scale decides
		/// every conversion between map units and pixels.
		/// </summary>
		public Settings settings { get; set; }

		/// <summary>
		/// A position in whole-map pixels, that is a client point plus ScrollPosition; it is set on
		/// press, on wheel and before a settings change.
		/// </summary>
		private Point currentMouseClickLocation = new Point(0, 0);	// ScreenCoordinate
		/// <summary>
		/// The map coordinate of that same point. Rebuild centres on it, and new route, waypoint,
		/// measure and circle points, the clipboard text and the external map links use it.
		/// </summary>
		private Point currentMapPosition = new Point(0, 0);			// MapCoordinate

		/// <summary>
		/// Index of the chosen track in MyTracks or in the working copy, -1 for none. In new-track
		/// edit mode it is set to 1 only to mark a selection, and for the waypoint editor it holds
		/// the waypoints' ID.
		/// </summary>
		private int selectedTrackIndex = -1;
		/// <summary>
		/// Index of the chosen point inside that track, -1 for none.
		/// </summary>
		private int selectedTrackPoint = -1;
		/// <summary>
		/// Pixel size of the tile grid that BuildMap last laid out; the release handler compares
		/// the scroll position against it to decide when to shift the map area.
		/// </summary>
		private Size currentMapSize = new Size(0, 0);

		/// <summary>
		/// Overlay objects are kept in map coordinates here; BuildGraphs derives the matching
		/// *Screen lists from them at the current scale.
		/// </summary>
		private List<Measure> MyMeasuresMap { get; set; }
		private List<Rectangle> MyRectanglesMap { get; set; }
		private List<Circle> MyCirclesMap { get; set; }
		/// <summary>
		/// BuildGraphs renumbers each track's ID to its position in this list, so IDs and indexes
		/// agree after every rebuild.
		/// </summary>
		private TrackList MyTracks { get; set; }
		/// <summary>
		/// Deep clones of MyTracks that the editors change; CommitWorkingCopyOfTracks copies them
		/// back.
		/// </summary>
		public TrackList MyTrackWorkingCopy { get; set; }
		public List<Measure> MyMeasuresScreen { get; set; }
		public List<Rectangle> MyRectanglesScreen { get; set; }
		public List<Circle> MyCirclesScreen { get; set; }
		/// <summary>
		/// Whole-map pixel position of the highlighted point; Point.Empty means that nothing is
		/// highlighted.
		/// </summary>
		public Point MyHilightPointScreen { get; set; }

		/// <summary>
		/// Offset of the visible client area inside the tile grid; each tile is placed at its
		/// AbsoluteLocation minus this value.
		/// </summary>
		public Point ScrollPosition { get; set; }
		/// <summary>
		/// Screen point of the last press; the move and release handlers measure drag distance
		/// against it.
		/// </summary>
		private Point mouseDownPt = new Point(0, 0);
		public Point dragDownPt = new Point(0, 0);
		/// <summary>
		/// Client point of the current drag position, used to place the dragged tile snapshot and
		/// the moved track point.
		/// </summary>
		public Point dragMovePt = new Point(0, 0);
		public Point mouseHoverPt = new Point(0, 0);
		/// <summary>
		/// Pointer offset from the sender's location when a view drag starts; the snapshot is drawn
		/// at dragMovePt minus this offset.
		/// </summary>
		public Point dragOffset = new Point(0, 0);
		private System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();
		/// <summary>
		/// Snapshot of the tile under the pointer during a view drag; when it is not null a view
		/// drag is in progress, and the release handler disposes it.
		/// </summary>
		public Bitmap DragBM = null;

		/// <summary>
		/// Command-line arguments, handed to Settings in OnLoad.
		/// </summary>
		private string[] args;
		/// <summary>
		/// These dialog fields can still point to closed forms, so checks test Visible as well as
		/// null.
		/// </summary>
		public NewTrackForm newTrackForm;
		public TrackEditor trackEditor;
		public WPEditor wpEditor;
		public FrmMeasure measureFrm;

		/// <summary>
		/// Map point of the last goto marker, Point.Empty for none; BuildGraphs converts it into
		/// gotoPositionScreen.
		/// </summary>
		public Point gotoPosition = Point.Empty;
		public Point gotoPositionScreen = Point.Empty;
		public MapObjects MapObjects;
		/// <summary>
		/// Called by ListTiles for each tile it selects; returning false stops the walk.
		/// </summary>
		public delegate bool TileFunc(Point mapPoint, MapPictureBox box, ProdScale scale);
		/// <summary>
		/// Written by the zoom thread and read on the UI thread, so it is volatile.
		/// </summary>
		private volatile bool isZooming = false;

		/// <summary>
		/// InitializeComponent creates the controls and menus that the other members use, so it
		/// runs first; the wheel handler is attached here in code.
		/// </summary>
		public MapForm()
		{
			this.InitializeComponent();
			G.Init();
			MouseWheel += OnMouseWheel;
		}

		public MapForm(string[] args) : this()
		{
			this.args = args;
		}

		/// <summary>
		/// On a right click the three per-track submenus are rebuilt from MyTracks each time, so
		/// their numbering always matches the current list order.
		/// </summary>
		private void OnMouseClick(object sender, MouseEventArgs e)
		{
			if(sender is Control && e.Button == MouseButtons.Right){
				Control parent = (Control)sender;
				allRoutesTracksToolStripMenuItem.DropDownItems.Clear();
				showHideToolStripMenuItem.DropDownItems.Clear();
				removeFromMapToolStripMenuItem.DropDownItems.Clear();
				// Item texts start with a 1-based number followed by ". "; the click handlers
				// parse this prefix back into a list index, so the format must be kept.
				int index = 1;
				foreach(Track track in MyTracks){
					string str = "";
					ToolStripMenuItem item = new ToolStripMenuItem();
					item.Click += allTracksToolStripMenuItem_Click;
					str = index + ". ";
					index++;
					str = str + track.GetTypeAsString() + ": " + track.TrackName;
					item.Text = str;
					allRoutesTracksToolStripMenuItem.DropDownItems.Add(item);

					item = new ToolStripMenuItem();
					item.Checked = track.Visible;
					item.Click += showHideToolStripMenuItem_Click;
					item.Text = str;
					showHideToolStripMenuItem.DropDownItems.Add(item);

					item = new ToolStripMenuItem();
					item.Click += removeFromMapToolStripMenuItem_Click;
					item.Text = str;
					removeFromMapToolStripMenuItem.DropDownItems.Add(item);
				}
				menu.Show(parent.PointToScreen(e.Location));
				// The label shows the north value (Y) before the east value (X), the same order
				// the clipboard copy uses.
				currentPositionToolStripMenuItem.Text = "N " + currentMapPosition.Y + " E " + currentMapPosition.X;
			}
			// These lines run for every button, so the submenus are disabled whenever there are no
			// tracks.
			allRoutesTracksToolStripMenuItem.Enabled = MyTracks.Count > 0;
			showHideToolStripMenuItem.Enabled = MyTracks.Count > 0;
			removeFromMapToolStripMenuItem.Enabled = MyTracks.Count > 0;
		}

		/// <summary>
		/// Wheel steps are ignored while a zoom is still in its one-second hold. Otherwise the
		/// pointer's map position becomes the centre for the Rebuild that the zoom thread triggers.
		/// </summary>
		private void OnMouseWheel(object sender, MouseEventArgs e)
		{
			if (isZooming) {
				return;	// until the user waited after zooming...
			}
			isZooming = true;
			Control parent = (Control)sender;
			Point pt = parent.PointToScreen(e.Location);
			pt = PointToClient(pt);
			// Client point plus scroll gives whole-map pixels; ClientLocationToMapLocation then
			// turns those into map units at the scale still in use.
			currentMouseClickLocation = new Point(pt.X + ScrollPosition.X, pt.Y + ScrollPosition.Y);
			currentMapPosition = settings.GetProdScale().ClientLocationToMapLocation(currentMouseClickLocation);

			// The zoom runs on its own thread so that its one-second sleep does not block the UI;
			// the boxed wheel delta is the thread argument.
			Thread t = new Thread(new ParameterizedThreadStart(Zoom));
			t.Start(e.Delta);
		}

		/// <summary>
		/// Rebuild detects that it is off the UI thread and marshals itself there, so the whole
		/// redraw still happens on the UI thread.
		/// </summary>
		private void Zoom(object inOut) {
			// A zero delta changes nothing but still holds the gate for one second.
			// The scale is changed on the UI thread, where the handlers read it.
			if ((int)inOut > 0) {
				Invoke(new MethodInvoker(settings.ZoomIn));
				Rebuild();
			} else if ((int)inOut < 0) {
				Invoke(new MethodInvoker(settings.ZoomOut));
				Rebuild();
			}
			Thread.Sleep(1000);
			isZooming = false;
		}

		/// <summary>
		/// Returns the index of the track with the point nearest to currentMapPosition within its
		/// snap radius, or -1, and also sets selectedTrackIndex. Example: a point 5 units away in
		/// track 0 and one 3 units away in track 2 give 2.
		/// </summary>
		private int FindTrack(Point currentMapPosition, out int selPoint)
		{
			selPoint = -1;
			int dist = int.MaxValue;
			int point = -1;	
			int index = -1;
			ProdScale scale = settings.GetProdScale();
			// Snap radius for tracks and routes is the drawn line width in pixels, converted to
			// map units at the current scale.
			int snapLength = scale.ToMap((int)Math.Ceiling(settings.Track.Width));
			// Waypoint snap radius is a fixed 16 or 8 pixels depending on CompatibilityMode,
			// converted to map units.
			int snapLengthWP = settings.GetProdScale().ToMap(settings.CompatibilityMode ? 16 : 8);
			int trackIndex = -1;
			foreach (Track track in MyTracks) {
				trackIndex++;
				int currSnapLength = track is Waypoints ? snapLengthWP : snapLength;
				Track currTrack = track;
				// While the track editor shows this track, its edited copy is searched, so points
				// that were moved there are hit at their new places.
				if (!(track is Waypoints) && trackEditor != null && trackEditor.Visible && currTrack.ID == trackEditor.MyTrack.ID) {
					currTrack = trackEditor.MyTrack;
				}
				// dist is shared across all tracks by ref, so a later track wins only when
				// strictly closer. Waypoint targets are shifted to the pin only while the waypoint
				// editor is closed.
				int res = FindTrackPoint(currTrack, currSnapLength, ref dist, track is Waypoints && (wpEditor == null || !wpEditor.Visible));
				if (res != -1) {
					index = trackIndex;
					point = res;
				}
			}
			// dist stays at int.MaxValue only when no point lay within snap distance.
			if (dist < int.MaxValue) {
				if (index != -1) {
					selectedTrackIndex = index;
					selPoint = point;
					return index;
				}
			}
			return -1;
		}

		/// <summary>
		/// Returns the index of the point in s nearest to the currentMapPosition field, measured in
		/// whole map units (floored Euclidean). A point counts only when it is strictly nearer than
		/// minDist and within snapLength, and minDist is then lowered so callers can chain tracks.
		/// Example: snapLength 20 and distances 25, 12, 18 give index 1 with minDist 12. Returns -1
		/// when no point beats the incoming minDist.
		/// </summary>
		public int FindTrackPoint(Track s, int snapLength, ref int minDist, bool wpBox)
		{
			int curr = 0;
			int minIndex = -1;
			foreach (MapPoint pt in s.Points) {
				MapPoint target = pt;
				if (wpBox) {
					// For waypoint boxes the target moves north by the pin size (16 or 8 pixels in
					// map units), so hits fall on the drawn pin and not on its foot.
					target = new MapPoint(pt.type, pt.X, pt.Y + settings.GetProdScale().ToMap(settings.CompatibilityMode ? 16 : 8));
				}
				int dist = (int)Math.Floor(Math.Sqrt(Math.Pow(currentMapPosition.X-target.X, 2) +
						      Math.Pow(currentMapPosition.Y-target.Y, 2)));
				if (dist < minDist && dist <= snapLength) {
					minIndex = curr;
					minDist = dist;
				}
				curr++;
			}
			return minIndex;
		}

		/// <summary>
		/// Records the press, converts it to whole-map pixels and a map position, then picks a
		/// selection. New-track edit mode comes first, then the waypoint editor, then all tracks;
		/// with the new-track dialog open outside edit mode nothing is selected.
		/// </summary>
		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			if(sender is MapPictureBox){
				MapPictureBox parent = (MapPictureBox)sender;
				Point pt = parent.PointToScreen(e.Location);
				dragMovePt = PointToClient(pt);
				dragDownPt = dragMovePt = pt;	
				Point clientPt = PointToClient(pt);
				// Client point plus ScrollPosition gives whole-map pixels, which
				// ClientLocationToMapLocation then converts.
				currentMouseClickLocation = new Point(clientPt.X + ScrollPosition.X, clientPt.Y + ScrollPosition.Y);
				currentMapPosition = settings.GetProdScale().ClientLocationToMapLocation(currentMouseClickLocation);
			}
			// The previous selection survives a press only while the track editor is visible.
			if(trackEditor == null || !trackEditor.Visible){
				selectedTrackIndex = -1;
			}

			ProdScale scale   = settings.GetProdScale();
			int snapLength = scale.ToMap((int)Math.Ceiling(settings.Track.Width));
			int snapLengthWP = settings.GetProdScale().ToMap(settings.CompatibilityMode ? 16 : 8);
			selectedTrackPoint = -1;
			if (newTrackForm != null && newTrackForm.Visible && newTrackForm.cbEditMode.Checked) {
				int minDist = Int32.MaxValue;
				int point = FindTrackPoint(newTrackForm.NewTrack, snapLength, ref minDist, false);
				if (point != -1) {
					// 1 here marks a point chosen in the new track, not an index into MyTracks.
					selectedTrackIndex = 1;
					selectedTrackPoint = point;
				}

			} else if (wpEditor != null && wpEditor.Visible) {
				int minDist = Int32.MaxValue;
				if (wpEditor.MyWaypoints.Points.Count > 0) {
					int point = FindTrackPoint(wpEditor.MyWaypoints, snapLengthWP, ref minDist, false);
					if (point != -1) {
						// The waypoints' ID equals their list index because BuildGraphs renumbers
						// IDs by position.
						selectedTrackIndex = wpEditor.MyWaypoints.ID;
						selectedTrackPoint = point;						
					}
				}

			} else if (newTrackForm == null || !newTrackForm.Visible) {
				// FindTrack looks at the currentMapPosition field that was set above.
				selectedTrackIndex = FindTrack(currentMapPosition, out selectedTrackPoint);
			}
			// Editing from the context menu is offered only when a track point lies under the
			// pointer.
			editTrackToolStripMenuItem.Enabled = (MyTracks.Count > 0) && (selectedTrackIndex != -1);
			if(e.Button == MouseButtons.Left){
				Control parent = (Control)sender;
				mouseDownPt = parent.PointToScreen(e.Location);
				// The track editor gets the selection only when the selected track is the one it
				// is editing.
				if (selectedTrackIndex != -1 && trackEditor != null && trackEditor.Visible && selectedTrackPoint > -1 &&
					selectedTrackIndex == trackEditor.MyTrack.ID) {
					trackEditor.SetSelection(selectedTrackPoint);
				}
				if (selectedTrackIndex != -1 && newTrackForm != null && newTrackForm.Visible && newTrackForm.cbEditMode.Checked) {
					newTrackForm.SetSelection(selectedTrackPoint);
				}
				if (selectedTrackIndex != -1 && wpEditor != null && wpEditor.Visible) {
					wpEditor.SetSelection(selectedTrackPoint);
				}
			}
		}

		/// <summary>
		/// Handles hover tooltips, dragging a selected point in an open editor, and dragging the
		/// view using a snapshot of the tile under the pointer.
		/// </summary>
		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			Control parent = (Control)sender;
			// Each move switches the tooltip timer off and, while no button is down, on again, so
			// the tooltip appears only after the pointer rests for one timer interval.
			if(TooltipTimer.Enabled){
				TooltipTimer.Enabled = false;
			}
			if(sender is Control && e.Button == 0){
				if(trackEditor == null || !(trackEditor.MyTrack is Waypoints)){
                    mouseHoverPt = ((Control)sender).PointToScreen(e.Location);
					mouseHoverPt = PointToClient(mouseHoverPt);
					TooltipTimer.Enabled = true;
				}
			}
			Point pointScreen = parent.PointToScreen(e.Location);
			bool drag = false;
			// The pointer must move more than 10 pixels from the press before the gesture counts
			// as a drag and not a click. Both points are screen points.
			if (Math.Sqrt(Math.Pow(pointScreen.X - mouseDownPt.X, 2) + Math.Pow(pointScreen.Y - mouseDownPt.Y, 2)) > 10) {
				drag = true;
			}
			// Point and snapshot dragging only react to left-button moves reported by a tile.
			if (e.Button == MouseButtons.Left && sender is MapPictureBox) {
				if (DragBM != null) {
					if (drag) {
						Cursor = Cursors.SizeAll;
						// The snapshot's old and new rectangles are both invalidated, so it is
						// erased at the old place and drawn at the new one; Update paints at once.
						Invalidate(new Rectangle(new Point(dragMovePt.X - dragOffset.X, dragMovePt.Y - dragOffset.Y), DragBM.Size), true);
						dragMovePt = PointToClient(pointScreen);
						Invalidate(new Rectangle(new Point(dragMovePt.X - dragOffset.X, dragMovePt.Y - dragOffset.Y), DragBM.Size), true);
						Update();
					}
				}
				// A selected point follows the pointer only while one of the editors is open; each
				// visible editor receives the new position.
				if (selectedTrackIndex != -1) {
					if ((wpEditor != null && wpEditor.Visible) || (trackEditor != null && trackEditor.Visible) || (newTrackForm != null && newTrackForm.Visible && newTrackForm.cbEditMode.Checked)) {
						Point point = PointToClient(pointScreen);
						if (drag) {
							dragMovePt = point;
							Point pt2 = new Point(dragMovePt.X, dragMovePt.Y);
							pt2.Offset(ScrollPosition);
							if (trackEditor != null && trackEditor.Visible) {
								trackEditor.MovePoint(pt2);
							}
							if (newTrackForm != null && newTrackForm.Visible) {
								newTrackForm.MovePoint(pt2);
							}
							if (wpEditor != null && wpEditor.Visible) {
								wpEditor.MovePoint(pt2);
							}
						}
					}
				}
			}
			// A view drag starts only when no track is selected and no snapshot exists yet; the
			// tile under the pointer is copied into DragBM once, and later moves just reposition
			// it.
			if (selectedTrackIndex == -1)
				if (DragBM == null)
					if (e.Button == MouseButtons.Left)
						if (drag) {
							Cursor = Cursors.SizeAll;
							dragMovePt = PointToClient(pointScreen);
							Control tileBox = FindMapBoxAtPoint(dragMovePt);
							if (tileBox != null) {
								DragBM = new Bitmap(tileBox.Width, tileBox.Height);
								tileBox.DrawToBitmap(DragBM,
								new Rectangle(0, 0, DragBM.Width, DragBM.Height));
								// dragOffset is measured from the sender's location, which keeps
								// the pointer at the same spot on the snapshot.
								dragOffset = new Point(dragMovePt.X - parent.Location.X, dragMovePt.Y - parent.Location.Y);
								Invalidate(parent.Bounds, true);
							}
							Update();
						}
		}

		/// <summary>
		/// Hands a mouse event of the form on to the tile under the pointer, with the location made
		/// relative to that tile, and tells whether there was one. Mono hands the mouse input of the
		/// disabled MapObjects overlay to the form; Windows delivers it to the tile.
		/// </summary>
		private bool HandToTile(MouseEventArgs e, MouseEventHandler handler)
		{
			MapPictureBox tile = FindMapBoxAtPoint(e.Location);
			if (tile == null) {
				return false;
			}
			// Example: a form point (300, 200) over a tile at (256, 128) reaches the handler as
			// (44, 72) with the tile as sender.
			handler(tile, new MouseEventArgs(e.Button, e.Clicks, e.X - tile.Left, e.Y - tile.Top, e.Delta));
			return true;
		}

		/// <summary>
		/// Down and up are forwarded after base runs; the designer wires no form-level handler for
		/// them, so nothing runs twice.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			HandToTile(e, OnMouseDown);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			HandToTile(e, OnMouseUp);
		}

		/// <summary>
		/// The designer wires the form's MouseMove to the same handler, so base runs only when no
		/// tile took the event; otherwise the handler would run twice.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (!HandToTile(e, OnMouseMove)) {
				base.OnMouseMove(e);
			}
		}

		/// <summary>
		/// Same as for moves: the form's MouseClick event also reaches OnMouseClick, so base runs
		/// only when no tile is under the pointer.
		/// </summary>
		protected override void OnMouseClick(MouseEventArgs e)
		{
			if (!HandToTile(e, OnMouseClick)) {
				base.OnMouseClick(e);
			}
		}

		/// <summary>
		/// Returns the first tile whose bounds contain p in client coordinates, or null over empty
		/// space.
		/// </summary>
		private MapPictureBox FindMapBoxAtPoint(Point p)
		{
			MapPictureBox mapBox = null;
			foreach (Control ctl in Controls) {
				if (ctl is MapPictureBox) {
					if (ctl.Bounds.Contains(p)) {
						mapBox = (MapPictureBox)ctl;
						break;
					}
				}
			}
			return mapBox;
		}

		/// <summary>
		/// Matches the tile's image path without regard to case; BuildMap uses it to reuse existing
		/// tiles and the fetch code uses it to find a tile's control.
		/// </summary>
		private MapPictureBox FindMapBoxByPath(string p)
		{
			MapPictureBox mapBox = null;
			foreach (Control ctl in Controls) {
				if (ctl is MapPictureBox) {
					if(((MapPictureBox)ctl).ImageFileName.Equals(p, StringComparison.OrdinalIgnoreCase)){
						mapBox = (MapPictureBox)ctl;
						break;
					}
				}
			}
			return mapBox;
		}

		/// <summary>
		/// Ends a press: a drag is more than 10 screen pixels from the press point. A point drag in
		/// an editor only refreshes the highlight, a tiny move counts as a click that adds a point,
		/// and a view drag scrolls.
		/// </summary>
		private void OnMouseUp(object sender, MouseEventArgs e)
		{
			Control parent = (Control)sender;
			Cursor = Cursors.Default;
			Point pt = parent.PointToScreen(e.Location);
			int xDiff = mouseDownPt.X-pt.X;
			int yDiff = mouseDownPt.Y-pt.Y;
			bool drag = false;
			if (Math.Sqrt(xDiff*xDiff + yDiff*yDiff) > 10) {
				drag = true;
			}
			// Only left-button releases change anything; for other buttons the handler just resets
			// the cursor.
			if (e.Button == MouseButtons.Left) {
				// After a point drag in an editor the moved point is highlighted again and the
				// method returns, so the view does not scroll as well.
				if (drag && selectedTrackIndex != -1) {
					if ((trackEditor != null && trackEditor.Visible) || (newTrackForm != null && newTrackForm.Visible && newTrackForm.cbEditMode.Checked) ||
					    (wpEditor != null && wpEditor.Visible)) {
						RemoveHilightPoint();
						if ((trackEditor != null && trackEditor.Visible)) {
							HilightPoint(trackEditor.GetSelectedPoint());
						}
						if (newTrackForm != null && newTrackForm.Visible) {
							HilightPoint(newTrackForm.GetSelectedPoint());
						}
						if (wpEditor != null && wpEditor.Visible) {
							HilightPoint(wpEditor.GetSelectedPoint());
						}
						Invalidate(true);
						DrawMapobjects();
						return;
					}
				}
				// Removes the view-drag snapshot and invalidates both the area around the last
				// drag position and the area around the release point.
				if (DragBM != null) {
					Size s = DragBM.Size;
					Invalidate(new Rectangle(new Point(dragMovePt.X - 150, dragMovePt.Y - 150), s), true);
					Point releasePt = PointToClient(pt);
					DragBM.Dispose();
					DragBM = null;
					Invalidate(new Rectangle(new Point(releasePt.X - 150, releasePt.Y - 150), s), true);
					Update();
				}
				// A click is a move of under 2 pixels on each axis; it adds a route point, a
				// waypoint or a measure end, depending on which dialog is open.
				if (Math.Abs(xDiff) < 2 && Math.Abs(yDiff) < 2) {
					if (newTrackForm != null && newTrackForm.Visible && !newTrackForm.cbEditMode.Checked && e.Button == MouseButtons.Left) {
						newTrackForm.AddNewPoint(new MapPoint(currentMapPosition, MapPoint.Element.ROUTE, 0));
					} else if (wpEditor != null && wpEditor.Visible && wpEditor.cbNewPoint.Checked && e.Button == MouseButtons.Left) {
						wpEditor.AddNewPoint(new MapPoint(currentMapPosition, MapPoint.Element.WAYPOINT, 0));
					} else if (measureFrm != null && measureFrm.Visible) {
						// The first click sets FirstPoint and the second sets SecondPoint; further
						// clicks are ignored until both are cleared again.
						if (measureFrm.FirstPoint == null && measureFrm.SecondPoint == null) {
							measureFrm.FirstPoint = new MapPoint(currentMapPosition, MapPoint.Element.WAYPOINT, 0);
						} else if (measureFrm.FirstPoint != null && measureFrm.SecondPoint == null) 
						{
							measureFrm.SecondPoint = new MapPoint(currentMapPosition, MapPoint.Element.WAYPOINT, 0);						
						}
					}
				}
				// The view moves by press minus release, so dragging right scrolls left. When the
				// scroll passes an edge of the built grid, the map area moves by whole tiles and
				// the scroll is corrected by the same number of pixels.
				if (drag) {
					Point scroll = ScrollPosition;
					scroll.X += xDiff;
					scroll.Y += yDiff;
					ScrollPosition = scroll;
					ProdScale currentScale = settings.GetProdScale();
					bool rebuildMap = false;
					// Example: grid height 768, window height 600, tile height 256 and scroll.Y
					// 300 give (300 - 768 + 600) / 256 + 1 = 1 tile; the area moves one tile south
					// and scroll.Y becomes 44. At the southern border the scroll is clamped
					// instead.
					if (scroll.Y > currentMapSize.Height - Size.Height) {
						int noTiles = ((scroll.Y - currentMapSize.Height + Size.Height) / currentScale.MapScale.TileHeightPixels) + 1;
						if (currentScale.MapArea.Bottom > settings.Borders.Bottom) {
							MoveMapAreaVert(-noTiles);
							rebuildMap = true;
							scroll.Y -= currentScale.MapScale.TileHeightPixels * noTiles;
						} else {
							scroll.Y = currentMapSize.Height - Size.Height;
						}
					}
					// Past the east edge the area moves east while it is still inside
					// settings.Borders; otherwise the scroll is clamped to the last column.
					if (scroll.X > currentMapSize.Width - Size.Width) {
						int noTiles = (scroll.X - currentMapSize.Width + Size.Width) / currentScale.MapScale.TileWidthPixels + 1;
						if (currentScale.MapArea.Right < settings.Borders.Right) {
							MoveMapAreaHoriz(noTiles);
							rebuildMap = true;
							scroll.X -= currentScale.MapScale.TileWidthPixels * noTiles;
						} else {
							scroll.X = currentMapSize.Width - Size.Width;
						}
					}
					// Before the west edge the area moves west by enough tiles to bring scroll.X
					// back to zero or above, or is clamped at the border.
					if (scroll.X < 0) {
						int noTiles = -scroll.X / currentScale.MapScale.TileWidthPixels + 1;
						if (currentScale.MapArea.Left > settings.Borders.Left) {
							MoveMapAreaHoriz(-noTiles);
							rebuildMap = true;
							scroll.X += currentScale.MapScale.TileWidthPixels * noTiles;
						} else {
							scroll.X = 0;
						}
					}
					if (scroll.Y < 0) {
						int noTiles = (-scroll.Y / currentScale.MapScale.TileHeightPixels) + 1;
						if (currentScale.MapArea.Top < settings.Borders.Top) {
							MoveMapAreaVert(noTiles);
							rebuildMap = true;
							scroll.Y += currentScale.MapScale.TileHeightPixels * (noTiles);
						} else {
							scroll.Y = 0;
						}
					}
					// The map is rebuilt once, after all four edges have been checked; ScrollTo
					// then places the tiles at the corrected scroll.
					if (rebuildMap) {
						ProdScale currenScale = settings.GetProdScale();
						BuildMap(currenScale.MapArea);
						BuildGraphs(false);
					}
					ScrollPosition = scroll;
					ScrollTo();
					DrawMapobjects();		
				}
			}
		}

		/// <summary>
		/// Moves the area north for positive noTiles (map Y grows north) by tile height in map
		/// units times noTiles, rounded away from zero, then lets CheckBorders correct the result.
		/// </summary>
		private void MoveMapAreaVert(int noTiles)
		{
			ProdScale currenScale = settings.GetProdScale();
			// Top and Bottom move by the same rounded amount, so the area's height stays the same
			// before CheckBorders.
			currenScale.MapArea.Top += (int)Math.Round(currenScale.MapScale.TileHeightNS * noTiles, MidpointRounding.AwayFromZero);
			currenScale.MapArea.Bottom += (int)Math.Round(currenScale.MapScale.TileHeightNS * noTiles, MidpointRounding.AwayFromZero);
			currenScale.MapArea = settings.CheckBorders(currenScale.MapArea, settings.GetScaleName());
		}

		/// <summary>
		/// Moves the area east for positive noTiles by tile width in map units, with the same
		/// rounding and border check as the vertical move.
		/// </summary>
		private void MoveMapAreaHoriz(int noTiles)
		{
			ProdScale currScale = settings.GetProdScale();
			currScale.MapArea.Left += (int)Math.Round(currScale.MapScale.TileWidthEW * noTiles, MidpointRounding.AwayFromZero);
			currScale.MapArea.Right += (int)Math.Round(currScale.MapScale.TileWidthEW * noTiles, MidpointRounding.AwayFromZero);
			currScale.MapArea = settings.CheckBorders(currScale.MapArea, settings.GetScaleName());
		}

		delegate void RebuildFunc();
		/// <summary>
		/// Recentres the current scale's map area on currentMapPosition, rebuilds tiles and screen
		/// objects, scrolls so that position sits at the window centre, and updates the title.
		/// </summary>
		private void Rebuild()
		{
			// Called from the zoom and fetch threads too, so it runs itself again on the UI thread
			// when needed.
			if (InvokeRequired) {
				RebuildFunc d = new RebuildFunc(Rebuild);
				Invoke(d);
				return;
			}
			this.Cursor = Cursors.WaitCursor;
			ProdScale currentProd = settings.GetProdScale();
			MapScale currentScale = settings.GetScale();
			// CalcMapCenter gives the area around the new centre, and BuildMap then normalises it
			// to the scale's grid.
			currentProd.MapArea = settings.CalcMapCenter(currentMapPosition);
			MapObjects.Bounds = ClientRectangle;
			BuildMap(currentProd.MapArea);
			BuildGraphs(true);
			// Must come after BuildMap, because CenterMapPosition measures from the area that
			// BuildMap stored.
			ScrollPosition = CenterMapPosition(currentMapPosition);
			ScrollTo();
			this.Text = "MapTo " + Application.ProductVersion + " " + settings.GetProdScale().MapProducer.Producer + " " + settings.GetScaleName();
			this.Cursor = Cursors.Default;
			DrawMapobjects();
		}

		/// <summary>
		/// Removes every tile from the form so that the next BuildMap creates each tile anew.
		/// </summary>
		private void RemoveMapTiles()
		{
			List<MapPictureBox> tiles = new List<MapPictureBox>();
			foreach (Control ctl in Controls) {
				if (ctl is MapPictureBox) {
					tiles.Add((MapPictureBox)ctl);
				}
			}
			// Tiles are first collected into a list, because removing controls while enumerating
			// Controls would change the collection being enumerated.
			foreach (MapPictureBox mapBox in tiles) {
				Controls.Remove(mapBox);
			}
		}

		/// <summary>
		/// Regenerates every screen list from its map list at the current scale and rebuilds each
		/// track's screen points; it must follow any scale or area change. Screen positions are
		/// whole-map pixels, with the scroll subtracted when drawing.
		/// </summary>
		public void BuildGraphs(bool reloadTiles)
		{
			MyCirclesScreen.Clear();
			MyRectanglesScreen.Clear();
			MyMeasuresScreen.Clear();
			RemoveHilightPoint();
			ProdScale prod = settings.GetProdScale();
			gotoPositionScreen = Point.Empty;
			// The goto marker is converted only when one is set.
			if (!gotoPosition.IsEmpty) {
				gotoPositionScreen = prod.ToScreen(gotoPosition);
			}
			int currTrack = 0;
			foreach (Track track in MyTracks) {
				// Track IDs are reset to zero-based list positions here, which the selection code
				// relies on.
				track.ID = currTrack++;
				track.BuildScreenTrack(prod);
			}
			foreach (Circle c in MyCirclesMap) {
				Point pt = prod.ToScreen(c.Center);
				int r = prod.ToScreen(c.Radius);
				MyCirclesScreen.Add(new Circle(pt, r));
			}
			foreach (Measure m in MyMeasuresMap) {
				Point p1 = prod.ToScreen(m.Point1);
				Point p2 = prod.ToScreen(m.Point2);
				MyMeasuresScreen.Add(new Measure(p1, p2, m.Label));
			}
			foreach (Rectangle r in MyRectanglesMap) {
				Point pt = prod.ToScreen(r.Location);
				int h = prod.ToScreen(r.Height);
				int w = prod.ToScreen(r.Width);
				// A stored rectangle's location is its south-west corner in map units; screen Y
				// grows downward, so the screen top is that point's Y minus the height.
				Rectangle scr = new Rectangle(pt.X, pt.Y - h, w, h);
				MyRectanglesScreen.Add(scr);
			}
			if (newTrackForm != null && newTrackForm.Visible) {
				newTrackForm.BuildScreenTrack();
			}
			if (trackEditor != null && trackEditor.Visible) {
				trackEditor.MyTrack.BuildScreenTrack(prod);
			}
			if (measureFrm != null && measureFrm.Visible) {
				measureFrm.BuildScreenMeasure();
			}
			// Flags each tile to draw its objects again; callers pass false when only the scroll
			// changed.
			if (reloadTiles) {
				foreach (Control ctl in this.Controls) {
					if (ctl is MapPictureBox) {
						((MapPictureBox)ctl).RedrawObjects = true;
					}
				}
			}
		}

		private Point CenterMapPosition(Point mapPosition)
		{
			ProdScale prodScale = settings.GetProdScale();
			// Pixel distance from the area's west edge to the point, minus half the window width.
			// Example: a point 1000 pixels east of the edge in an 800-pixel-wide window gives x =
			// 600.
			int x = prodScale.ToScreen(mapPosition.X - prodScale.MapArea.Left) - Width / 2;
			int y = prodScale.ToScreen(prodScale.MapArea.Top - mapPosition.Y) - Height / 2;
			Point scroll = new Point(x, y);
			return scroll;
		}

		/// <summary>
		/// Places each tile at its grid position minus ScrollPosition; the overlay is then brought
		/// to the front so it stays above the moved tiles.
		/// </summary>
		private void ScrollTo()
		{
			foreach (Control ctl in this.Controls) {
				if (ctl is MapPictureBox) {
					MapPictureBox mapBox = (MapPictureBox)ctl;
					ctl.Location = new Point(mapBox.AbsoluteLocation.X-ScrollPosition.X, mapBox.AbsoluteLocation.Y-ScrollPosition.Y);
				}
			}
			MapObjects.BringToFront();
		}

		/// <summary>
		/// Lays out a grid of tiles covering MapWidthPixels by MapHeightPixels for the normalised
		/// area, reusing tiles whose file path already exists. Every control outside the new grid
		/// is then removed and disposed, except the MapObjects overlay, which is kept or added
		/// again.
		/// </summary>
		private void BuildMap(MapRectangle area)
		{
			settings.GetScale();
			ProdScale prodScale = settings.GetProdScale();
			MapScale mapScale = prodScale.MapScale;
			prodScale.MapArea = settings.Normalize(settings.GetScaleName(), prodScale.MapArea);
			FetchMap fetcher = FetchMap.getInstance(settings, null);
			int currentLeft = 0;
			int currentTop = 0;
			List<MapPictureBox> viewTiles = new List<MapPictureBox>();
			for (currentTop = 0; currentTop < settings.MapHeightPixels; ) {
				for (currentLeft = 0; currentLeft < settings.MapWidthPixels; ) {
					// The cell's bottom-left client point is converted, so mapPos lies on the
					// tile's south edge.
					Point clientPoint = new Point(currentLeft, currentTop + mapScale.TileHeightPixels);
					Point mapPoint = new Point(currentLeft, currentTop);
					Point mapPos = prodScale.ClientLocationToMapLocation(clientPoint);
					// The fetcher snaps mapPos to the lower-left corner of its tile; the base file
					// name and one name for each active layer are derived from that corner.
					Point lowerLeft = fetcher.GetLowerLeftPt(prodScale, mapPos);
					string tileFileName = fetcher.GetBitmapPath(lowerLeft.X, lowerLeft.Y, mapScale);
					List<string> layerFileNames = new List<string>();
					foreach (MapService.LAYER_SERVICES layer in settings.FetchMap.CurrentLayerServices) {
						layerFileNames.Add(fetcher.GetBitmapPath(lowerLeft.X, lowerLeft.Y, mapScale, layer));
					}
					viewTiles.Add(AddMapTile(mapPoint, mapPos, lowerLeft, tileFileName, layerFileNames));
					currentLeft = currentLeft + mapScale.TileWidthPixels;
				}
				currentTop = currentTop + mapScale.TileHeightPixels;
			}
			// The loops stop at the first value past each limit, so the grid spans whole tiles.
			// Example: a 1000-pixel width with 256-pixel tiles gives 1024.
			currentMapSize = new Size(currentLeft, currentTop);
			// Anything not in viewTiles is collected, including tiles from the previous layout
			// that this one does not use.
			List<Control> controlsToRemove = new List<Control>();
			foreach (Control ctl in Controls) {
				bool found = false;
				foreach (MapPictureBox box in viewTiles) {
					if(ctl == box){
						found = true;
						break;
					}
				}
				if(!found){
					controlsToRemove.Add(ctl);					
				}
			}
			bool foundMapObject = false;
			foreach (Control ctl in controlsToRemove) {
				if (!(ctl is MapObjects)) {
					this.Controls.Remove(ctl);
					// A removed tile is not used again, so it and its image are released.
					if (ctl is PictureBox && ((PictureBox)ctl).Image != null) {
						((PictureBox)ctl).Image.Dispose();
					}
					ctl.Dispose();
				} else {
					foundMapObject = true;
				}
			}
			// The overlay is added again if it was not a child, and it is always brought to the
			// front.
			if (!foundMapObject) {
				this.Controls.Add(MapObjects);
			}
			MapObjects.BringToFront();
		}

		/// <summary>
		/// Returns the tile for tileFileName: an existing one is reloaded, a new one gets the tile
		/// size and the same mouse handlers as the form. Both get the grid position as their
		/// location and AbsoluteLocation, which ScrollTo later offsets.
		/// </summary>
		private MapPictureBox AddMapTile(Point clientPoint, Point mapPos, Point lowerLeft, string tileFileName, List<string> layerFileNames)
		{
			MapScale mapScale = settings.GetScale();
			ProdScale prodScale = settings.GetProdScale();
			MapPictureBox mapBox = null;
			// The match ignores case, so the assignment below runs only when the stored path
			// differs from this one in case.
			Control foundCtl = FindMapBoxByPath(tileFileName);
			if (foundCtl != null && foundCtl is MapPictureBox) {
				mapBox = (MapPictureBox)foundCtl;
				if (!tileFileName.Equals(mapBox.ImageFileName)) {
					mapBox.ImageFileName = tileFileName;
				}
				mapBox.ReloadTile();
			} else {				
				// Layer file names are set only on new tiles; reused tiles keep the ones they were
				// created with.
				mapBox = new MapPictureBox();
				mapBox.ImageFileName = tileFileName;
				mapBox.LayerFileNames = layerFileNames;
				Controls.Add(mapBox);
				
				mapBox.Width = mapScale.TileWidthPixels;
				mapBox.Height = mapScale.TileHeightPixels;
				// Tile events go to the form's handlers, with each tile as sender, so the shared
				// press, drag and selection fields are used.
				mapBox.MouseMove += OnMouseMove;
				mapBox.MouseClick += OnMouseClick;
				mapBox.MouseDown += OnMouseDown;
				mapBox.MouseUp += OnMouseUp;	
				mapBox.MouseWheel += OnMouseWheel;
			}
			// The lower-left map corner is updated for both new and reused tiles.
			mapBox.MapLowerLeft = lowerLeft;
			mapBox.Location = new Point(clientPoint.X, clientPoint.Y);
			mapBox.AbsoluteLocation = new Point(clientPoint.X, clientPoint.Y);
			return mapBox;
		}
		
		/// <summary>
		/// The menu item's text is the scale name, so item texts must be keys of the producer's
		/// scales, as PopulateScales makes them. Rebuild recentres on the last pressed map
		/// position.
		/// </summary>
		private void OnSetScale(object sender, EventArgs e)
		{
			if(sender is ToolStripMenuItem){
				ToolStripMenuItem item = (ToolStripMenuItem)sender;
				ProdScale prodScale = settings.GetProdScale();
				// ScaleName is set on the ProdScale object returned by settings, which Rebuild
				// reads back through GetProdScale.
				prodScale.ScaleName = item.Text;
				Rebuild();
			}
		}
		
		/// <summary>
		/// Fetches the tile at the last right-click position.
		/// </summary>
		private void OnFetchTile(object sender, EventArgs e)
		{
			if(sender is ToolStripMenuItem){
				FetchTileAtMousePos();
			}  
		}

		/// <summary>
		/// The stored whole-map pixel position is turned back into a client point by subtracting
		/// the scroll, to find the tile under it.
		/// </summary>
		private void FetchTileAtMousePos()
		{
			Point pt = new Point(currentMouseClickLocation.X, currentMouseClickLocation.Y);
			// If no tile lies there, DoFetch receives null and does nothing.
			pt.X = pt.X - ScrollPosition.X;
			pt.Y = pt.Y - ScrollPosition.Y;
			MapPictureBox MapTile = FindMapBoxAtPoint(pt);
			DoFetch(MapTile, currentMapPosition);
		}
		
		/// <summary>
		/// Reloads the image of the tile at the last click position from its file and repaints that
		/// tile.
		/// </summary>
		private void OnReloadTile(object sender, EventArgs e)
		{
			Point pt = new Point(currentMouseClickLocation.X, currentMouseClickLocation.Y);
			pt.X = pt.X - ScrollPosition.X;
			pt.Y = pt.Y - ScrollPosition.Y;
			Control mapBox = FindMapBoxAtPoint(pt);
			if(mapBox is MapPictureBox){
				((MapPictureBox)mapBox).ReloadTile();
				this.Invalidate(mapBox.Bounds, true);
			}
		}
		
		delegate void DoFetchFunc(MapPictureBox box, Point mapPos);
		/// <summary>
		/// Fetches one tile and shows it: it clears the old image, shows the fetcher's output in a
		/// read-only text box on the tile, deletes the old file, fetches into the same path, then
		/// reloads and repaints. It blocks the UI thread for the fetch plus 100 ms.
		/// </summary>
		private void DoFetch(MapPictureBox tileBeingFetched, Point mapPosition)
		{
			// The fetch workers call this too, so it runs on the UI thread, where the tile and its
			// text box can be touched.
			if(InvokeRequired){
				DoFetchFunc d = new DoFetchFunc(DoFetch);
				Invoke(d, new object[]{tileBeingFetched, mapPosition});
				return;
			}
			if (tileBeingFetched == null) {
				return;
			}
			// The old image is disposed before reloading, so the tile no longer holds it.
			if (tileBeingFetched.Image != null) {
				tileBeingFetched.Image.Dispose();
				tileBeingFetched.Image = null;
				tileBeingFetched.ReloadTile();
			}
			// The log box is created once per tile and cleared when reused.
			TextBox fetchLog = tileBeingFetched.GetFetchMapLog();
			if (fetchLog == null) {
				fetchLog = new TextBox();
				fetchLog.Name = "tbFetchLog";
				fetchLog.ReadOnly = true;
				fetchLog.Multiline = true;
				fetchLog.Location = new Point(10, 20);
				fetchLog.Height = 200;
				fetchLog.Width = settings.GetScale().TileWidthPixels - 20;
				tileBeingFetched.Controls.Add(fetchLog);
			} else {
                fetchLog.Text = "";
            }
			// The existing file is deleted before fetching; delete errors are ignored and the
			// fetch still runs.
			string file = tileBeingFetched.ImageFileName;
			if (file != null) {
				try {
					if (File.Exists(file)) {
						File.Delete(file);
					}
				} catch (Exception) {
				}
			}
			settings.GetScale();
			FetchMap fetcher = FetchMap.getInstance(settings, tileBeingFetched);
			// The fetcher was created with this tile, and the fetch writes to the tile's own path,
			// so ReloadTile afterwards reads the new file.
			fetcher.DoFetch(mapPosition, file);
			tileBeingFetched.ReloadTile();
			this.Invalidate(tileBeingFetched.Bounds, true);
			this.Update();
			Thread.Sleep(100);
		}

		/// <summary>
		/// Opens the settings dialog and, on OK, applies the new settings and rebuilds the map
		/// around the window's centre.
		/// </summary>
		private void OnShowSettings(object sender, EventArgs e)
		{
			SettingsForm settingsForm = new SettingsForm(settings);
			if(settingsForm.ShowDialog() == DialogResult.OK){
				// The window centre is converted with the old settings, before they are replaced,
				// because the conversion depends on the scale in use.
				int newPosX = Width / 2;
				int newPosY = Height / 2;
				currentMouseClickLocation = new Point(newPosX + ScrollPosition.X, newPosY + ScrollPosition.Y);
				currentMapPosition = settings.GetProdScale().ClientLocationToMapLocation(currentMouseClickLocation);
				// The dialog's settings are copied into a new Settings object for the form.
				settings = new Settings(settingsForm.MySettings);
				PopulateScales();
				// All tiles are dropped so that BuildMap creates each one from the new settings,
				// and the scale menu is refilled from the new producer first.
				RemoveMapTiles();
				Rebuild();
			}
		}
		
		/// <summary>
		/// Creates the settings, the overlay and the object lists, and shows the first map. The
		/// designer wires this to Load, so settings does not exist before it runs.
		/// </summary>
		private void OnLoad(object sender, EventArgs e)
		{
			settings = new Settings(args);
			settings.Load();
			// An empty cache directory leads to the settings dialog; when the machine is online
			// the user is also offered auto fetch.
			if (settings.FetchMap.MapCacheDir.Length == 0) {
				SettingsForm settingsForm = new SettingsForm(settings);
				if (settingsForm.ShowDialog() == DialogResult.OK) {
					settings = new Settings(settingsForm.MySettings);
					if (InternetCS.IsConnectedToInternet()) {
						if (MessageBox.Show("You are connected to Internet, do you want set Auto Fetch on to start loading of initial map?" + '\r' +
						                    "You can also set it on later with a right mouse click, 'Fetch Advanced', 'Auto Fetch'", "MapTo", MessageBoxButtons.YesNo) == DialogResult.Yes) {
							autoFetchToolStripMenuItem.Checked = true;
						}
					}
				}
			} else {
				autoFetchToolStripMenuItem.Checked = settings.FetchMap.AutoFetch;
			}
			// The auto-fetch worker starts when the menu item is checked, either from the saved
			// setting or from the user's answer above.
			if(autoFetchToolStripMenuItem.Checked){
				AutoFetchWorker.RunWorkerAsync();
			}
			this.Text = "MapTo " + settings.GetProdScale().MapProducer.Producer + " " + settings.GetScaleName();
			PopulateScales();
			MyTracks = new TrackList();
			MyRectanglesMap = new List<Rectangle>();
			MyRectanglesScreen = new List<Rectangle>();
			MyMeasuresMap = new List<Measure>();
			MyMeasuresScreen = new List<Measure>();
			MyCirclesScreen = new List<Circle>();
			MyCirclesMap = new List<Circle>();
			ScrollPosition = new Point();
			MapObjects = new MapObjects();
			MapObjects.Anchor = (AnchorStyles.Top
			                 | AnchorStyles.Bottom
			                 | AnchorStyles.Left
			                 | AnchorStyles.Right);
			MapObjects.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			MapObjects.BackColor = Color.Transparent;
			// The overlay is transparent and disabled; HandToTile passes the form's mouse input on
			// to the tile under the pointer.
			MapObjects.Enabled = false;
			MapObjects.Location = new Point(0, 0);
			MapObjects.Name = "MapObjects";
			MapObjects.Size = ClientRectangle.Size;
			MapObjects.TabIndex = 1;
			Controls.Add(MapObjects);
			// LoadState returns the saved map position; when one exists the map is rebuilt around
			// it, otherwise the settings' stored area is used without recentring.
			Point mapPosition = Settings.LoadState(this);
			if (!mapPosition.IsEmpty) {
				currentMapPosition = mapPosition;
				Rebuild();
			} else {
				BuildMap(settings.GetProdScale().MapArea);
				DrawMapobjects();
			}
		}

		/// <summary>
		/// Public entry for other forms to request an overlay redraw.
		/// </summary>
		public void OnRefresh(object sender, EventArgs e)
		{
			DrawMapobjects();
		}

		/// <summary>
		/// Refills the scale submenu with one item for each scale key of the current map producer,
		/// each handled by OnSetScale.
		/// </summary>
		private void PopulateScales()
		{
			ToolStripItem scalesItem = mapScaleToolStripMenuItem;
			if(scalesItem is ToolStripMenuItem){
				ToolStripMenuItem menu = (ToolStripMenuItem)scalesItem;
				menu.DropDownItems.Clear();
				// Item texts are the dictionary keys, and OnSetScale reads them back as scale
				// names.
				foreach(string key in settings.Scales[settings.FetchMap.MapProducer].Keys){
					ToolStripItem tsItem = menu.DropDownItems.Add(key);
					tsItem.Click += OnSetScale;
				}
			}
		}
		
		/// <summary>
		/// Builds a track or route from points in map coordinates and appends it. The constructor
		/// number is count + 1, but BuildGraphs then renumbers IDs to zero-based positions.
		/// </summary>
		public void AddNewTrack(MapPoint.Element routeOrTrack, string name, PointList points, Color color)
		{
			Track track;
			if (routeOrTrack == MapPoint.Element.TRACK) {
				track = new Track(MyTracks.Count + 1);
			} else {
				track = new Route(MyTracks.Count + 1);
			}
			track.TrackName = name;
			track.Color = color;
			track.Points.AddRange(points);
			MyTracks.Add(track);
			BuildGraphs(true);
		}

		//--------------- Menu Handling starts ---------------
		private void OnClearTracks(object sender, EventArgs e)
		{
			// With a Yes/No box only "No" cancels.
			if (MessageBox.Show("Deleting all tracks and waypoints, Are you sure?", "MapTo", MessageBoxButtons.YesNo) == DialogResult.No) {
				return;				
			}
			MyTracks.Clear();
			BuildGraphs(true);
			DrawMapobjects();
		}

		private void OnAbout(object sender, EventArgs e)
		{
			About ab = new About();
			ab.ShowDialog();
		}

		/// <summary>
		/// Adds count concentric circles around the last pressed map position, re-showing the
		/// dialog until both fields parse or it is cancelled. Example: count 3 and radius 500 give
		/// radii 500, 1000 and 1500 map units; count 0 or below adds none.
		/// </summary>
		private void OnDrawCircles(object sender, EventArgs e)
		{
			CirclesForm form = new CirclesForm();
			bool ok = false;
			// Each failed parse shows its own message and keeps the loop going, so both errors can
			// show in one pass.
			while (!ok) {
				if (form.ShowDialog() == DialogResult.OK) {
					ok = true;
					Point pt = new Point(currentMapPosition.X, currentMapPosition.Y);
					int count = 0;
					if (!Int32.TryParse(form.tbCount.Text, out count)) {
						MessageBox.Show("Circle count is not a number", "MapTo", MessageBoxButtons.OK, MessageBoxIcon.Error);
						ok = false;
					}
					int radius = 0;
					if (!Int32.TryParse(form.tbRadius.Text, out radius)) {
						MessageBox.Show("Circle radius is not a number", "MapTo", MessageBoxButtons.OK, MessageBoxIcon.Error);
						ok = false;
					}
					if (ok) {
						// Radii are multiples of the entered radius in map units; BuildGraphs
						// converts them into screen circles.
						for (int x = 1; x < count+1; x++) {
							MyCirclesMap.Add(new Circle(pt, x * radius));
						}
						BuildGraphs(true);
						DrawMapobjects();
					}
				} else {
					break;
				}
			}
		}
		
		/// <summary>
		/// Both lists are cleared, so no BuildGraphs call is needed before redrawing.
		/// </summary>
		private void OnClearCircles(object sender, EventArgs e)
		{
			MyCirclesMap.Clear();
			MyCirclesScreen.Clear();
			DrawMapobjects();
		}
		/// <summary>
		/// Clears measures in both map and screen form and redraws.
		/// </summary>
		private void OnClearMeasures(object sender, EventArgs e)
		{
			MyMeasuresMap.Clear();
			MyMeasuresScreen.Clear();
			DrawMapobjects();
		}

		/// <summary>
		/// Opens the editor that fits the selected item, working on a fresh deep copy. Edits reach
		/// MyTracks only through OnTrackEditorOk, and waypoints go to the waypoint editor.
		/// </summary>
		private void OnTrackEditor(object sender, EventArgs e)
		{
			// The copy is made before the index check, so the index is tested against the copy's
			// count.
			MakeWorkingCopyOfTracks();
			if(selectedTrackIndex < 0 ||
			   selectedTrackIndex > MyTrackWorkingCopy.Count - 1){
				return;
			}
			Track workingTrack = MyTrackWorkingCopy[selectedTrackIndex];
			// Waypoints get their own editor.
			if (workingTrack is Waypoints) {
				OnEditWaypoints(sender, e);
				return;
			}
			// Only one track editor may be open, and not while the new-track dialog is open.
			if (trackEditor != null && trackEditor.Visible) {
				MessageBox.Show("Another Track Editor is already open. Please close it first to open a new one.", "MapTo", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (newTrackForm != null && newTrackForm.Visible) {
				MessageBox.Show("New Track dialog is open. Please close it first to open the Track Editor.", "MapTo", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			trackEditor = new TrackEditor(this);
			trackEditor.FillTrack(workingTrack, 0, 0);
			trackEditor.Show(this);
			trackEditor.SetSelection(selectedTrackPoint);
			DrawMapobjects();
		}
		
		/// <summary>
		/// Same as OnTrackEditor without the range check, so callers must make sure
		/// selectedTrackIndex is valid in the copy.
		/// </summary>
		private void OpenTrackEditor()
		{
			MakeWorkingCopyOfTracks();
			Track track = MyTrackWorkingCopy[selectedTrackIndex];
			if (track is Waypoints) {
				OpenWPEditor(false);
				return;
			}
			if (trackEditor != null && trackEditor.Visible) {
				MessageBox.Show("Another Track Editor is already open. Please close it first to open a new one.", "MapTo", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (newTrackForm != null && newTrackForm.Visible) {
				MessageBox.Show("New Track dialog is open. Please close it first to open the Track Editor.", "MapTo", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			trackEditor = new TrackEditor(this);
			trackEditor.FillTrack(track, 0, 0);
			trackEditor.Show(this);
			trackEditor.SetSelection(selectedTrackPoint);
			DrawMapobjects();
		}

		/// <summary>
		/// Copies the edited tracks back into MyTracks, rebuilds screen points and closes the
		/// editor; it does nothing when no editor exists.
		/// </summary>
		public void OnTrackEditorOk()
		{
			if (trackEditor == null) {
				return;
			}
			// Committing replaces the whole of MyTracks with clones of the working copy.
			CommitWorkingCopyOfTracks();
			BuildGraphs(true);
			OnTrackEditorClose();
		}

		public void OnWPEditorOk()
		{
			if (wpEditor == null) {
				return;
			}
			CommitWorkingCopyOfTracks();
			BuildGraphs(true);
			OnWPEditorClose();		
		}
		
		/// <summary>
		/// Closing drops the editor reference, the selection and the highlight, then redraws.
		/// </summary>
		public void OnTrackEditorClose()
		{
			if (trackEditor != null) {
				trackEditor.Close();
			}
			trackEditor = null;
			selectedTrackIndex = -1;
			MyHilightPointScreen = Point.Empty;
			DrawMapobjects();
		}

		/// <summary>
		/// The waypoint editor reference is cleared only when one existed; selection and highlight
		/// are reset in either case.
		/// </summary>
		public void OnWPEditorClose()
		{
			if (wpEditor != null) {
				wpEditor.Close();
				wpEditor = null;
			}
			selectedTrackIndex = -1;
			MyHilightPointScreen = Point.Empty;
			DrawMapobjects();
		}
		
		/// <summary>
		/// The manager edits the working copy modally; only OK commits, but the screen objects are
		/// rebuilt either way.
		/// </summary>
		private void OnTrackManager(object sender, EventArgs e)
		{
			TrackManager manager = new TrackManager(this, settings.FetchMap.MapProducer);
			MakeWorkingCopyOfTracks();
			manager.FillTracksAndWaypoints(MyTrackWorkingCopy);
			if (manager.ShowDialog(this) == DialogResult.OK) {
				CommitWorkingCopyOfTracks();
			}
			BuildGraphs(true);
			DrawMapobjects();
		}

		/// <summary>
		/// Opens an external map site at the last pressed position.
		/// </summary>
		private void OnGotoGoogle(object sender, EventArgs e)
		{
			// A "." decimal separator is forced so the coordinates format the same way in every
			// culture.
			NumberFormatInfo nfi = new NumberFormatInfo();
			nfi.NumberDecimalSeparator = ".";
			string url = "http://maps.google.fi/maps?f=q&source=s_q&hl=fi&geocode=&aq=1&ie=UTF8&ll=";
			Convert conv = new Convert();
			if (settings.FetchMap.MapProducer == MapProducer.PRODUCERS.pti) {
				// Only for the pti producer: ETRS-TM35FIN coordinates are converted to WGS84 and
				// written latitude (Y) first, then longitude (X); other producers open the link
				// with no position.
				PointF wgs = conv.ETRSTM35FINxy_to_WGS84(currentMapPosition);
				url += wgs.Y.ToString(nfi);
				url += ",";
				url += wgs.X.ToString(nfi);
			}
			OpenBrowser(url);
		}

		/// <summary>
		/// For the pti producer, builds a link with east, north and scale values; for other
		/// producers an empty string is passed on.
		/// </summary>
		private void OnClickNLS(object sender, EventArgs e)
		{
			string strURL = "";
			if (settings.FetchMap.MapProducer == MapProducer.PRODUCERS.pti) {
				strURL = "http://kansalaisen.karttapaikka.fi/kartanhaku/koordinaattihaku.html?mapSize=1000x1000" +
					"&e=" + currentMapPosition.X + "&n=" + currentMapPosition.Y + "&scale=" + settings.GetScale().Scale + "&tool=siirra&styles=normal&lang=fi&tool=siirra";
			}
			OpenBrowser(strURL);
		}

		/// <summary>
		/// Starts the executable found in the registry with the link as its argument.
		/// </summary>
		public void OpenBrowser(string url)
		{
			string defaultBrowserPath = getDefaultBrowser();
			Process.Start(defaultBrowserPath,url);
		}

		/// <summary>
		/// Reads the HTTP open command from the registry, lowercases it and removes quotes, then
		/// keeps the text up to ".exe" when arguments follow. Example: "c:\app\browser.exe" -- "%1"
		/// becomes c:\app\browser.exe.
		/// </summary>
		private string getDefaultBrowser()
		{
			string browser = string.Empty;
			RegistryKey key = null;
			try {
				key = Registry.ClassesRoot.OpenSubKey(@"HTTP\shell\open\command", false);
				//trim off quotes
				browser = key.GetValue(null).ToString().ToLower().Replace("\"", "");
				// After lowercasing, a command that already ends in "exe" is kept whole.
				if (!browser.EndsWith("exe")){ 
						//get rid of everything after the ".exe"
						browser = browser.Substring(0,browser.LastIndexOf(".exe")+4);
				}
			}
			finally {
				if (key != null) 
					key.Close();
			}
			return browser;
		}
		/// <summary>
		/// Shows a tooltip for the waypoint pin under the resting pointer, or closes it when there
		/// is none.
		/// </summary>
		private void ShowTooltip()
		{
			Point hoverMapPt = mouseHoverPt;
			hoverMapPt.X = hoverMapPt.X + ScrollPosition.X;
			hoverMapPt.Y = hoverMapPt.Y + ScrollPosition.Y;
			MapPoint w = null;
			Point wMouse = Point.Empty;
			// Among all pins whose boxes contain the point, the one nearest horizontally wins.
			double mindist = int.MaxValue;
			foreach (Track t in MyTracks) {
				if (t.Visible && t is Waypoints) {
					int index = 0;
					foreach (Point currw in t.ScreenPoints) {
						// The pin box is 20 pixels wide and 32 tall, centred on the point and
						// sitting above it, in whole-map pixels like the hover point.
						Rectangle markbox = new Rectangle(currw.X-10, currw.Y-32, 20, 32);
						if (markbox.Contains(hoverMapPt)) {
							MapPoint mw = t.Points[index];
							int dist = Math.Abs(hoverMapPt.X - currw.X);
							// Only the horizontal distance is compared, so overlapping pins are
							// told apart by X.
							if (dist < mindist) {
								mindist = dist;
								w = mw;
								wMouse = currw;
							}
						}
						index++;
					}
				}
			}
			if (w != null) {
				string text = w.Name;
				if(w.Cmt != null && w.Cmt.Length > 0){
					text = text + " " + w.Cmt;
				} 
				if (w.Desc != null && w.Desc.Length > 0) {
					text = text + " " + w.Desc;
				}
				DateTime time = w.Time;
				text = text + "\n" + time.ToString("dddd, dd MMMM yyyy HH:mm");
				// The text is name, comment, description and time; the tooltip opens 32 or 16
				// pixels right of the pin, converted back to screen coordinates.
				Splash.ShowSplash(this, text, w.Link, w.LinkText, Location.X+wMouse.X - ScrollPosition.X + (settings.CompatibilityMode ? 32 : 16), Location.Y+wMouse.Y - ScrollPosition.Y);
			} else {
                Splash.CloseSplash();
			}
		}
		
		//--------------- Menu Handling ends ---------------
		//--------------- Timer Handling starts ---------------
		private void OnTimer(object sender, EventArgs e)
		{
			// The timer fires once for each rest; the move handler turns it on again.
			TooltipTimer.Enabled = false;
			ShowTooltip();
		}
		//--------------- Timer Handling ends ---------------
		//--------------- TrackEditor Utils starts ---------------
		public void RemoveHilightPoint()
		{
			// Invalidates the pin area of the current highlight and clears it. The pin is centred
			// horizontally on the point and drawn above it, so the rectangle starts half a pin
			// width left and one pin height up, in client coordinates.
			if (MyHilightPointScreen.IsEmpty) {
				return;
			}
			Rectangle rt = new Rectangle(MyHilightPointScreen.X-ScrollPosition.X - MapTo.Properties.Resources.map_pin.Width/2,
			                             MyHilightPointScreen.Y-ScrollPosition.Y - MapTo.Properties.Resources.map_pin.Height,
			                             MapTo.Properties.Resources.map_pin.Width, MapTo.Properties.Resources.map_pin.Height);
			MyHilightPointScreen = Point.Empty;
			Invalidate(rt, true);
			// In compatibility mode the overlay is redrawn through the delayed timer; otherwise
			// the invalidated area is painted at once.
			if (settings.CompatibilityMode) {
				DrawMapobjects();
			} else {
				Update();
			}
		}

		/// <summary>
		/// Highlights a map point by converting it to whole-map pixels and invalidating the pin
		/// rectangle there; null is ignored.
		/// </summary>
		public void HilightPoint(MapPoint p)
		{
			if (p == null) {
				return;
			}
			ProdScale prod = settings.GetProdScale();
			// The stored highlight is in whole-map pixels; the scroll is subtracted only for the
			// invalidated rectangle.
			MyHilightPointScreen = prod.ToScreen(p.Pt);
			Rectangle rt = new Rectangle(MyHilightPointScreen.X-ScrollPosition.X - MapTo.Properties.Resources.map_pin.Width/2,
			                             MyHilightPointScreen.Y-ScrollPosition.Y - MapTo.Properties.Resources.map_pin.Height,
			                             MapTo.Properties.Resources.map_pin.Width, MapTo.Properties.Resources.map_pin.Height);
			Invalidate(rt, true);
			if (settings.CompatibilityMode) {
				DrawMapobjects();
			} else {
				Update();
			}
		}

		/// <summary>
		/// Paints the form's region now and then refreshes every child whose bounds overlap it.
		/// </summary>
		private void UpdateWithChildren(Rectangle r)
		{
			Invalidate(r);
			Update();
			foreach (Control ctl in this.Controls) {
				if (ctl.Bounds.IntersectsWith(r)) {
					ctl.Refresh();
				}
			}
		}

		// FetchAll 
		private void fetchAllToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The same item starts the fetch-all worker or, while it runs, asks it to cancel;
			// DoFetchAll checks that request between steps.
			if (!FetchAllWorker.IsBusy) {
				FetchAllWorker.RunWorkerAsync();
			} else {
				FetchAllWorker.CancelAsync();
			}
		}

		private void FetchAllDoWork(object sender, DoWorkEventArgs e)
		{
			// The worker runs off the UI thread, so the menu item is changed on the UI thread.
			Invoke(new MethodInvoker(() => fetchAllToolStripMenuItem.Text = "Cancel Fetch All"));
			// Walks the visible tiles at the current scale and returns when they are done or the
			// cancel request is seen.
			FetchAllFetchVisible();
			Invoke(new MethodInvoker(() => fetchAllToolStripMenuItem.Text = "Fetch All"));
		}

		/// <summary>
		/// Opens the waypoint editor for the selected waypoints.
		/// </summary>
		private void OnEditWaypoints(object sender, EventArgs e)
		{
			OpenWPEditor(false);
		}
		 
		/// <summary>
		/// Opens the waypoint editor on a working copy. In new-point mode it takes the last
		/// waypoint set in the copy, or adds an empty one to the copy; otherwise it takes the
		/// selected index and returns for anything that is not waypoints.
		/// </summary>
		private void OpenWPEditor(bool newWPMode)
		{
			if (wpEditor != null && wpEditor.Visible) {
				MessageBox.Show("Another Waypoint Editor is already open. Please close it first to open a new one.", "MapTo", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			MakeWorkingCopyOfTracks();
			Track track = null;
			// A waypoint set added here exists only in the working copy until it is committed.
			if (newWPMode) {
				foreach (Track t in MyTrackWorkingCopy) {
					if (t is Waypoints) {
						track = t;
					}
				}
				if (track == null) {
					track = new Waypoints();
					MyTrackWorkingCopy.Add(track);
				}
			} else {
				if(selectedTrackIndex < 0 ||
				   selectedTrackIndex >= MyTrackWorkingCopy.Count){
					return;
				}
				track = MyTrackWorkingCopy[selectedTrackIndex];
			}
			if(track == null || !(track is Waypoints)){
				return;
			}
			wpEditor = new WPEditor(this);
			wpEditor.SelectWaypoints((Waypoints)track);
			wpEditor.Show(this);
			// cbNewPoint is set after Show; while it is checked, each click on the map adds a
			// waypoint through OnMouseUp.
			wpEditor.cbNewPoint.Checked = newWPMode;
			wpEditor.SetSelection(selectedTrackPoint);
			DrawMapobjects();
		}
		#region Files
		/// <summary>
		/// Appends clones of the loaded tracks, routes and waypoints to MyTracks.
		/// </summary>
		private void loadGPXToolStripMenuItem_Click(object sender, EventArgs e)
		{
			LoadFrm form = new LoadFrm(this, settings.FetchMap.MapProducer);
			if (form.ShowDialog(this) == DialogResult.OK) {
				// Each object is cloned by its own type, so the form's objects are not put into
				// MyTracks.
				foreach (object o in form.GetTracks()) {
					if (o is Waypoints) {
						MyTracks.Add((Waypoints) ((Waypoints)o).Clone());
					} else if (o is Route) {
						MyTracks.Add((Route) ((Route)o).Clone());
					} else if (o != null) {
						MyTracks.Add((Track) ((Track)o).Clone());
					}
				}
				// The load form's list is cleared once its tracks have been cloned.
				form.ClearTracks();
			}
			// Runs whether the dialog was accepted or not.
			BuildGraphs(true);
			DrawMapobjects();
		}

		/// <summary>
		/// The save form receives the live MyTracks list, not a copy.
		/// </summary>
		private void saveGPXToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveFrm form = new SaveFrm(this, settings.FetchMap.MapProducer);
			form.FillTracksAndWaypoints(MyTracks);
			form.ShowDialog();
		}
		#endregion
		#region NewTracks
		private void OnNewRoute(object sender, EventArgs e)
		{
			this.OpenNewRouteDlg(MapPoint.Element.ROUTE);
		}
		
		private void OnNewTrack(object sender, EventArgs e)
		{
			this.OpenNewRouteDlg(MapPoint.Element.TRACK);
		}
		
		/// <summary>
		/// Opens the modeless new route or track dialog at the form's top-left corner; it is
		/// refused while the track editor or another such dialog is open.
		/// </summary>
		private void OpenNewRouteDlg(MapPoint.Element routeOrTrack)
		{
			if (trackEditor != null && trackEditor.Visible) {
				MessageBox.Show("Track Editor is open. Please close it first to open the New Track dialog.", "MapTo", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (newTrackForm != null && newTrackForm.Visible) {
				MessageBox.Show("Another New Track dialog is open. Please close it first to a new one.", "MapTo", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			newTrackForm = new NewTrackForm(this);
			newTrackForm.RouteOrTrack = routeOrTrack;
			newTrackForm.Show(this);
			newTrackForm.Location = new Point(Location.X, Location.Y);
		}

		/// <summary>
		/// Saves the state that OnLoad reads back through LoadState on the next start.
		/// </summary>
		private void OnClosing(object sender, FormClosingEventArgs e)
		{
			Settings.SaveState(this);
		}

		private void OnExit(object sender, EventArgs e)
		{
			Close();
		}

		#endregion
		#region Goto
		/// <summary>
		/// Goes to a position and marks it with the goto marker.
		/// </summary>
		public void GotoMapPosition(Point mapPos)
		{
			GotoMapPosition(mapPos, true);
		}
		
		/// <summary>
		/// showGoto chooses whether the marker is kept; FetchLevels passes false so that its moves
		/// leave no marker.
		/// </summary>
		public void GotoMapPosition(Point mapPos, bool showGoto)
		{
			currentMapPosition = mapPos;
			if (showGoto) {
				gotoPosition = mapPos;
			} else {
				gotoPosition = Point.Empty;
			}
			Rebuild();
		}
		#endregion
		#region TrackEditor opening and set selection to waypoint
		/// <summary>
		/// Opens the editor for the track numbered in the item text at its first point.
		/// </summary>
		private void allTracksToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(sender is ToolStripMenuItem){
				string itemText = ((ToolStripMenuItem)sender).Text;
				// The number before the first '.' is 1-based. Example: "3. Track: Hike" gives
				// index 2.
				int delimiter = itemText.IndexOf('.');
				string index = itemText.Substring(0, delimiter);
				int curr = 0;
				if(Int32.TryParse(index, out curr)){
					selectedTrackIndex = curr-1; 
					selectedTrackPoint = 0;
					OnTrackEditor(sender, e);
				}	
			}
		}
		#endregion
		#region removeTracks
		/// <summary>
		/// Removes the numbered track after a confirmation that shows its name, then redraws.
		/// </summary>
		private void removeFromMapToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(sender is ToolStripMenuItem){
				string itemText = ((ToolStripMenuItem)sender).Text;
				int delimiter = itemText.IndexOf('.');
				string index = itemText.Substring(0, delimiter);
				int curr = 0;
				if(Int32.TryParse(index, out curr)){
					// The item number is 1-based, so curr - 1 is the index in MyTracks.
					if( MessageBox.Show("Deleting collection '" + MyTracks[curr-1].TrackName + "', Are you sure?", "MapTo", MessageBoxButtons.YesNo) == DialogResult.No) {
						return;				
					}
					MyTracks.RemoveAt(curr-1);
					BuildGraphs(true);
					DrawMapobjects();
				}	
			}
		}
		#endregion
		#region showHideTracks
		/// <summary>
		/// Toggles a track's visibility. The item's check mark does not change here; the next right
		/// click rebuilds the submenu from Track.Visible.
		/// </summary>
		private void showHideToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(sender is ToolStripMenuItem){
				bool checkedValue = !((ToolStripMenuItem)sender).Checked;
				string itemText = ((ToolStripMenuItem)sender).Text;
				int delimiter = itemText.IndexOf('.');
				string index = itemText.Substring(0, delimiter);
				int curr = 0;
				if(Int32.TryParse(index, out curr)){
					// Sets selectedTrackIndex as a side effect; a number outside the list changes
					// nothing but still rebuilds.
					selectedTrackIndex = curr-1;
					if(selectedTrackIndex > -1 &&
					   selectedTrackIndex < MyTracks.Count){
						MyTracks[selectedTrackIndex].Visible = checkedValue;
					}
					Rebuild();
				}	
			}
		}
		#endregion
		#region newWaypoint
		/// <summary>
		/// Clears the selection before the editor opens, so it starts in new-point mode with
		/// nothing selected.
		/// </summary>
		private void OnNewWaypoint(object sender, EventArgs e)
		{
			selectedTrackIndex = -1;
			selectedTrackPoint = -1;
			OpenWPEditor(true);
		}
		#endregion
		#region mapObjectsTimer
		/// <summary>
		/// One-shot tick: the timer stops, and the overlay is brought to the front and repainted.
		/// </summary>
		private void OnMapObjectsDraw(object sender, EventArgs e)
		{
			MapObjectsTimer.Enabled = false;
			MapObjects.BringToFront();
			MapObjects.Refresh();
		}

		/// <summary>
		/// Redraws tracks, circles and measures on the overlay.
		/// </summary>
		private void DrawMapobjects()
		{
			// In compatibility mode the repaint waits for the 1000 ms timer tick; otherwise the
			// form and its children repaint at once.
			if (settings.CompatibilityMode) {
				MapObjectsTimer.Interval = 1000;
				MapObjectsTimer.Enabled = true;
			} else {
				this.Refresh();
			}
		}
		#endregion
		#region Goto
		/// <summary>
		/// The goto form is modeless and owned by this form.
		/// </summary>
		private void OnGoto(object sender, EventArgs e)
		{
			GotoFrm goTo = new GotoFrm(this);
			goTo.Show(this);
		}
		#endregion
		#region Export
		/// <summary>
		/// Shows the export dialog modally for the current producer.
		/// </summary>
		private void exportToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ExportFrm form = new ExportFrm(this, settings.FetchMap.MapProducer);
			form.ShowDialog();
		}
		#endregion
		#region Fetch 
		/// <summary>
		/// Turns auto fetch off if it is on, so the two do not fetch at once, and disables its item
		/// until FetchAdvancedClosed turns it on again.
		/// </summary>
		private void multiLevelFetchToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (autoFetchToolStripMenuItem.Checked) {
				OnClickAutoFetch(sender, e);
			}
			autoFetchToolStripMenuItem.Enabled = false;
			FetchAdvanced form = new FetchAdvanced(this);
			form.Show(this);
		}

		/// <summary>
		/// Fetches tiles of another scale level that cover the visible area: missing tiles, small
		/// pti files, or all tiles when refetchAll is set. A tile not on screen is first brought
		/// into view. Afterwards it restores the scale, recentres, and returns the number of
		/// fetches.
		/// </summary>
		public int FetchLevels(FetchAdvanced fetchAdvanced, string level, bool refetchAll)
		{
			int retval = 0;
			Random rnd = new Random();
			// The original scale is kept so it can be restored after the walk.
			string orgScale = settings.GetScaleName();
			ProdScale currProd = settings.GetProdScale();
			// The visible area's corners and centre are taken at the original scale, before
			// SetScale changes it.
			Point lowerLeft = currProd.ClientLocationToMapLocation(new Point(ScrollPosition.X, ScrollPosition.Y));
			Point upperRight = new Point(lowerLeft.X + currProd.ToMap(this.ClientSize.Width),
			                             lowerLeft.Y - currProd.ToMap(this.ClientSize.Height));
			Point c = new Point((lowerLeft.X + upperRight.X)/2, (lowerLeft.Y + upperRight.Y)/2);

			settings.SetScale(level);
			ProdScale prod = settings.GetProdScale();
			MapScale curr = settings.GetScale();
			Point currentLowerLeft = prod.GetLowerLeftPt(lowerLeft);
			// Example: a 5000-unit span with tiles 2000 high gives (5000 + 2000) / 2000 = 3 rows,
			// and a 7000-unit width with tiles 3000 wide gives 2 columns, so nToFetch = 4 * 3 = 12
			// for the progress bar.
			int nRows = (int)(((currentLowerLeft.Y - upperRight.Y) + (int)currProd.MapScale.TileHeightNS)/currProd.MapScale.TileHeightNS);
			int nCols = (int)((upperRight.X - currentLowerLeft.X)/currProd.MapScale.TileWidthEW);
			int nToFetch = (nRows+1) * (nCols+1);
			int iCurrToFetch = 0;
			if (fetchAdvanced != null && fetchAdvanced.Visible) {
				fetchAdvanced.SetLevelProgress(iCurrToFetch, nToFetch);
			}
			FetchMap fetcher = FetchMap.getInstance(settings, null);
			int fetchCount = iCurrToFetch;
			// Rows are walked from the start Y southward, one tile height per step, and columns
			// eastward, one tile width per step.
			for (int i = currentLowerLeft.Y; i > upperRight.Y - (int)currProd.MapScale.TileHeightNS; i -= (int)currProd.MapScale.TileHeightNS) {
				for (int j = currentLowerLeft.X; j < upperRight.X; j += (int)currProd.MapScale.TileWidthEW) {
					Point mapToFetch = new Point(j, i);
					fetchCount++;
					if ( fetchAdvanced != null && fetchAdvanced.Visible) {
						fetchAdvanced.UpdateLevelProgress(fetchCount);
						if (fetchAdvanced.CancelPending)
							break;
					}
					FileInfo fi = new FileInfo(fetcher.GetBitmapPath(mapToFetch.X, mapToFetch.Y, curr));
					// For pti, a file of 10000 bytes or less counts as one to fetch again.
					if (!fi.Exists || (fi.Length <= 10000 && settings.FetchMap.MapProducer == MapProducer.PRODUCERS.pti) || refetchAll) {
						MapPictureBox box = FindMapBoxByPath(fi.FullName);
						// When the tile is not on screen the view moves to the tile's centre, so
						// BuildMap creates its control and the search can find it.
						if (box == null || !ClientRectangle.IntersectsWith(box.Bounds)) {
							Point newScreenPoint = prod.ToScreen(mapToFetch);
							newScreenPoint.Offset(-ScrollPosition.X, -ScrollPosition.Y);
							newScreenPoint.Offset(prod.MapScale.TileWidthPixels/2, -prod.MapScale.TileHeightPixels/2);
							Point newMapPoint = prod.ClientLocationToMapLocation(newScreenPoint);
							GotoMapPosition(newMapPoint, false);
							box = FindMapBoxByPath(fi.FullName);
						}
						if (box != null) {
							Application.DoEvents();
							DoFetch(box, mapToFetch);
							Application.DoEvents();
							// rnd.Next(3) gives 0, 1 or 2, so the pause is 3 to 5 seconds after
							// each fetch.
							Thread.Sleep((rnd.Next(3) + 3) * 1000);
							retval++;
						}
					}
				}
			}
			// Restores the original scale and returns to the original centre with no goto marker.
			settings.SetScale(orgScale);
			GotoMapPosition(c, false);
			return retval;
		}

		/// <summary>
		/// Marks every tile that ListTiles selects with a rectangle through AddRect, and returns
		/// their count.
		/// </summary>
		public int ShowTileStatus(string level, bool refetchAll)
		{
			return ListTiles(level, refetchAll, this.AddRect);
		}

		/// <summary>
		/// Fetches the visible tiles at the current scale through DoFetchAll; this runs on the
		/// fetch-all worker.
		/// </summary>
		private void FetchAllFetchVisible()
		{
			ListTiles(settings.GetScaleName(), false, this.DoFetchAll);
		}

		/// <summary>
		/// Walks the tiles covering the visible area: missing layer files are fetched first, then
		/// the base tile is tested and, when selected, passed to func. It returns the number of
		/// tiles passed to func, stops when func returns false, and returns 0 for an empty level.
		/// </summary>
		public int ListTiles(string level, bool listAllTiles, TileFunc func)
		{		
			if (string.IsNullOrEmpty(level)) {
				return 0;
			}
			// The walk uses a copy of the settings for its conversions and fetcher.
			Settings mySettings = new Settings(settings);
			ProdScale currProd = mySettings.GetProdScale();
			Point lowerLeft = currProd.ClientLocationToMapLocation(new Point(ScrollPosition.X, ScrollPosition.Y));
			Point upperRight = new Point(lowerLeft.X + currProd.ToMap(this.ClientSize.Width), lowerLeft.Y - currProd.ToMap(this.ClientSize.Height));
			FetchMap fetcher = FetchMap.getInstance(mySettings, null);
			// The view's corner is snapped to its tile index and that tile's lower-left point, so
			// the walk starts on the tile grid.
			Point tileIndex = fetcher.GetTileIndex(currProd.MapScale, lowerLeft);
			Point llPt = fetcher.GetTileLowerLeft(currProd.MapScale, tileIndex);
			int nTilesFetched = 0;
			for (int i = llPt.Y; i > upperRight.Y - (int)currProd.MapScale.TileHeightNS; i -= (int)currProd.MapScale.TileHeightNS) {
				for (int j = llPt.X; j < upperRight.X; j += (int)currProd.MapScale.TileWidthEW) {
					Point currPos = new Point(j, i);
					bool fetch = false;
					try {
						// A layer file is fetched when it is missing, under 100 bytes for pti, or
						// always when listAllTiles is set.
						foreach (MapService.LAYER_SERVICES layerService in settings.FetchMap.CurrentLayerServices) {
							Dictionary<MapService.SERVICE_KEYS, string> layerSetting = settings.FetchMap.LayerServices[layerService];
							FileInfo fi2 = new FileInfo(fetcher.GetBitmapPath(currPos.X, currPos.Y,
							                                                  currProd.MapScale,
							                                                  layerSetting));
							// After the loop, fetch holds only the last layer's result, which
							// decides whether the tile reloads.
							fetch = (!fi2.Exists || (fi2.Length < 100 && settings.FetchMap.MapProducer == MapProducer.PRODUCERS.pti)) ? true : listAllTiles;
							if (fetch) {
								fetcher.DoFetch(currPos, fi2.FullName, layerSetting);
							}
						}

						FileInfo fi = new FileInfo(fetcher.GetBitmapPath(currPos.X, currPos.Y, currProd.MapScale));
						// The form's controls are walked on the UI thread, since the workers call
						// this too.
						MapPictureBox box = (MapPictureBox)Invoke(new Func<string, MapPictureBox>(FindMapBoxByPath), fi.FullName);
						// Tiles with no control in the current layout are skipped.
						if (box == null) {
							continue;
						}
						if (fetch) {
							box.ReloadTile();
						}
						// The base tile is selected under the same test as the layers.
						fetch = (!fi.Exists || (fi.Length < 100 && settings.FetchMap.MapProducer == MapProducer.PRODUCERS.pti)) ? true : listAllTiles;
						if (fetch) {
							nTilesFetched++;
							// Exceptions inside a tile are swallowed, so one failing tile does not
							// end the walk.
							if (!func(currPos, box, currProd)) {
								return nTilesFetched;
							}
						}
					} catch {							
					}
				}
			}
			return nTilesFetched;
		}
		
		/// <summary>
		/// Adds a map rectangle one tile in size at the tile's point and always lets the walk go
		/// on.
		/// </summary>
		public bool AddRect(Point mapPoint, MapPictureBox box, ProdScale scale)
		{
			MyRectanglesMap.Add(new Rectangle(mapPoint,
			                                  new Size((int)scale.MapScale.TileWidthEW, (int)scale.MapScale.TileHeightNS)));
			return true;	// return false if we want visible tiles only
		}

		/// <summary>
		/// Auto-fetch callback: it stops the walk once auto fetch is unchecked, testing both before
		/// and after the fetch.
		/// </summary>
		public bool DoFetch(Point mapPoint, MapPictureBox box, ProdScale scale)
		{
			if(!autoFetchToolStripMenuItem.Checked){
				return false;
			}
			DoFetch(box, mapPoint);
			if(!autoFetchToolStripMenuItem.Checked){
				return false;
			}
			Random rnd = new Random();
			// (0 to 2 + 3) * 10 gives a pause of 30 to 50 ms between fetches.
			Thread.Sleep((rnd.Next(3)+3)*10);
			return true;	// return false if we want visible tiles only
		}

		/// <summary>
		/// Fetch-all callback that stops once cancellation is requested, testing before the fetch,
		/// after it, and after the 3 to 5 second pause.
		/// </summary>
		public bool DoFetchAll(Point mapPoint, MapPictureBox box, ProdScale scale)
		{
			if(FetchAllWorker.CancellationPending) {
				return false;
			}
			this.DoFetch(box, mapPoint);
			Random rnd = new Random();
			if(FetchAllWorker.CancellationPending) {
				return false;
			}
			Thread.Sleep((rnd.Next(3)+3)*1000);
			if(FetchAllWorker.CancellationPending) {
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Clears the tile-status rectangles and rebuilds the screen objects.
		/// </summary>
		public void ClearTileStatus()
		{
			MyRectanglesMap.Clear();
			MyRectanglesScreen.Clear();
			BuildGraphs(true);
		}

		/// <summary>
		/// Called when the fetch dialog closes: it enables auto fetch again, drops the rectangles
		/// and rebuilds.
		/// </summary>
		public void FetchAdvancedClosed()
		{
			autoFetchToolStripMenuItem.Enabled = true;
			MyRectanglesMap.Clear();
			Rebuild();
		}

		/// <summary>
		/// Toggles auto fetch. Unchecking makes the worker finish after its current pass, because
		/// the callback returns false and the loop condition fails.
		/// </summary>
		private void OnClickAutoFetch(object sender, EventArgs e)
		{
			autoFetchToolStripMenuItem.Checked = !autoFetchToolStripMenuItem.Checked;
			// The worker is started only when checked and idle, so toggling quickly does not start
			// it twice.
			if(autoFetchToolStripMenuItem.Checked && !AutoFetchWorker.IsBusy){
				AutoFetchWorker.RunWorkerAsync();
			}
		}

		/// <summary>
		/// Repeats passes over the visible tiles with a one-second pause while auto fetch stays
		/// checked. Any exception ends the loop, and the item is always unchecked on the UI thread
		/// at the end.
		/// </summary>
		private void DoAutoFetch(object sender, DoWorkEventArgs e)
		{
			try {
				// Each pass converts with the scale in use at its start, so passes follow zooms
				// and scrolls.
				do {
					ListTiles(settings.GetScaleName(), false, this.DoFetch);
					Thread.Sleep(1000);
				} while (autoFetchToolStripMenuItem.Checked);
			} catch {
			} finally {
				Invoke(new MethodInvoker(() => autoFetchToolStripMenuItem.Checked = false));
			}
		}
		#endregion
		/// <summary>
		/// Replaces any earlier working copy with fresh deep clones, so edits to it leave MyTracks
		/// unchanged.
		/// </summary>
		public TrackList MakeWorkingCopyOfTracks()
		{
			MyTrackWorkingCopy = new TrackList();
			foreach (Track t in MyTracks) {
				MyTrackWorkingCopy.Add((Track)DeepClone.DC(t));
			}
			return MyTrackWorkingCopy;
		}

		/// <summary>
		/// Clones again on commit, so later edits to the working copy do not reach MyTracks.
		/// </summary>
		public void CommitWorkingCopyOfTracks()
		{
			MyTracks.Clear();
			foreach (Track t in MyTrackWorkingCopy) {
				MyTracks.Add((Track)DeepClone.DC(t));
			}
		}

		/// <summary>
		/// Returns the live list, not a copy.
		/// </summary>
		public TrackList GetMyTracks()
		{
			return MyTracks;
		}
		
		/// <summary>
		/// Creates a new measure form each time and gives it this form.
		/// </summary>
		private void measureToolStripMenuItem_Click(object sender, EventArgs e)
		{
			measureFrm = new FrmMeasure();
			measureFrm.Init(this);
			measureFrm.Show(this);
		}

		/// <summary>
		/// Stores a measure in map units and rebuilds every measure's screen line at the current
		/// scale.
		/// </summary>
		public void AddMeasure(MapPoint firstPoint, MapPoint secondPoint, string label)
		{
			MyMeasuresMap.Add(new Measure(firstPoint.Pt, secondPoint.Pt, label));
			// The whole screen list is regenerated, so it stays parallel to MyMeasuresMap.
			MyMeasuresScreen.Clear();
			ProdScale prod = settings.GetProdScale();
			foreach (Measure m in MyMeasuresMap) {
				Point p1 = prod.ToScreen(m.Point1);
				Point p2 = prod.ToScreen(m.Point2);
				MyMeasuresScreen.Add(new Measure(p1, p2, m.Label));
			}
		}

		/// <summary>
		/// Clears measures in both forms and redraws.
		/// </summary>
		private void clearLinesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MyMeasuresMap.Clear();
			MyMeasuresScreen.Clear();
			DrawMapobjects();
		}

		private void copyToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Copies north (Y) then east (X), separated by a space, in the same order as the menu
			// label.
			Clipboard.SetText(currentMapPosition.Y.ToString() + " " + currentMapPosition.X.ToString());
		}
    }
}
