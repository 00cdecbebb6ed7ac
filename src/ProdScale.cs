using System;
using System.Collections.Generic;
using System.Drawing;

namespace MapTo
{
    /// <summary>
    /// The scales of one map producer by name, the selected scale and the map area that the tile
    /// layout covers. Whole-map pixels count from the area's top-left corner, with Y growing
    /// south, while map Y grows north.
    /// </summary>
    public class ProdScale : Dictionary<String, MapScale>
    {
        public MapProducer MapProducer { get; set; }
        public String ScaleName { get; set; }

        private MapRectangle mapArea = new MapRectangle(0, 0, 0, 0);

        public MapRectangle MapArea
        {
            get { return mapArea; }
            set { mapArea = value ?? new MapRectangle(0, 0, 0, 0); }
        }

        public ProdScale(MapProducer producer, String scaleName)
        {
            MapProducer = producer;
            ScaleName = scaleName;
        }

        /// <summary>
        /// The selected scale.
        /// </summary>
        public MapScale MapScale
        {
            get { return this[ScaleName]; }
        }

        /// <summary>
        /// A map position in whole-map pixels.
        /// </summary>
        public Point ToScreen(Point mapPoint)
        {
            return new Point(ToScreen(mapPoint.X - MapArea.Left), ToScreen(MapArea.Top - mapPoint.Y));
        }

        /// <summary>
        /// A map distance in pixels.
        /// </summary>
        public int ToScreen(int mapDistance)
        {
            return (int)Math.Round(mapDistance / MapScale.PicScale);
        }

        /// <summary>
        /// A distance in pixels in map metres.
        /// </summary>
        public int ToMap(int pixels)
        {
            return (int)Math.Round(pixels * MapScale.PicScale);
        }

        /// <summary>
        /// A point in whole-map pixels as a map position.
        /// </summary>
        public Point ClientLocationToMapLocation(Point client)
        {
            return new Point(MapArea.Left + ToMap(client.X), MapArea.Top - ToMap(client.Y));
        }

        /// <summary>
        /// A point in whole-map pixels in WGS84: X is the longitude, Y the latitude.
        /// </summary>
        public PointF ClientLocationToWGS84(Point client)
        {
            return new Convert().ETRSTM35FINxy_to_WGS84(ClientLocationToMapLocation(client));
        }

        /// <summary>
        /// A WGS84 position in map (ETRS-TM35FIN) coordinates.
        /// </summary>
        public Point WGS84ToMap(double lat, double lon)
        {
            return new Convert().WGS84_to_ETRSTM35FIN(lat, lon);
        }

        /// <summary>
        /// The lower-left corner of the tile that holds the map position. Tile columns start at
        /// the scale's MapOffsetX and rows at multiples of the tile height.
        /// </summary>
        public Point GetLowerLeftPt(Point mapPos)
        {
            MapScale ms = MapScale;
            int x = ms.MapOffsetX + (int)(Math.Floor((mapPos.X - ms.MapOffsetX) / ms.TileWidthEW) * ms.TileWidthEW);
            int y = (int)(Math.Floor(mapPos.Y / ms.TileHeightNS) * ms.TileHeightNS);
            return new Point(x, y);
        }
    }
}
