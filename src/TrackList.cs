using System;
using System.Collections.Generic;

namespace MapTo
{
    /// <summary>
    /// The routes, tracks and waypoint collections of the map.
    /// </summary>
    [Serializable]
    public class TrackList : List<Track>
    {
    }

    /// <summary>
    /// The points of a route, track or waypoint collection.
    /// </summary>
    [Serializable]
    public class PointList : List<MapPoint>
    {
    }

    /// <summary>
    /// A collection of waypoints.
    /// </summary>
    [Serializable]
    public class Waypoints : Track
    {
        public Waypoints()
        {
        }

        public override string GetTypeAsString()
        {
            return "Waypoints";
        }
    }
}
