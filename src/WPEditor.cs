/*
 * A dialog for editing one Waypoints collection from the map form's working copy. A list view
 * mirrors the collection's points, a PointEditor edits the selected point, and the map is redrawn
 * from screen points recomputed at the current scale. Choosing a combo entry maps its position to
 * a working-copy index and loads that collection. A list selection loads the editor, and a
 * deselection writes the editor back into that point. A one-step undo snapshot (UndoTrack plus
 * UndoSelection) is taken before edits and restored by OnUndo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace MapTo {
  public class WPEditor : Form {
      private System.ComponentModel.IContainer components;
    private GroupBox groupBox1;
    private ListView lvTrackPoints;
    private ColumnHeader No;
    private ColumnHeader Lat;
    private ColumnHeader Lon;
    private Button button1;
    private Button button2;
    private Button btnUndo;
    private Button button5;
    private ToolTip toolTip;
    public CheckBox cbNewPoint;
    private Label label26;
    private ComboBox cbCollection;
    private Button btnNewCollection;
    PointEditor pe;

    /// <summary>
    /// The collection being edited. FillTrack builds list rows in Points order, so row i shows
    /// Points[i].
    /// </summary>
    public Waypoints MyWaypoints = new Waypoints();
        
    private MapForm mapForm { get; set; }
      /// <summary>
      /// UndoTrack stores the points as they were before the last change
      /// </summary>
      PointList UndoTrack = new PointList();
      /// <summary>
      /// The row that was selected when the snapshot was taken, or -1 for none; OnUndo reselects
      /// it.
      /// </summary>
      int UndoSelection = -1;

      /// <summary>
      /// The last combo index that was seen selected, kept so the entry can still be renamed while
      /// SelectedIndex is -1.
      /// </summary>
      int lastIndex = -1;

    public WPEditor(MapForm parentForm) {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      mapForm = parentForm;
      // The editor is initialised before OnUpdateCoord is subscribed, and both happen after
      // InitializeComponent creates pe.
      pe.Init(mapForm);
      pe.OnUpdateCoord += new PointEditor.PointChangedEvent(pe_OnUpdateCoord);
      // Only Waypoints tracks are listed, in working-copy order; FindByIndex walks the same order
      // to turn a combo position back into an index.
      foreach (Track t in parentForm.MyTrackWorkingCopy) {
            if (t is Waypoints) {
                cbCollection.Items.Add(t.TrackName);
            }
      }
      
    }

    void OnOk(object sender, EventArgs e) {

        if (lvTrackPoints.SelectedIndices.Count > 0) {
            // Pending editor values are written into the selected point. SaveToMapPoint takes a
            // snapshot, but the next line drops it, so no undo remains after Ok.
            SaveToMapPoint(lvTrackPoints.SelectedIndices[0]);
        }
      UndoTrack.Clear(); 
      // The collection name is taken from the combo text, which may have been typed rather than
      // chosen.
      MyWaypoints.TrackName = cbCollection.Text;
      DialogResult = DialogResult.OK;
      mapForm.OnWPEditorOk();
    }

    void OnCancel(object sender,EventArgs e) {
      // Clears the snapshot and notifies the map form; changes already made to MyWaypoints are not
      // reverted here.
      UndoTrack.Clear();
      DialogResult = DialogResult.Cancel;
      mapForm.OnWPEditorClose();
    }

    public void AddNewPoint(MapPoint p) {
      // Writes pending editor values into the selected point first, as OnOk does: FillTrack
      // clears the list without deselecting it, so OnSelStateChanged does not save them.
      if (lvTrackPoints.SelectedIndices.Count > 0) {
          SaveToMapPoint(lvTrackPoints.SelectedIndices[0]);
      }
      // Snapshot is taken before the add, so undo removes the new point. SetSelection takes a
      // snapshot of its own with the new point, so this one is put back after it.
      StoreUndo();
      PointList undoTrack = UndoTrack;
      int undoSelection = UndoSelection;
      // StoreUndo clears UndoTrack in place, so without a fresh list here the snapshot held in
      // undoTrack would be overwritten.
      UndoTrack = new PointList();
      MyWaypoints.Points.Add(p);
      BuildScreenTrack();
      FillTrack(MyWaypoints);
      //Track selection to the new point just added
      SetSelection(MyWaypoints.Points.Count-1);
      UndoTrack = undoTrack;
      UndoSelection = undoSelection;
    }


    /// <summary>
    ///Store trackpoints in case of undo
    /// </summary>
    void StoreUndo() {
      // The snapshot holds Clone results rather than the objects in MyWaypoints.Points; OnUndo
      // clones them again when restoring.
      UndoTrack.Clear();
      foreach (MapPoint p in MyWaypoints.Points) {
        UndoTrack.Add((MapPoint)p.Clone());
      }
      // With no selection Undo selects no row.
      UndoSelection = lvTrackPoints.SelectedIndices.Count > 0 ? lvTrackPoints.SelectedIndices[0] : -1;
    }



    public void SelectWaypoints(Waypoints selectedTrack) {
      // A null collection is ignored and leaves the current one loaded.
      if (selectedTrack == null) {
        return;
      }
      MyWaypoints = selectedTrack;
      BuildScreenTrack();
      FillTrack(selectedTrack);
      // Setting SelectedItem may raise cbCollection_SelectedIndexChanged, which loads the
      // collection at that combo position.
      cbCollection.SelectedItem = selectedTrack.TrackName;
      // The snapshot is taken after loading, so Undo returns to the state the collection had when
      // it was loaded.
      StoreUndo();
    }


    public void FillTrack(Track track) {
      // Rebuilds the whole list, including the columns that replace the designer's three. The
      // first column is the row index, Lat shows Y and Lon shows X.
      lvTrackPoints.Clear();
      lvTrackPoints.View = View.Details;
      lvTrackPoints.Columns.Clear();
      lvTrackPoints.Columns.Add("#",50); 
      lvTrackPoints.Columns.Add("Lat",80); 
      lvTrackPoints.Columns.Add("Lon",80); 
      lvTrackPoints.Columns.Add("Name",50); 
      lvTrackPoints.Columns.Add("Desc",50); 
      int nIndex = 0;
      foreach (MapPoint p in track.Points) {
        ListViewItem item = new ListViewItem(""+nIndex);
        item.SubItems.Add(""+p.Y);
        item.SubItems.Add(""+p.X);
        item.SubItems.Add(p.Name);
        item.SubItems.Add(p.Desc);
        lvTrackPoints.Items.Add(item);
        nIndex++;
      }
    }
    /// <summary>
    /// Delete one or more selected points
    /// </summary>
    void OnDeletePoint(object sender, EventArgs e) {
      if (lvTrackPoints.SelectedIndices.Count == 0) {
          MessageBox.Show("Select one or more points first", "MapTo", MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
      }
      // The snapshot is taken before any removal, so one Undo restores every deleted point.
      StoreUndo();
      foreach (ListViewItem item in lvTrackPoints.SelectedItems) {
        MyWaypoints.Points.RemoveAt(item.Index);
        lvTrackPoints.Items.Remove(item);
      }
      BuildScreenTrack();
    }

    void OnUndo(object sender, EventArgs e) {
      // Undo covers one step only: the snapshot is cleared after a restore. For example, deleting
      // a point from five and pressing Undo twice restores the five points, then shows this
      // message.
      if (UndoTrack.Count == 0) {
          MessageBox.Show("Nothing to undo", "MapTo", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }
      MyWaypoints.Points.Clear();
      foreach (MapPoint p in UndoTrack) {
        MyWaypoints.Points.Add((MapPoint)p.Clone());
      }
      FillTrack(MyWaypoints);
      if (UndoSelection != -1) {
        lvTrackPoints.SelectedIndices.Clear();
        // Selecting the row raises OnSelStateChanged, which highlights the point and loads it into
        // the editor.
        lvTrackPoints.Items[UndoSelection].Selected = true;
      }

      BuildScreenTrack();
      UndoTrack.Clear();
    }

    void OnLoad(object sender, EventArgs e) {
    }
    public void FillCoordinates(int row) {
      // The row is used directly as an index into Points.
      pe.SetMapPoint(MyWaypoints.Points[row]);
      pe.FillCoordinates(true,true,true);
    }

    private enum WhatToFill {ERTS, YKJ, WGS};


    public void SetSelection(int selPoint) {
      // -1 leaves the current selection untouched.
      if (selPoint != -1) {
        lvTrackPoints.Select();
        lvTrackPoints.Focus();
        // Clearing raises a deselect for the old row, which saves the editor's values into that
        // point before the new row is selected.
        lvTrackPoints.SelectedIndices.Clear();
        lvTrackPoints.SelectedIndices.Add(selPoint);
        lvTrackPoints.EnsureVisible(selPoint);
        // The snapshot records the new selection, and MovePoint later reads the drag origin from
        // it.
        StoreUndo();
      }
    }

    /// <summary>
    /// Move one point after dragging
    /// </summary>
    public void MovePoint(Point dragMovePt) {
        int itemIndex = -1;
        if (lvTrackPoints.SelectedIndices.Count > 0) {
            itemIndex = lvTrackPoints.SelectedIndices[0];
        }
        // With no selected row, itemIndex stays -1 and nothing moves.
        if (itemIndex < 0 || itemIndex > MyWaypoints.ScreenPoints.Length) {
            return;
        }
      ProdScale ps = mapForm.settings.GetProdScale();
      Point old = MyWaypoints.ScreenPoints[itemIndex];

      MyWaypoints.ScreenPoints[itemIndex] = dragMovePt;
      // The screen point and the map coordinates of the point are both updated, so they stay
      // consistent without a full rebuild.
      MyWaypoints.Points[itemIndex].Pt= ps.ClientLocationToMapLocation(dragMovePt);

      Point start = mapForm.PointToScreen(old);
      // Client points are converted to screen coordinates and shifted by the scroll position,
      // because DrawReversibleLine draws in screen space.
      start.Offset(-mapForm.ScrollPosition.X,-mapForm.ScrollPosition.Y);

      Point end = mapForm.PointToScreen(dragMovePt);

      end.Offset(-mapForm.ScrollPosition.X,-mapForm.ScrollPosition.Y);
  
      // The drag origin is the point's position in the snapshot, that is, where it was before
      // dragging began.
      Point startp = UndoTrack[itemIndex].Pt;
      startp = ps.ToScreen(startp);
      startp = mapForm.PointToScreen(startp);
  
      startp.Offset(-mapForm.ScrollPosition.X,-mapForm.ScrollPosition.Y);

      // Reversible lines invert pixels, so drawing the previous line again erases it. The second
      // call then draws the line from the origin to the new drag position.
      ControlPaint.DrawReversibleLine(startp,start,Color.White);
      ControlPaint.DrawReversibleLine(startp,end,Color.White);
      RefreshListItem(itemIndex);
    }

    public void BuildScreenTrack() {
      ProdScale ps = mapForm.settings.GetProdScale();
      // Recomputes every screen point from map coordinates at the current scale, then repaints the
      // map.
      MyWaypoints.BuildScreenTrack(ps);
      mapForm.Refresh();
    }
    /// <summary>
    /// Point editor has changed the point, update listitem and map
    /// </summary>
    void pe_OnUpdateCoord(object sender, PointEventArgs e) {
      UpdateCoord();
    }
    /// <summary>
    /// Return the selected mappoint from listview
    /// </summary>
    private MapPoint GetSelMapPoint() {
      int index = lvTrackPoints.SelectedIndices[0];
      if (index != -1) {
        return MyWaypoints.Points[index];
      }
      return null;
    }
    /// <summary>
    /// Update coords in listitem and draw hilight on map
    /// </summary>
    private void UpdateCoord() {
      MapPoint p = GetSelMapPoint();
      int itemIndex = lvTrackPoints.SelectedIndices[0];
      lvTrackPoints.Items[itemIndex].SubItems[1].Text=p.Y.ToString();
      lvTrackPoints.Items[itemIndex].SubItems[2].Text=p.X.ToString();
      lvTrackPoints.Items[itemIndex].SubItems[3].Text=p.Name;
      lvTrackPoints.Items[itemIndex].SubItems[4].Text=p.Desc;
      ProdScale ps = mapForm.settings.GetProdScale();
      // Only this point's screen position is recomputed, rather than the whole track.
      MyWaypoints.ScreenPoints[itemIndex] = ps.ToScreen(p.Pt);      
      // The old highlight is removed first, so only the edited point stays highlighted.
      mapForm.RemoveHilightPoint();
      mapForm.HilightPoint(p);
    }

    /// <summary>
    /// Take info from edit controls and save in Mappoint
    /// </summary>
    private void SaveToMapPoint(int itemIndex) {
      // The snapshot is taken before the editor's values overwrite the point, so Undo reverts
      // them.
      StoreUndo();
      // The editor is written into the point only when the index is within Points.
      if (itemIndex < MyWaypoints.Points.Count) {
        pe.SaveToMapPoint(MyWaypoints.Points[itemIndex]);
      }
      RefreshListItem(itemIndex);
    }
    private void OnSelStateChanged(object sender, ListViewItemSelectionChangedEventArgs e) {
      if (e.IsSelected) {
        mapForm.RemoveHilightPoint();
        int nSel = e.ItemIndex;
        // The point is highlighted from the list text: Lat and Lon are parsed as integers and
        // passed as lon, lat. For example, row texts "120" and "450" give MapPoint(NONE, 450,
        // 120).
        if (lvTrackPoints.Items[nSel].SubItems.Count>2) {
          string slat = lvTrackPoints.Items[nSel].SubItems[1].Text;
          string slon = lvTrackPoints.Items[nSel].SubItems[2].Text;
          try {
            int lat = int.Parse(slat);
            int lon = int.Parse(slon);
            mapForm.HilightPoint(new MapPoint(MapPoint.Element.NONE, lon, lat));
          } catch {
            // If either text does not parse as an integer, the handler returns before the editor
            // is loaded.
            return;
          }
        }
        MapPoint p = MyWaypoints.Points[nSel];
        pe.FillData(p);
        // FillData loads the point's details, then FillCoordinates hands the same point to the
        // editor and fills its coordinate views.
        FillCoordinates(nSel);
        return;
      }
      //Must save mappoint when selection is changed
      SaveToMapPoint(e.ItemIndex);
    }
    public MapPoint GetSelectedPoint() {
      int selPoint = -1;
      if (lvTrackPoints.SelectedIndices.Count > 0) {
        selPoint = lvTrackPoints.SelectedIndices[0];
      }
      // Returns null when no row is selected or the row lies past the end of Points.
      if ((selPoint == -1) || (selPoint >= MyWaypoints.Points.Count)) {
        return null;
      }
      return MyWaypoints.Points[selPoint];
    }

    /// <summary>
    /// Refresh values in one listitem
    /// </summary>
    public void RefreshListItem(int index) {
        MapPoint p = MyWaypoints.Points[index];
        ListViewItem lvItem = lvTrackPoints.Items[index];
        lvItem.SubItems[1].Text=p.Y.ToString();
        lvItem.SubItems[2].Text=p.X.ToString();
        lvItem.SubItems[3].Text=p.Name;
        lvItem.SubItems[4].Text=p.Desc;
        // Also reloads the editor with this point, so the editor follows the refreshed row.
        FillCoordinates(index);
    }

    void OnNewCollection(object sender, EventArgs e) {

        Waypoints wp = new Waypoints();
        // The new collection is appended to both the working copy and the combo, so it is last in
        // each and FindByIndex maps the last combo entry to it.
        mapForm.MyTrackWorkingCopy.Add(wp);
        MyWaypoints = wp;
        FillTrack(MyWaypoints);
        cbCollection.Items.Add(wp.TrackName);
        // Selecting the new entry raises cbCollection_SelectedIndexChanged, which loads the
        // collection and takes a snapshot.
        cbCollection.SelectedIndex = cbCollection.Items.Count - 1; 
    }
    //User have changed combobox selection, select corresponding track
    private void cbCollection_SelectedIndexChanged(object sender, EventArgs e) {
        // A selection of -1, or one with no matching collection, changes nothing.
        int i = FindByIndex(cbCollection.SelectedIndex);
        if (i != -1) {
            Waypoints wp = (Waypoints)mapForm.MyTrackWorkingCopy[i];
            SelectWaypoints(wp);
        }
    }

    int FindByIndex(int index) {
        // Counts only Waypoints entries. For example, with working copy [Track, Waypoints A,
        // Track, Waypoints B], index 1 returns 3, and index 2 returns -1.
        int i = -1;
        int pos=-1;
        foreach (Track t in mapForm.MyTrackWorkingCopy) {
            i++;
            if (t is Waypoints) {
                pos++;
                if (pos == index) {
                    return i;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// User has changed name of collection
    /// </summary>
    void OnNameChanged(object sender, EventArgs e) {
        //First time triggered, store current index
        if (cbCollection.SelectedIndex != -1) {
            lastIndex = cbCollection.SelectedIndex;
        }
        // The collection name follows the combo text on every change.
        MyWaypoints.TrackName = cbCollection.Text;
        if (lastIndex != -1) {
            // Renames the stored combo entry, so the edited name stays in the list for this
            // collection.
            cbCollection.Items[lastIndex] = cbCollection.Text;
        }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.cbCollection = new System.Windows.Forms.ComboBox();
      this.label26 = new System.Windows.Forms.Label();
      this.lvTrackPoints = new System.Windows.Forms.ListView();
      this.No = new System.Windows.Forms.ColumnHeader();
      this.Lat = new System.Windows.Forms.ColumnHeader();
      this.Lon = new System.Windows.Forms.ColumnHeader();
      this.btnNewCollection = new System.Windows.Forms.Button();
      this.button1 = new System.Windows.Forms.Button();
      this.button2 = new System.Windows.Forms.Button();
      this.btnUndo = new System.Windows.Forms.Button();
      this.button5 = new System.Windows.Forms.Button();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.cbNewPoint = new System.Windows.Forms.CheckBox();
      this.pe = new MapTo.PointEditor();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBox1
      // 
      this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBox1.Controls.Add(this.cbCollection);
      this.groupBox1.Controls.Add(this.label26);
      this.groupBox1.Controls.Add(this.lvTrackPoints);
      this.groupBox1.Controls.Add(this.btnNewCollection);
      this.groupBox1.Location = new System.Drawing.Point(12, 12);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(233, 321);
      this.groupBox1.TabIndex = 0;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Waypoints";
      // 
      // cbCollection
      // 
      this.cbCollection.FormattingEnabled = true;
      this.cbCollection.Location = new System.Drawing.Point(65, 19);
      this.cbCollection.Name = "cbCollection";
      this.cbCollection.Size = new System.Drawing.Size(133, 21);
      this.cbCollection.TabIndex = 2;
      this.cbCollection.SelectedIndexChanged += new System.EventHandler(this.cbCollection_SelectedIndexChanged);
      this.cbCollection.TextChanged += new System.EventHandler(this.OnNameChanged);
      // 
      // label26
      // 
      this.label26.AutoSize = true;
      this.label26.Location = new System.Drawing.Point(6, 22);
      this.label26.Name = "label26";
      this.label26.Size = new System.Drawing.Size(53, 13);
      this.label26.TabIndex = 1;
      this.label26.Text = "Collection";
      // 
      // lvTrackPoints
      // 
      this.lvTrackPoints.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lvTrackPoints.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.No,
            this.Lat,
            this.Lon});
      this.lvTrackPoints.HideSelection = false;
      this.lvTrackPoints.Location = new System.Drawing.Point(8, 41);
      this.lvTrackPoints.Name = "lvTrackPoints";
      this.lvTrackPoints.Size = new System.Drawing.Size(219, 274);
      this.lvTrackPoints.TabIndex = 0;
      this.lvTrackPoints.UseCompatibleStateImageBehavior = false;
      this.lvTrackPoints.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.OnSelStateChanged);
      // 
      // No
      // 
      this.No.Text = "#";
      // 
      // Lat
      // 
      this.Lat.Text = "Lat";
      // 
      // Lon
      // 
      this.Lon.Text = "Lon";
      // 
      // btnNewCollection
      // 
      this.btnNewCollection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnNewCollection.Location = new System.Drawing.Point(204, 18);
      this.btnNewCollection.Name = "btnNewCollection";
      this.btnNewCollection.Size = new System.Drawing.Size(23, 23);
      this.btnNewCollection.TabIndex = 3;
      this.btnNewCollection.Text = "+";
      this.btnNewCollection.UseVisualStyleBackColor = true;
      this.btnNewCollection.Click += new System.EventHandler(this.OnNewCollection);
      // 
      // button1
      // 
      this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.button1.Location = new System.Drawing.Point(411, 368);
      this.button1.Name = "button1";
      this.button1.Size = new System.Drawing.Size(75, 23);
      this.button1.TabIndex = 0;
      this.button1.Text = "Ok";
      this.button1.UseVisualStyleBackColor = true;
      this.button1.Click += new System.EventHandler(this.OnOk);
      // 
      // button2
      // 
      this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.button2.Location = new System.Drawing.Point(492, 368);
      this.button2.Name = "button2";
      this.button2.Size = new System.Drawing.Size(75, 23);
      this.button2.TabIndex = 1;
      this.button2.Text = "Cancel";
      this.button2.UseVisualStyleBackColor = true;
      this.button2.Click += new System.EventHandler(this.OnCancel);
      // 
      // btnUndo
      // 
      this.btnUndo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnUndo.Location = new System.Drawing.Point(332, 368);
      this.btnUndo.Name = "btnUndo";
      this.btnUndo.Size = new System.Drawing.Size(75, 23);
      this.btnUndo.TabIndex = 2;
      this.btnUndo.Text = "Undo";
      this.toolTip.SetToolTip(this.btnUndo, "Undo last action");
      this.btnUndo.UseVisualStyleBackColor = true;
      this.btnUndo.Click += new System.EventHandler(this.OnUndo);
      // 
      // button5
      // 
      this.button5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.button5.Location = new System.Drawing.Point(251, 368);
      this.button5.Name = "button5";
      this.button5.Size = new System.Drawing.Size(75, 23);
      this.button5.TabIndex = 3;
      this.button5.Text = "Delete";
      this.toolTip.SetToolTip(this.button5, "Delete all selected points");
      this.button5.UseVisualStyleBackColor = true;
      this.button5.Click += new System.EventHandler(this.OnDeletePoint);
      // 
      // cbNewPoint
      // 
      this.cbNewPoint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.cbNewPoint.AutoSize = true;
      this.cbNewPoint.Location = new System.Drawing.Point(12, 345);
      this.cbNewPoint.Name = "cbNewPoint";
      this.cbNewPoint.Size = new System.Drawing.Size(137, 17);
      this.cbNewPoint.TabIndex = 4;
      this.cbNewPoint.Text = "Click new point on Map";
      this.cbNewPoint.UseVisualStyleBackColor = true;
      // 
      // pe
      // 
      this.pe.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right))));
      this.pe.Location = new System.Drawing.Point(251, 12);
      this.pe.Name = "pe";
      this.pe.Size = new System.Drawing.Size(306, 325);
      this.pe.TabIndex = 5;
      this.pe.Load += new System.EventHandler(this.OnLoad);
      // 
      // WPEditor
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ClientSize = new System.Drawing.Size(579, 395);
      this.Controls.Add(this.pe);
      this.Controls.Add(this.cbNewPoint);
      this.Controls.Add(this.btnUndo);
      this.Controls.Add(this.button5);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.button2);
      this.Controls.Add(this.button1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
      this.Name = "WPEditor";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
      this.Text = "WaypointEditor";
      this.Load += new System.EventHandler(this.OnLoad);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
