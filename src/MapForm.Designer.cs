using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace MapTo
{
    public partial class MapForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ContextMenuStrip menu;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem currentPosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mapScaleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem fetchMapToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reloadTileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem routeTrackToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem drawCirclesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newTrackToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem joinTracksToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editTrackToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gotoGoogleMapsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gotoKarttapaikkaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem currentPositionToolStripMenuItem;
        private System.Windows.Forms.Timer TooltipTimer;
        private System.Windows.Forms.ToolStripMenuItem fetchAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadGPXToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveGPXToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newRouteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem allRoutesTracksToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem newWaypointToolStripMenuItem;
        private System.Windows.Forms.Timer MapObjectsTimer;
        private System.Windows.Forms.ToolStripMenuItem gotoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fetchAdvancedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autoFetchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem multiLevelFetchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showHideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeFromMapToolStripMenuItem;
        public System.ComponentModel.BackgroundWorker FetchAllWorker;
        public System.ComponentModel.BackgroundWorker AutoFetchWorker;
        private System.Windows.Forms.ToolStripMenuItem clearLinesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem measureToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToClipboardToolStripMenuItem;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapForm));
            menu = new System.Windows.Forms.ContextMenuStrip(components);
            currentPositionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            currentPosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            editTrackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            gotoGoogleMapsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            gotoKarttapaikkaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            copyToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            loadGPXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            saveGPXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            routeTrackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            joinTracksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            newRouteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            newTrackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            newWaypointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            allRoutesTracksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            showHideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            removeFromMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            mapScaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            fetchMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            reloadTileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            fetchAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            fetchAdvancedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            autoFetchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            multiLevelFetchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            drawCirclesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            clearCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            measureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            clearLinesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            gotoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            TooltipTimer = new System.Windows.Forms.Timer(components);
            FetchAllWorker = new System.ComponentModel.BackgroundWorker();
            MapObjectsTimer = new System.Windows.Forms.Timer(components);
            AutoFetchWorker = new System.ComponentModel.BackgroundWorker();
            menu.SuspendLayout();
            SuspendLayout();
            // 
            // menu
            // 
            menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { currentPositionToolStripMenuItem, currentPosToolStripMenuItem, fileToolStripMenuItem, routeTrackToolStripMenuItem, settingsToolStripMenuItem, mapScaleToolStripMenuItem, fetchMapToolStripMenuItem, reloadTileToolStripMenuItem, fetchAllToolStripMenuItem, fetchAdvancedToolStripMenuItem, toolsToolStripMenuItem, gotoToolStripMenuItem, aboutToolStripMenuItem, exitToolStripMenuItem });
            menu.Name = "menu";
            menu.Size = new System.Drawing.Size(200, 290);
            // 
            // currentPositionToolStripMenuItem
            // 
            currentPositionToolStripMenuItem.Name = "currentPositionToolStripMenuItem";
            currentPositionToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            currentPositionToolStripMenuItem.Text = "Current Pos";
            // 
            // currentPosToolStripMenuItem
            // 
            currentPosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { editTrackToolStripMenuItem, gotoGoogleMapsToolStripMenuItem, gotoKarttapaikkaToolStripMenuItem, copyToClipboardToolStripMenuItem });
            currentPosToolStripMenuItem.Name = "currentPosToolStripMenuItem";
            currentPosToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            currentPosToolStripMenuItem.Text = "Current Position";
            // 
            // editTrackToolStripMenuItem
            // 
            editTrackToolStripMenuItem.Name = "editTrackToolStripMenuItem";
            editTrackToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            editTrackToolStripMenuItem.Text = "Edit Route/Track/Waypoints";
            editTrackToolStripMenuItem.Click += OnTrackEditor;
            // 
            // gotoGoogleMapsToolStripMenuItem
            // 
            gotoGoogleMapsToolStripMenuItem.Name = "gotoGoogleMapsToolStripMenuItem";
            gotoGoogleMapsToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            gotoGoogleMapsToolStripMenuItem.Text = "Goto Google Maps";
            gotoGoogleMapsToolStripMenuItem.Click += OnGotoGoogle;
            // 
            // gotoKarttapaikkaToolStripMenuItem
            // 
            gotoKarttapaikkaToolStripMenuItem.Name = "gotoKarttapaikkaToolStripMenuItem";
            gotoKarttapaikkaToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            gotoKarttapaikkaToolStripMenuItem.Text = "Goto NLS Finland";
            gotoKarttapaikkaToolStripMenuItem.Click += OnClickNLS;
            // 
            // copyToClipboardToolStripMenuItem
            // 
            copyToClipboardToolStripMenuItem.Name = "copyToClipboardToolStripMenuItem";
            copyToClipboardToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            copyToClipboardToolStripMenuItem.Text = "Copy To Clipboard";
            copyToClipboardToolStripMenuItem.Click += copyToClipboardToolStripMenuItem_Click;
            // 
            // fileToolStripMenuItem
            // 
            fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { loadGPXToolStripMenuItem, saveGPXToolStripMenuItem, exportToolStripMenuItem });
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            fileToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            fileToolStripMenuItem.Text = "File";
            // 
            // loadGPXToolStripMenuItem
            // 
            loadGPXToolStripMenuItem.Name = "loadGPXToolStripMenuItem";
            loadGPXToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            loadGPXToolStripMenuItem.Text = "Load GPX";
            loadGPXToolStripMenuItem.Click += loadGPXToolStripMenuItem_Click;
            // 
            // saveGPXToolStripMenuItem
            // 
            saveGPXToolStripMenuItem.Name = "saveGPXToolStripMenuItem";
            saveGPXToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            saveGPXToolStripMenuItem.Text = "Save GPX";
            saveGPXToolStripMenuItem.Click += saveGPXToolStripMenuItem_Click;
            // 
            // exportToolStripMenuItem
            // 
            exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            exportToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            exportToolStripMenuItem.Text = "Export";
            exportToolStripMenuItem.Click += exportToolStripMenuItem_Click;
            // 
            // routeTrackToolStripMenuItem
            // 
            routeTrackToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { joinTracksToolStripMenuItem, newRouteToolStripMenuItem, newTrackToolStripMenuItem, newWaypointToolStripMenuItem, allRoutesTracksToolStripMenuItem, showHideToolStripMenuItem, toolStripSeparator1, removeFromMapToolStripMenuItem, clearToolStripMenuItem });
            routeTrackToolStripMenuItem.Name = "routeTrackToolStripMenuItem";
            routeTrackToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            routeTrackToolStripMenuItem.Text = "Route/Track/Waypoints";
            // 
            // joinTracksToolStripMenuItem
            // 
            joinTracksToolStripMenuItem.Name = "joinTracksToolStripMenuItem";
            joinTracksToolStripMenuItem.Size = new System.Drawing.Size(275, 22);
            joinTracksToolStripMenuItem.Text = "Rte/Trk/Wpt Manager";
            joinTracksToolStripMenuItem.Click += OnTrackManager;
            // 
            // newRouteToolStripMenuItem
            // 
            newRouteToolStripMenuItem.Name = "newRouteToolStripMenuItem";
            newRouteToolStripMenuItem.Size = new System.Drawing.Size(275, 22);
            newRouteToolStripMenuItem.Text = "New Route";
            newRouteToolStripMenuItem.Click += OnNewRoute;
            // 
            // newTrackToolStripMenuItem
            // 
            newTrackToolStripMenuItem.Name = "newTrackToolStripMenuItem";
            newTrackToolStripMenuItem.Size = new System.Drawing.Size(275, 22);
            newTrackToolStripMenuItem.Text = "New Track";
            newTrackToolStripMenuItem.Click += OnNewTrack;
            // 
            // newWaypointToolStripMenuItem
            // 
            newWaypointToolStripMenuItem.Name = "newWaypointToolStripMenuItem";
            newWaypointToolStripMenuItem.Size = new System.Drawing.Size(275, 22);
            newWaypointToolStripMenuItem.Text = "New Waypoint";
            newWaypointToolStripMenuItem.Click += OnNewWaypoint;
            // 
            // allRoutesTracksToolStripMenuItem
            // 
            allRoutesTracksToolStripMenuItem.Name = "allRoutesTracksToolStripMenuItem";
            allRoutesTracksToolStripMenuItem.Size = new System.Drawing.Size(275, 22);
            allRoutesTracksToolStripMenuItem.Text = "Edit";
            // 
            // showHideToolStripMenuItem
            // 
            showHideToolStripMenuItem.Name = "showHideToolStripMenuItem";
            showHideToolStripMenuItem.Size = new System.Drawing.Size(275, 22);
            showHideToolStripMenuItem.Text = "Show/Hide";
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(272, 6);
            // 
            // removeFromMapToolStripMenuItem
            // 
            removeFromMapToolStripMenuItem.Name = "removeFromMapToolStripMenuItem";
            removeFromMapToolStripMenuItem.Size = new System.Drawing.Size(275, 22);
            removeFromMapToolStripMenuItem.Text = "Remove";
            // 
            // clearToolStripMenuItem
            // 
            clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            clearToolStripMenuItem.Size = new System.Drawing.Size(275, 22);
            clearToolStripMenuItem.Text = "Clear All Routes,Tracks and Waypoints";
            clearToolStripMenuItem.Click += OnClearTracks;
            // 
            // settingsToolStripMenuItem
            // 
            settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            settingsToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            settingsToolStripMenuItem.Text = "Settings..";
            settingsToolStripMenuItem.Click += OnShowSettings;
            // 
            // mapScaleToolStripMenuItem
            // 
            mapScaleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripMenuItem2, toolStripMenuItem4, toolStripMenuItem3 });
            mapScaleToolStripMenuItem.Name = "mapScaleToolStripMenuItem";
            mapScaleToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            mapScaleToolStripMenuItem.Text = "Map Scale";
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new System.Drawing.Size(125, 22);
            toolStripMenuItem2.Text = "1:16000";
            toolStripMenuItem2.Click += OnSetScale;
            // 
            // toolStripMenuItem4
            // 
            toolStripMenuItem4.Name = "toolStripMenuItem4";
            toolStripMenuItem4.Size = new System.Drawing.Size(125, 22);
            toolStripMenuItem4.Text = "1:80000";
            toolStripMenuItem4.Click += OnSetScale;
            // 
            // toolStripMenuItem3
            // 
            toolStripMenuItem3.Name = "toolStripMenuItem3";
            toolStripMenuItem3.Size = new System.Drawing.Size(125, 22);
            toolStripMenuItem3.Text = "1:2000000";
            toolStripMenuItem3.Click += OnSetScale;
            // 
            // fetchMapToolStripMenuItem
            // 
            fetchMapToolStripMenuItem.Name = "fetchMapToolStripMenuItem";
            fetchMapToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            fetchMapToolStripMenuItem.Text = "Fetch Tile";
            fetchMapToolStripMenuItem.Click += OnFetchTile;
            // 
            // reloadTileToolStripMenuItem
            // 
            reloadTileToolStripMenuItem.Name = "reloadTileToolStripMenuItem";
            reloadTileToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            reloadTileToolStripMenuItem.Text = "Reload Tile";
            reloadTileToolStripMenuItem.Click += OnReloadTile;
            // 
            // fetchAllToolStripMenuItem
            // 
            fetchAllToolStripMenuItem.Name = "fetchAllToolStripMenuItem";
            fetchAllToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            fetchAllToolStripMenuItem.Text = "Fetch All";
            fetchAllToolStripMenuItem.Click += fetchAllToolStripMenuItem_Click;
            // 
            // fetchAdvancedToolStripMenuItem
            // 
            fetchAdvancedToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { autoFetchToolStripMenuItem, multiLevelFetchToolStripMenuItem });
            fetchAdvancedToolStripMenuItem.Name = "fetchAdvancedToolStripMenuItem";
            fetchAdvancedToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            fetchAdvancedToolStripMenuItem.Text = "Fetch Advanced";
            // 
            // autoFetchToolStripMenuItem
            // 
            autoFetchToolStripMenuItem.Name = "autoFetchToolStripMenuItem";
            autoFetchToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            autoFetchToolStripMenuItem.Text = "Auto Fetch";
            autoFetchToolStripMenuItem.Click += OnClickAutoFetch;
            // 
            // multiLevelFetchToolStripMenuItem
            // 
            multiLevelFetchToolStripMenuItem.Name = "multiLevelFetchToolStripMenuItem";
            multiLevelFetchToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            multiLevelFetchToolStripMenuItem.Text = "Multi-Level Fetch";
            multiLevelFetchToolStripMenuItem.Click += multiLevelFetchToolStripMenuItem_Click;
            // 
            // toolsToolStripMenuItem
            // 
            toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { drawCirclesToolStripMenuItem, clearCToolStripMenuItem, measureToolStripMenuItem, clearLinesToolStripMenuItem });
            toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            toolsToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            toolsToolStripMenuItem.Text = "Tools";
            // 
            // drawCirclesToolStripMenuItem
            // 
            drawCirclesToolStripMenuItem.Name = "drawCirclesToolStripMenuItem";
            drawCirclesToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            drawCirclesToolStripMenuItem.Text = "Draw Circles...";
            drawCirclesToolStripMenuItem.Click += OnDrawCircles;
            // 
            // clearCToolStripMenuItem
            // 
            clearCToolStripMenuItem.Name = "clearCToolStripMenuItem";
            clearCToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            clearCToolStripMenuItem.Text = "Clear Circles";
            clearCToolStripMenuItem.Click += OnClearCircles;
            // 
            // measureToolStripMenuItem
            // 
            measureToolStripMenuItem.Name = "measureToolStripMenuItem";
            measureToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            measureToolStripMenuItem.Text = "Measure...";
            measureToolStripMenuItem.Click += measureToolStripMenuItem_Click;
            // 
            // clearLinesToolStripMenuItem
            // 
            clearLinesToolStripMenuItem.Name = "clearLinesToolStripMenuItem";
            clearLinesToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            clearLinesToolStripMenuItem.Text = "Clear Measures";
            clearLinesToolStripMenuItem.Click += clearLinesToolStripMenuItem_Click;
            // 
            // gotoToolStripMenuItem
            // 
            gotoToolStripMenuItem.Name = "gotoToolStripMenuItem";
            gotoToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            gotoToolStripMenuItem.Text = "Goto";
            gotoToolStripMenuItem.Click += OnGoto;
            // 
            // aboutToolStripMenuItem
            // 
            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            aboutToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            aboutToolStripMenuItem.Text = "About";
            aboutToolStripMenuItem.Click += OnAbout;
            // 
            // exitToolStripMenuItem
            // 
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            exitToolStripMenuItem.Text = "Exit";
            exitToolStripMenuItem.Click += OnExit;
            // 
            // TooltipTimer
            // 
            TooltipTimer.Interval = 500;
            TooltipTimer.Tick += OnTimer;
            // 
            // FetchAllWorker
            // 
            FetchAllWorker.WorkerSupportsCancellation = true;
            FetchAllWorker.DoWork += FetchAllDoWork;
            // 
            // MapObjectsTimer
            // 
            MapObjectsTimer.Tick += OnMapObjectsDraw;
            // 
            // AutoFetchWorker
            // 
            AutoFetchWorker.WorkerSupportsCancellation = true;
            AutoFetchWorker.DoWork += DoAutoFetch;
            // 
            // MapForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(848, 642);
            DoubleBuffered = true;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Name = "MapForm";
            Text = "MapTo";
            FormClosing += OnClosing;
            Load += OnLoad;
            MouseClick += OnMouseClick;
            MouseMove += OnMouseMove;
            menu.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
