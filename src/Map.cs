/*
 * Keeps the layers of one map in a list, finds a layer by Id and hands out increasing layer
 * numbers; the bounds properties are only stored here.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MapTo
{
    /// <summary>
    /// An In-Memory representation of a GPX File.
    /// </summary>
    public class Map
    {
        #region Properties

        public string Id { get; set;  }

        /// <summary>
        /// A linear search that returns the first layer whose Id equals the argument, or null when
        /// none does.
        /// </summary>
        public Layer GetLayer(string Id)
        {
            if (layers == null)
                return null;
            foreach (Layer l in layers)
            {
                if (l.Id == Id)
                    return l;
            }
            return null;
        }

        public int NextLayerId()
        {
            // This uses pre-increment, so the first call returns 1 and each later call returns one
            // more; the counter is not checked against the Ids already in layers.
            return ++lastLayerId;
        }

        public List<Layer> Layers
        {
            get
            {
                return layers;
            }
        }

        public double MaxLat { get; set; }
        public double MinLat { get; set; }
        public double MaxLon { get; set; }
        public double MinLon { get; set; }

        public double DesktopMaxLat { get; set; }
        public double DesktopMinLat { get; set; }
        public double DesktopMaxLon { get; set; }
        public double DesktopMinLon { get; set; }

        #endregion

        #region Fields

        private List<Layer> layers;
        private int lastLayerId;

        #endregion        

        #region Constructors

        public Map()
        {
            this.Id = "NONE";
            layers = new List<Layer>();
        }

        #endregion
    }
}
