/*
 * Runs a dialog that builds a new route or track point by point for the parent map form. Points
 * arrive through AddNewPoint, and most edits first snapshot the point list with StoreUndo so that
 * OnUndo can restore one step. FillTrack rebuilds the list rows with leg and cumulative distances
 * in km, and BuildScreenTrack re-projects the track with the map's production scale and repaints
 * the map. Dragging a point through MovePoint updates its coordinates, draws rubber-band lines,
 * and starts a background worker that recomputes the rows from that point onward. Each row update
 * is marshalled back to the UI thread. Ok hands the name, points and color to the map form, while
 * Cancel discards them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace MapTo
{
	public partial class NewTrackForm : Form
    {
        /// <summary>
        /// Lets RefreshListItem re-invoke itself on the UI thread when the calculation worker calls
        /// it.
        /// </summary>
        private delegate void RefreshListDelegate(int startIndex);

		public Track NewTrack { get; set; }
		/// <summary>
		/// Must be set before the form loads, because OnLoad picks the title and tooltip from it,
		/// and Generate and OnOk pass it on.
		/// </summary>
		public MapPoint.Element RouteOrTrack { get; set; }
        /// <summary>
        /// Holds a single-level snapshot of the points; an empty list means there is nothing to
        /// undo.
        /// </summary>
        private List<MapPoint> UndoTrack { get; set; }
        /// <summary>
        /// Holds the row index that was selected when the snapshot was taken, or -1 for none.
        /// </summary>
        private int UndoSelection { get; set; }
        private MapForm mapForm { get; set; }
        /// <summary>
        /// Is shared by MovePoint on the UI thread and OnStartCalc on the worker. MovePoint stores
        /// a boxed true before it starts the worker, and the worker resets it to false at the start
        /// of each pass.
        /// </summary>
        private object NeedRecalc = new object();

		/// <summary>
		/// The parent is needed as early as OnLoad, which reads the parent's working-copy track
		/// count.
		/// </summary>
		public NewTrackForm(MapForm parent)
		{
			mapForm = parent;
			InitializeComponent();
		}

        /// <summary>
        /// Repaints the map at once, so the new color shows on the track being built.
        /// </summary>
        private void OnColorChanged(object sender, ColorChangedEventArgs e)
        {
            NewTrack.Color = e.newColor;
            BuildScreenTrack();
        }

        private void OnLoad(object sender, EventArgs e)
		{
			NewTrack = new Track( mapForm.MyTrackWorkingCopy.Count+1 );
			NewTrack.Color = Color.Green;
            UndoTrack = new List<MapPoint>();
			lvPoints.View = View.Details;
			lvPoints.Columns.Clear();
			lvPoints.Columns.Add( "#", 50 );
			lvPoints.Columns.Add( "Lat", 100 );
			lvPoints.Columns.Add( "Lon", 100 );
			lvPoints.Columns.Add( "From Previous", 80 );
			lvPoints.Columns.Add( "Cumulative", 80 );
			lvPoints.Columns.Add( "Name", 128);
			lvPoints.Columns.Add( "Desc", 128 );
			if( RouteOrTrack == MapPoint.Element.ROUTE )
			{
				toolTip1.SetToolTip( btnRouteGen, "Select first point of two subsequent points.\nWill generate a route between them." );
				Text = "New Route";
			}
			else
			{
				toolTip1.SetToolTip( btnRouteGen, "Select first point of two subsequent points.\nWill generate a track between them." );
				Text = "New Track";
			}
            // Subscribing only after the title and columns are set up means color changes are
            // handled once NewTrack exists.
            colorControl1.ColorChanged += OnColorChanged;
		}

		/// <summary>
		/// Each point is cloned, so later in-place edits such as MovePoint changing a point's Pt do
		/// not alter the snapshot.
		/// </summary>
		private void StoreUndo()
		{
			// store the undo points
			UndoTrack.Clear();
			foreach( var pt in NewTrack.Points )
				UndoTrack.Add( (MapPoint)pt.Clone() );

			// With no selection Undo selects no row.
			UndoSelection = lvPoints.SelectedIndices.Count > 0 ? lvPoints.SelectedIndices[0] : -1;
		}

		/// <summary>
		/// Appends a single row instead of rebuilding the list, so only the new point's distances
		/// are computed, against the current last point. For example, a cumulative distance of
		/// 1234.5 m shows as "1.23" with the "0.##" format.
		/// </summary>
		public void AddNewPoint( MapPoint p )
		{
            StoreUndo();

			if( NewTrack.Points.Count > 0 )
			{
				var lastPt = NewTrack.Points[NewTrack.Points.Count - 1];
				p.CalcDistances( lastPt );
			}

			NewTrack.Points.Add( p );
			BuildScreenTrack();

			// The row number is the row count plus one, which keeps numbering 1-based and in step
			// with the point index.
			var item = new ListViewItem( (lvPoints.Items.Count + 1).ToString() );
			item.SubItems.Add( p.Y.ToString() );
			item.SubItems.Add( p.X.ToString() );
			item.SubItems.Add( ( p.Distance / 1000.0 ).ToString( "0.##" ) );
			item.SubItems.Add( ( p.CumulativeDistance / 1000.0 ).ToString( "0.##" ) );
			item.SubItems.Add( p.Name );
			item.SubItems.Add( p.Desc );
			tbDist.Text = ( p.CumulativeDistance / 1000.0 ).ToString( "0.##" );
			lvPoints.Items.Add( item );
			tbNoPoints.Text = lvPoints.Items.Count.ToString();
			// Selecting the new row raises OnSelChanged, which highlights the point on the map.
			item.Selected = true;
		}

		/// <summary>
		/// Removes the last point from both the model and the list, and sets the total to the new
		/// last point's cumulative distance, or "0" when no point is left.
		/// </summary>
		private void RemoveLastPoint()
		{
			if( NewTrack.Points.Count > 0 )
			{
				NewTrack.Points.RemoveAt( NewTrack.Points.Count - 1 );
				if( NewTrack.Points.Count > 0 )
					tbDist.Text = ( NewTrack.Points[NewTrack.Points.Count - 1].CumulativeDistance / 1000.0 ).ToString( "0.##" );
				else
					tbDist.Text = "0";
			} // if
			var pscale = mapForm.settings.GetProdScale();
			NewTrack.BuildScreenTrack( pscale );
			if( lvPoints.Items.Count > 0 )
				lvPoints.Items.RemoveAt( lvPoints.Items.Count - 1 );
			tbNoPoints.Text = lvPoints.Items.Count.ToString();
		}

		public void BuildScreenTrack()
		{
			var prodScale = mapForm.settings.GetProdScale();
			NewTrack.BuildScreenTrack( prodScale );

			mapForm.Refresh();
		}

		/// <summary>
		/// Swaps the snapshot in and then clears it, so a second Undo without an edit in between
		/// reports that there is nothing to undo.
		/// </summary>
		private void OnUndo( object sender, EventArgs e )
		{
            if( UndoTrack.Count == 0 )
            {
                MessageBox.Show("Nothing to undo", "MapTo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
			// Undo point store is not an incremental undo, only one time
			NewTrack.Points.Clear();
			NewTrack.Points.AddRange( UndoTrack );
			UndoTrack.Clear();
			BuildScreenTrack();
			// Rows and distances are rebuilt because the restored points can differ anywhere in
			// the list.
			FillTrack();
			
			// The selection is reapplied after the refill, because FillTrack clears every item.
			if( UndoSelection != -1 )
				lvPoints.Items[UndoSelection].Selected = true;
			mapForm.Refresh();
			UndoTrack.Clear();
		}

		private void FillTrack()
		{
			FillTrack( lvPoints, NewTrack.Points, tbDist, tbNoPoints );
		}

		/// <summary>
		/// Lists the points with the distance from the previous point and from the start, in km.
		/// The track editor lists its points the same way.
		/// </summary>
		internal static void FillTrack( ListView lvPoints, List<MapPoint> points, TextBox tbDist, TextBox tbNoPoints )
		{
			// The first point gets zero distances and each later point is measured against its
			// predecessor, so cumulative values chain along the list. An empty list leaves both
			// boxes at "0".
			lvPoints.Items.Clear();
			MapPoint p1 = null;
			foreach( var p in points )
			{
				if( p1 != null )
					p.CalcDistances( p1 );
				else
					p.Distance = p.CumulativeDistance = 0;
				var item = new ListViewItem( ( lvPoints.Items.Count + 1 ).ToString() );
				item.SubItems.Add( p.Y.ToString() );
				item.SubItems.Add( p.X.ToString() );
				item.SubItems.Add( ( p.Distance / 1000.0 ).ToString( "0.##" ) );
				item.SubItems.Add( ( p.CumulativeDistance / 1000.0 ).ToString( "0.##" ) );
				item.SubItems.Add( p.Name );
				item.SubItems.Add( p.Desc );
				p1 = p;
				lvPoints.Items.Add( item );
			}
			if( p1 != null )
				tbDist.Text = ( p1.CumulativeDistance / 1000.0 ).ToString( "0.##" );
			else
				tbDist.Text = "0";
			tbNoPoints.Text = lvPoints.Items.Count.ToString();
		}

		/// <summary>
		/// Removes the highlight, hands the name, points and chosen color to the map form, and then
		/// clears the local list and rows before closing.
		/// </summary>
		private void OnOk( object sender, EventArgs e )
		{
			mapForm.RemoveHilightPoint();
			mapForm.AddNewTrack(RouteOrTrack, tbName.Text, NewTrack.Points, colorControl1.GetColor());
			NewTrack.Points.Clear();
			lvPoints.Items.Clear();
			Close();
		}

		private void OnCancel( object sender, EventArgs e )
		{
			mapForm.RemoveHilightPoint();
			NewTrack.Points.Clear();
			lvPoints.Items.Clear();
			mapForm.Refresh();
			Close();
		}

		/// <summary>
		/// The snapshot is taken only after a row is confirmed selected, so a rejected Delete keeps
		/// the previous undo state.
		/// </summary>
		private void OnDeletePoint( object sender, EventArgs e )
		{
			if( lvPoints.SelectedIndices.Count == 0 )
			{
				MessageBox.Show("Select one point first", "MapTo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
            StoreUndo();
			var index = lvPoints.SelectedIndices[0];
			NewTrack.Points.RemoveAt( index );
			lvPoints.Items.RemoveAt( index );
			// Deleting the last row shifts the index back one; for example, with 5 rows, deleting
			// index 4 leaves 4 rows and index 3.
			if( index > lvPoints.Items.Count - 1 )
				index--;
			if( index > 0 )
				lvPoints.Items[index].Selected = true;
			// A full refill is required because the removed point's neighbours are now adjacent,
			// which changes their leg distances.
			FillTrack();
			BuildScreenTrack();
		}

		private void OnRouteGen( object sender, EventArgs e )
		{
            Generate(RouteOrTrack);
		}

        /// <summary>
        /// Replaces the selected point and its successor with the points of a generated route or
        /// track. For example, with A, B, C and A selected, A and B are removed and the fetched
        /// points are inserted at index 0 ahead of C. Failures show a message, and the finally
        /// block always restores the cursor.
        /// </summary>
        private void Generate(MapPoint.Element rteTrk)
        {
            Cursor.Current = Cursors.WaitCursor;
            StoreUndo();

			try
			{
                if( lvPoints.SelectedIndices.Count == 0 )
                {
                    MessageBox.Show("Select one point of two subsequent points", "MapTo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                var ind = lvPoints.SelectedIndices[0];
                // The last point has no successor to route to.
                if( ind == NewTrack.Points.Count - 1 )
                {
                    MessageBox.Show("Cannot select last point", "MapTo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                var p1 = NewTrack.Points[ind];
                var p2 = NewTrack.Points[ind + 1];

                var fetchMap = FetchMap.getInstance(mapForm.settings, null);
                var route = fetchMap.FindRoute(p1.Pt, p2.Pt, rteTrk);

                var reader = new GPXReader();
                var trkList = reader.ReadGPX(route, "Route", rteTrk == MapPoint.Element.TRACK ? GPXReader.TRACKS : GPXReader.ROUTES, mapForm);
                // The undo snapshot becomes the list from before generation, holding the same
                // point objects rather than clones.
                if( trkList.Count > 0 )
                {
                    UndoTrack.Clear();
                    UndoTrack.AddRange( NewTrack.Points );
                }
                foreach( var trk in trkList )
                {
                    NewTrack.Points.RemoveAt( ind ); // remove p1
                    NewTrack.Points.RemoveAt( ind ); // remove p2
                    NewTrack.Points.InsertRange( ind, trk.Points );
                    FillTrack();
                }
                route.Close();
                BuildScreenTrack();
			}
			catch( System.Exception ex )
			{
				MessageBox.Show("Route generation failed\n" + ex.Message, "MapTo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
        }

		/// <summary>
		/// When several rows are selected, the last selected index is the one highlighted.
		/// </summary>
		private void OnSelChanged( object sender, EventArgs e )
		{
			mapForm.RemoveHilightPoint();
			if( lvPoints.SelectedIndices.Count > 0 )
				mapForm.HilightPoint( NewTrack.Points[lvPoints.SelectedIndices[lvPoints.SelectedIndices.Count - 1]] );
		}

		/// <summary>
		/// Called on each drag step with a client-area position. It rejects a missing selection,
		/// updates the selected point's screen and map location, and leaves the distance
		/// recalculation to the worker.
		/// </summary>
		public void MovePoint( Point dragMovePt )
		{
			int index = -1;
			if( lvPoints.SelectedIndices.Count > 0 )
				index = lvPoints.SelectedIndices[0];
			if( index < 0 || index > NewTrack.ScreenPoints.Length )
				return;

			var ppt = NewTrack.ScreenPoints[index];

			NewTrack.ScreenPoints[index] = dragMovePt;
			NewTrack.Points[index].Pt = mapForm.settings.GetProdScale().ClientLocationToMapLocation( dragMovePt );
            // If the worker is already busy, the flag makes it restart its pass from the index it
            // was first started with.
            lock ( NeedRecalc )
                NeedRecalc = true;
            if( !calcWorker.IsBusy )
                calcWorker.RunWorkerAsync(index);

            // Point.Empty marks a missing neighbour, as for the first or last point.
            Point prev = Point.Empty;
			if( index > 0 )
			{
				prev = mapForm.PointToScreen( NewTrack.ScreenPoints[index - 1] );
				prev.Offset( -mapForm.ScrollPosition.X, -mapForm.ScrollPosition.Y );
			}
			Point next = Point.Empty;
			if( index < NewTrack.ScreenPoints.Length - 1 )
			{
				next = mapForm.PointToScreen(NewTrack.ScreenPoints[index+1]);
				next.Offset(-mapForm.ScrollPosition.X, -mapForm.ScrollPosition.Y);
			}
			// DrawReversibleLine works in screen coordinates, so each point is converted and then
			// shifted by the map's scroll offset.
			ppt = mapForm.PointToScreen(ppt);
			ppt.Offset( -mapForm.ScrollPosition.X, -mapForm.ScrollPosition.Y );
			Point newPt = mapForm.PointToScreen(dragMovePt);
			newPt.Offset(-mapForm.ScrollPosition.X, -mapForm.ScrollPosition.Y);

			// Reversible lines invert pixels, so redrawing the segments to the old position erases
			// the previous step's lines before drawing lines to the new position.
			if(prev != Point.Empty)
				ControlPaint.DrawReversibleLine( prev, ppt, Color.White );
			if( next != Point.Empty )
				ControlPaint.DrawReversibleLine( next, ppt, Color.White );
			if( prev != Point.Empty )
				ControlPaint.DrawReversibleLine( prev, newPt, Color.White );
			if( next != Point.Empty )
				ControlPaint.DrawReversibleLine( next, newPt, Color.White );
		}

		private void OnChecked( object sender, EventArgs e )
		{
			// need to update ToolStrip, force complete repaint
			mapForm.MapObjects.Refresh();
		}

		/// <summary>
		/// A value of -1 is ignored. Otherwise the method replaces any multi-selection with the
		/// given row, scrolls it into view, and takes an undo snapshot so a following drag can be
		/// undone.
		/// </summary>
		public void SetSelection( int selPoint )
		{
			if( selPoint != -1 )
			{
				lvPoints.Select();
				lvPoints.Focus();
				lvPoints.SelectedIndices.Clear();
				lvPoints.Items[selPoint].Selected = true;
				lvPoints.EnsureVisible( selPoint );
	            StoreUndo();
			}
		}

		/// <summary>
		/// Recomputes a single row against its predecessor. The total shows a value only when the
		/// row is the last point, and shows "Calculating..." for any other row, so that mid-pass
		/// totals are never displayed.
		/// </summary>
		public void RefreshListItem( int index )
		{
			if( InvokeRequired )
			{
				var d = new RefreshListDelegate(RefreshListItem);
				Invoke( d, new object[] { index } );
				return;
			}
			MapPoint prev = index > 0 ? NewTrack.Points[index - 1] : null;
			MapPoint mpt = NewTrack.Points[index];

			if( prev != null )
				mpt.CalcDistances( prev );

			var item = lvPoints.Items[index];
			item.SubItems[1].Text = mpt.Y.ToString();
			item.SubItems[2].Text = mpt.X.ToString();
			item.SubItems[3].Text = ( mpt.Distance / 1000.0 ).ToString( "0.##" );
			item.SubItems[4].Text = ( mpt.CumulativeDistance / 1000.0 ).ToString( "0.##" );

			prev = mpt;
			if( prev != null && index == NewTrack.Points.Count - 1 )
				tbDist.Text = ( prev.CumulativeDistance / 1000.0 ).ToString( "0.##" );
			else
				tbDist.Text = "Calculating...";
		}

		/// <summary>
		/// Runs on the worker thread and refreshes rows from the start index to the end. If a new
		/// drag sets the flag mid-pass, the loop breaks and the outer while starts a fresh pass.
		/// </summary>
		private void OnStartCalc( object sender, DoWorkEventArgs e )
		{
			int index = (int)e.Argument;
			while( (bool)NeedRecalc )
			{
                lock (NeedRecalc)
                    NeedRecalc = false;
				for( int i = index; i < NewTrack.Points.Count; ++i )
				{
					RefreshListItem( i );
                    if ((bool)NeedRecalc)
                        break;
                } // for
			} // while
		}

		/// <summary>
		/// Returns null when no row is selected or when the selected index is past the point list.
		/// </summary>
		public MapPoint GetSelectedPoint()
		{
            int index = -1;
			if( lvPoints.SelectedIndices.Count > 0 )
				index = lvPoints.SelectedIndices[0];
			if( index == -1 || index >= NewTrack.Points.Count )
				return null;
			return NewTrack.Points[index];
		} // GetSelectedPoint
    } // NewTrackForm
} // namespace MapTo
