using System;
using System.Drawing;
using System.Windows.Forms;

namespace MapTo
{
    /// <summary>
    /// This class holds the attributes of the
    /// trkpt element of a GPX file.
    /// </summary>
    public class MapPoint
    {
        #region Public Properties

        /// <summary>
        /// This is the point's position. Export passes it to ETRSTM35FINxy_to_WGS84 as X/Y.
        /// </summary>
        public PointF Pt {
            get; 
            set; }
        /// <summary>
        /// Export reads Name and then Desc as labels, so neither may be null when exporting.
        /// </summary>
        public string Name { get; set; }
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

        #region Public Methods

        #endregion
    }
}
