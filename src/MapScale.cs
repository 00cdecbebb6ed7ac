using System;
using System.Drawing;

namespace MapTo
{
    /// <summary>
    /// One scale of a map producer: its map metres per pixel, its tile size and its level in the
    /// producer's tile service.
    /// </summary>
    public class MapScale
    {
        public int Scale { get; private set; }
        /// <summary>
        /// Map metres per pixel.
        /// </summary>
        public double PicScale { get; private set; }
        public int TileWidthPixels { get; private set; }
        public int TileHeightPixels { get; private set; }
        public int Level { get; private set; }
        /// <summary>
        /// The X of an edge of the fetcher's tile grid, set by CalcMapXOffset.
        /// </summary>
        public int MapOffsetX { get; set; }

        public MapScale(int scale, double picScale, int tileWidthPixels, int tileHeightPixels, int level, int mapOffsetX)
        {
            Scale = scale;
            PicScale = picScale;
            TileWidthPixels = tileWidthPixels;
            TileHeightPixels = tileHeightPixels;
            Level = level;
            MapOffsetX = mapOffsetX;
        }

        /// <summary>
        /// A tile's width in map metres.
        /// </summary>
        public double TileWidthEW
        {
            get { return PicScale * TileWidthPixels; }
        }

        /// <summary>
        /// A tile's height in map metres.
        /// </summary>
        public double TileHeightNS
        {
            get { return PicScale * TileHeightPixels; }
        }

        public string ScaleName
        {
            get { return "1:" + Scale; }
        }

        /// <summary>
        /// Finds the west edge of the fetcher's tile that holds X MapOffsetX (0 once Normalize has
        /// cleared it), which is at or west of that X, and keeps it in MapOffsetX.
        /// </summary>
        public int CalcMapXOffset(FetchMap fetcher)
        {
            Point tile = fetcher.GetTileIndex(this, new Point(MapOffsetX, fetcher.ZeroY));
            MapOffsetX = fetcher.GetTileLowerLeft(this, tile).X;
            return MapOffsetX;
        }
    }
}
