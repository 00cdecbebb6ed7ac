/*
 * A Track that reports itself as "Route"; its RteColor and RteHidden are separate from TrackColor
 * and TrackHidden, which the inherited Color and Visible use.
 */
using System.Collections.Generic;
using System.Drawing;

namespace MapTo
{
    /// <summary>
    /// MapTo representation of a GPX route
    /// </summary>
    [System.Serializable]
    public class Route : Track
    {
        public string RteName { get; set; }
        public string RteDesc { get; set; }
        public Color RteColor { get; set; }
        public bool RteHidden { get; set; }
        public Route(int id) : base(id)
        {
        }

        public override string GetTypeAsString()
        {
            return "Route";
        }
    }
}
