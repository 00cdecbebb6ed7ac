using System.Drawing;
using System.Collections.Generic;

namespace MapTo
{
    /// <summary>
    /// A MapTo representation of a GPX track.
    /// </summary>
    public class Track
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
        private List<MapPoint> trkpts;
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
            this.trkpts = new List<MapPoint>();
        }

        #endregion

        #region Public Properties

        public string TrackName { get; set; }
        public string TrackDesc { get; set; }
        public Color TrackColor { get; set; }
        public bool TrackHidden { get; set; }
        /// <summary>
        /// This returns the live list, so changes to it change the track.
        /// </summary>
        public List<MapPoint> Points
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

        #endregion
    }
}
