/*
 * A layer holds either waypoints or tracks, chosen by the flag given to the constructor; IsTrack
 * is simply its inverse. Both lists are created on first read, so they are never null, and Items
 * wraps whichever kind the flag selects in LayerItem entries for display.
 */
using System;
using System.Collections.Generic;

namespace MapTo
{
    /// <summary>
    /// MapTo custom class for GPX waypoint.
    /// </summary>
    public class Layer
    {
        #region Constructors

        public Layer(bool p_isWayPoint)
        {
            this.IsWayPoint = p_isWayPoint;
        }

        #endregion

        #region Public Properties

        public string Id { get; set; }
        public bool IsWayPoint { get; set; }
        public bool IsTrack { get { return !IsWayPoint; } }
        
        private List<WayPoint> waypoints;
        public List<WayPoint> WayPoints
        {
            get
            {
                if (waypoints == null)
                    waypoints = new List<WayPoint>();
                return waypoints;
            }
        }

        private List<Track> tracks;
        public List<Track> Tracks
        {
            get
            {
                if (tracks == null)
                    tracks = new List<Track>();
                return tracks;
            }
        }

        /// <summary>
        /// A new list of new LayerItem wrappers is built on every read, named from each waypoint's
        /// Desc or each track's TrackName. Hidden set on a returned item is therefore not kept for
        /// the next read, and the list of the other kind is ignored.
        /// </summary>
        public List<LayerItem> Items
        {
            get
            {
                List<LayerItem> items = new List<LayerItem>();
                if (IsWayPoint)
                {
                    foreach (WayPoint w in this.WayPoints)
                        items.Add(new LayerItem(w.Desc, w));
                }
                else
                {
                    foreach (Track t in this.Tracks)
                        items.Add(new LayerItem(t.TrackName, t));
                }
                return items;
            }
        }
        #endregion

        #region Public Methods


        #endregion
    }


    public class LayerArgs
    {
        public string mutterOrFlutter = "";
    }

    public class LayerItem
    {
        public string Name { get; set; }
        public object Object { get; set; }
        public bool Hidden { get; set; }

        public LayerItem(string p_name, object p_object)
        {
            this.Name = p_name;
            this.Object = p_object;
        }
    }
}
