using System;
using System.Drawing;
using System.Windows.Forms;

namespace MapTo
{
    /// <summary>
    /// This class holds the attributes of the
    /// wpt element of a GPX file.
    /// </summary>
    public class WayPoint
    {
        #region Public Properties

        /// <summary>
        /// This is the position of a GPX wpt. It has the same shape as MapPoint but is a separate
        /// type.
        /// </summary>
        public PointF Pt {
            get; 
            set; }
        public string Name { get; set; }
        /// <summary>
        /// Layer.Items uses Desc, not Name, as the waypoint's display label.
        /// </summary>
        public string Desc {
            get;
            set;
        }
        public string Symbol {
            get;
            set;
        }
        public string Type {
            get;
            set;
        }
        #endregion
    }
}
