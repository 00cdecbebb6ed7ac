using System;
using System.Drawing;
using System.Collections.Generic;

namespace MapTo
{
    /// <summary>
    /// A MapTo representation of a GPX track.
    /// </summary>
    [Serializable]
    public class Track : System.ICloneable
    {
        #region Static Fields

        /// <summary>
        /// Track's constructor defaults to Blue rather than this value, and GetTrackColor falls
        /// back to Red.
        /// </summary>
        public static Color DEFAULT_TRACK_COLOR = Color.Red;

        #endregion

        #region Fields

        private double minLatF;
        private double maxLatF;
        private double minLonF;
        private double maxLonF;
        private PointList trkpts;
        [NonSerialized]
        private Graphics tileGraphics;

        #endregion

        #region Constructors

        /// <summary>
        /// A new track is visible and blue, with empty name and description, and it owns an empty
        /// point list.
        /// </summary>
        public Track()
        {
            this.TrackName = "";
            this.TrackDesc = "";
            this.TrackColor = Color.FromName("Blue");
            this.TrackHidden = false;
            this.trkpts = new PointList();
        }

        /// <summary>
        /// A new track with the given ID.
        /// </summary>
        public Track(int id) : this()
        {
            this.ID = id;
        }

        #endregion

        #region Public Properties

        public string TrackName { get; set; }
        public string TrackDesc { get; set; }
        public Color TrackColor { get; set; }
        public bool TrackHidden { get; set; }
        public int ID { get; set; }
        /// <summary>
        /// The points in whole-map pixels, made by BuildScreenTrack.
        /// </summary>
        public Point[] ScreenPoints { get; set; }

        /// <summary>
        /// The same value as TrackColor.
        /// </summary>
        public Color Color
        {
            get { return TrackColor; }
            set { TrackColor = value; }
        }

        /// <summary>
        /// The inverse of TrackHidden.
        /// </summary>
        public bool Visible
        {
            get { return !TrackHidden; }
            set { TrackHidden = !value; }
        }

        /// <summary>
        /// This returns the live list, so changes to it change the track.
        /// </summary>
        public PointList Points
        {
            get { return trkpts; }
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Returns Red for a null track or an unset color. Comparing with Color.Empty only matches
        /// the empty value itself, not named colors with the same ARGB.
        /// </summary>
        public static Color GetTrackColor(Track t)
        {
            if (t == null || t.TrackColor == Color.Empty)
                return Color.Red;
            return t.TrackColor;
        }

        /// <summary>
        /// Add a track point to the track.
        /// </summary>
        /// <param name="trkpt">
        /// The track point.
        /// </param>
        public void Add(MapPoint trkpt)
        {
            trkpts.Add(trkpt);
        }

        /// <summary>
        /// Converts every point to whole-map pixels of the given scale.
        /// </summary>
        public void BuildScreenTrack(ProdScale scale)
        {
            Point[] points = new Point[trkpts.Count];
            for (int i = 0; i < trkpts.Count; i++)
            {
                points[i] = scale.ToScreen(trkpts[i].Pt);
            }
            ScreenPoints = points;
        }

        /// <summary>
        /// The kind shown in menus and lists.
        /// </summary>
        public virtual string GetTypeAsString()
        {
            return "Track";
        }

        /// <summary>
        /// A copy of the same type, with its own cloned points.
        /// </summary>
        public object Clone()
        {
            Track copy = (Track)this.MemberwiseClone();
            copy.trkpts = new PointList();
            foreach (MapPoint p in trkpts)
            {
                copy.trkpts.Add((MapPoint)p.Clone());
            }
            return copy;
        }

        #endregion
    }
}
