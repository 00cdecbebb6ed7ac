using System;
using System.Collections.Generic;
using System.Drawing;

namespace MapTo
{
    /// <summary>
    /// A collection of waypoint/tracks/routes to be drawn on a map
    /// </summary>
    public class GPX
    {
        /// <summary>
        /// Point list
        /// </summary>
        public List<MapPoint> Points;

        /// <summary>
        /// Trk/Rte/Wpt name
        /// </summary>
        public string Name
        {
            get;
            set;
        }
        /// <summary>
        /// Draw: waypoint/track/route. Maybe others
        /// </summary>
        public MapPoint.Element Type
        {
            get;
            set;
        }
        /// <summary>
        /// Color of trk/rte to draw
        /// </summary>
        public Color Color
        {
            get;
            set;
        }


        /// <summary>
        /// GPX point/track/route list
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="type">Type</param>
        /// <param name="p_points">Point list</param>
        public GPX(string name, MapPoint.Element type, List<MapPoint> p_points)
        {
            // The list is stored by reference. Later changes to the caller's list show up in this
            // GPX.
            this.Name = name;
            this.Points = p_points;
            // Type tells the drawing code whether the points form a track, a route or a set of
            // waypoints.
            this.Type = type;
        }

        /// <summary>
        /// GPX point/track/route list
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="type">Type</param>
        /// <param name="p_points">Point list</param>
        /// <param name="c">Color</param>
        public GPX(string name, MapPoint.Element type, List<MapPoint> p_points, Color c)
            : this(name, type, p_points)
        {
            // The three-argument constructor leaves Color at its default, the empty Color.
            this.Color = c;
        }

        /// <summary>
        /// Is the GPX visible or not
        /// </summary>
        public bool Visible
        {
            // Visible is not set by either constructor, so a new GPX starts hidden.
            get;
            set;
        }





    }
}
