using System.Collections.Generic;
using System.Drawing;

namespace MapTo
{
    /// <summary>
    /// MapTo representation of a GPX route
    /// </summary>
    public class Route
    {
        /// <summary>
        /// This type's properties have no defaults, so RteName and RteDesc start null and RteColor
        /// starts as Color.Empty.
        /// </summary>
        public string RteName { get; set; }
        public string RteDesc { get; set; }
        public Color RteColor { get; set; }
        public bool RteHidden { get; set; }
        /// <summary>
        /// The list is created lazily, so this never returns null and repeated calls return the
        /// same list.
        /// </summary>
        public List<MapPoint> Points
        {
            get
            {
                if (rtepts == null)
                    rtepts = new List<MapPoint>();
                return rtepts;
            }
        }

        public void Add(MapPoint rtept)
        {
            if (rtepts == null)
                rtepts = new List<MapPoint>();
            rtepts.Add(rtept);
        }

        #region Fields

        private List<MapPoint> rtepts;

        #endregion        
    }
}
