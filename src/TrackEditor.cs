using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MapTo
{
	/// <summary>
	/// Edits a route or track of MapForm.MyTrackWorkingCopy: its points, name and colour. OK
	/// commits the working copy, Cancel drops it.
	/// </summary>
	public partial class TrackEditor : Form
	{
		public Track MyTrack { get; set; }
		private List<MapPoint> UndoTrack { get; set; }
		private int UndoSelection { get; set; }
		private MapForm mapForm { get; set; }

		public TrackEditor(MapForm parent)
		{
			mapForm = parent;
			UndoTrack = new List<MapPoint>();
			UndoSelection = -1;
			InitializeComponent();
			lvPoints.View = View.Details;
			lvPoints.Columns.Clear();
			lvPoints.Columns.Add( "#", 50 );
			lvPoints.Columns.Add( "Lat", 100 );
			lvPoints.Columns.Add( "Lon", 100 );
			lvPoints.Columns.Add( "From Previous", 80 );
			lvPoints.Columns.Add( "Cumulative", 80 );
			lvPoints.Columns.Add( "Name", 128 );
			lvPoints.Columns.Add( "Desc", 128 );
		}

		/// <summary>
		/// Lists the track's points with the point firstShown at the top and the point selected
		/// chosen.
		/// </summary>
		public void FillTrack( Track track, int firstShown, int selected )
		{
			MyTrack = track;
			tbName.Text = track.TrackName;
			colorControl1.SetColor( track.Color );
			Text = "Edit " + track.GetTypeAsString();
			FillList();
			if( firstShown >= 0 && firstShown < lvPoints.Items.Count )
				lvPoints.TopItem = lvPoints.Items[firstShown];
			SetSelection( selected < lvPoints.Items.Count ? selected : -1 );
		}

		private void FillList()
		{
			NewTrackForm.FillTrack( lvPoints, MyTrack.Points, tbDist, tbNoPoints );
		}

		private void StoreUndo()
		{
			UndoTrack.Clear();
			foreach( MapPoint p in MyTrack.Points )
				UndoTrack.Add( (MapPoint)p.Clone() );
			UndoSelection = lvPoints.SelectedIndices.Count > 0 ? lvPoints.SelectedIndices[0] : -1;
		}

		private void Redraw()
		{
			MyTrack.BuildScreenTrack( mapForm.settings.GetProdScale() );
			mapForm.Refresh();
		}

		/// <summary>
		/// Selects a point chosen on the map; the undo store then holds the points as they were
		/// before a drag.
		/// </summary>
		public void SetSelection( int selPoint )
		{
			if( selPoint < 0 || selPoint >= lvPoints.Items.Count )
				return;
			lvPoints.SelectedIndices.Clear();
			lvPoints.Items[selPoint].Selected = true;
			lvPoints.EnsureVisible( selPoint );
			StoreUndo();
		}

		public MapPoint GetSelectedPoint()
		{
			if( lvPoints.SelectedIndices.Count == 0 || lvPoints.SelectedIndices[0] >= MyTrack.Points.Count )
				return null;
			return MyTrack.Points[lvPoints.SelectedIndices[0]];
		}

		/// <summary>
		/// The selected point follows a drag on the map; dragMovePt is in whole-map pixels.
		/// </summary>
		public void MovePoint( Point dragMovePt )
		{
			MapPoint p = GetSelectedPoint();
			if( p == null )
				return;
			int index = lvPoints.SelectedIndices[0];
			p.Pt = mapForm.settings.GetProdScale().ClientLocationToMapLocation( dragMovePt );
			MyTrack.ScreenPoints[index] = dragMovePt;
			FillList();
			lvPoints.Items[index].Selected = true;
			mapForm.Refresh();
		}

		private void OnSelChanged( object sender, EventArgs e )
		{
			mapForm.RemoveHilightPoint();
			mapForm.HilightPoint( GetSelectedPoint() );
		}

		private void OnDeletePoint( object sender, EventArgs e )
		{
			if( lvPoints.SelectedIndices.Count == 0 )
			{
				MessageBox.Show( "Select one point first", "MapTo", MessageBoxButtons.OK, MessageBoxIcon.Hand );
				return;
			}
			StoreUndo();
			int index = lvPoints.SelectedIndices[0];
			MyTrack.Points.RemoveAt( index );
			FillList();
			if( index > lvPoints.Items.Count - 1 )
				index--;
			if( index >= 0 )
				lvPoints.Items[index].Selected = true;
			Redraw();
		}

		/// <summary>
		/// One level of undo: a second undo has nothing to restore.
		/// </summary>
		private void OnUndo( object sender, EventArgs e )
		{
			if( UndoTrack.Count == 0 )
			{
				MessageBox.Show( "Nothing to undo", "MapTo", MessageBoxButtons.OK, MessageBoxIcon.Hand );
				return;
			}
			MyTrack.Points.Clear();
			MyTrack.Points.AddRange( UndoTrack );
			UndoTrack.Clear();
			FillList();
			if( UndoSelection >= 0 && UndoSelection < lvPoints.Items.Count )
				lvPoints.Items[UndoSelection].Selected = true;
			Redraw();
		}

		private void OnPointDetails( object sender, EventArgs e )
		{
			MapPoint p = GetSelectedPoint();
			if( p == null )
				return;
			PointEditFrm details = new PointEditFrm( mapForm );
			// The editor's coordinate formats are filled when it loads, so the point is set once shown.
			details.Shown += delegate { details.SetPoint( p ); };
			details.ShowDialog( this );
		}

		private void OnColorChanged( object sender, ColorChangedEventArgs e )
		{
			MyTrack.Color = e.newColor;
			mapForm.Refresh();
		}

		private void OnOk( object sender, EventArgs e )
		{
			mapForm.RemoveHilightPoint();
			MyTrack.TrackName = tbName.Text;
			MyTrack.Color = colorControl1.GetColor();
			mapForm.OnTrackEditorOk();
		}

		private void OnCancel( object sender, EventArgs e )
		{
			mapForm.RemoveHilightPoint();
			mapForm.OnTrackEditorClose();
		}
	}
}
