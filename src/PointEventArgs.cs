using System;

namespace MapTo
{
    /// <summary>
    /// Summary description for PointEventArgs.
    /// </summary>
    public class PointEventArgs : EventArgs
    {
        /// <summary>
        /// Set once in the constructor; handlers see the point the event was raised with.
        /// </summary>
        public MapPoint Coords { get; private set; }

        public PointEventArgs(MapPoint coords)
        {
            Coords = coords;
        }
    }
}
