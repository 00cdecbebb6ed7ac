using System;
using System.Drawing;
using System.Globalization;
using System.Xml;

namespace MapTo
{
    /// <summary>
    /// A point to be displayed or plotted on a map
    /// </summary>
    [Serializable()]
    public class MapPoint : System.ICloneable
    {
        /// <summary>
        /// Point placement on the map
        /// </summary>
        public Point Pt
        {
            get;
            set;
        }
        /// <summary>
        /// Pixel X on map
        /// </summary>
        public int X
        {
            // X and Y are read-only views of Pt. Moving a point means assigning a new Pt.
            get { return this.Pt.X; }
        }
        /// <summary>
        /// Pixel Y on map
        /// </summary>
        public int Y
        {
            get { return this.Pt.Y; }
        }
        /// <summary>
        /// Track/route segment
        /// </summary>
        public int Segment
        {
            get;
            set;
        }

        /// <summary>
        /// Point name/ref
        /// </summary>
        public string Name
        {
            get;
            set;
        }
        /// <summary>
        /// Point comment
        /// </summary>
        public string Cmt
        {
            get;
            set;
        }
        /// <summary>
        /// Waypoint description
        /// </summary>
        public string Desc
        {
            get;
            set;
        }
        /// <summary>
        /// Link URL
        /// </summary>
        public string Link
        {
            get;
            set;
        }
        /// <summary>
        /// Link type
        /// </summary>
        public string LinkType
        {
            get;
            set;
        }
        /// <summary>
        /// Describes the link
        /// </summary>
        public string LinkText
        {
            get;
            set;
        }
        /// <summary>
        /// Waypoint GPX type
        /// </summary>
        public string Type
        {
            get;
            set;
        }
        /// <summary>
        /// Waypoint symbol
        /// </summary>
        public string Symbol
        {
            get;
            set;
        }
        /// <summary>
        /// Point creation time
        /// </summary>
        public DateTime Time
        {
            get;
            set;
        }
        /// <summary>
        /// Distance from point a, if part of track/leg
        /// </summary>
        public double Distance
        {
            get;
            set;
        }
        /// <summary>
        /// Distance from start, if part of track/leg
        /// </summary>
        public double CumulativeDistance
        {
            get;
            set;
        }
        /// <summary>
        /// Groundspeak extension
        /// </summary>
        public GroundSpeak Gspk
        {
            get;
            set;
        }

  

        /// <summary>
        /// Point type
        /// </summary>
        public enum Element
        {
            /// <summary>
            /// NONE is the default value of the enum (0).
            /// </summary>
            NONE,
            /// <summary>
            /// If this is part of a track
            /// </summary>
            TRACK,
            /// <summary>
            /// This is part of a route
            /// </summary>
            ROUTE,
            /// <summary>
            /// This is a waypoint
            /// </summary>
            WAYPOINT
        };
        /// <summary>
        /// Point element type
        /// </summary>
        public Element type;

        /// <summary>
        /// MapPoint
        /// </summary>
        /// <param name="pointType">Point type</param>
        /// <param name="x">x</param>
        /// <param name="y">y</param>
        public MapPoint(Element pointType, int x, int y) : this(x, y, pointType, 0)
        {
        }

        /// <summary>
        /// MapPoint
        /// </summary>
        /// <param name="x">x</param>
        /// <param name="y">y</param>
        /// <param name="pointType">Point type</param>
        /// <param name="segment">Track/route segment</param>
        public MapPoint(int x, int y, Element pointType, int segment)
        {
            this.Pt = new Point(x, y);
            this.Name = "";
            this.type = pointType;
            this.Segment = segment;
            this.Distance = 0;
            this.Cmt = "";
            this.Desc = "";
            this.Link = "";
            this.LinkType = "";
            this.LinkText = "";
            this.Type = "";
            this.Symbol = "";
            // Time starts as the local creation time. ReadGPXFields replaces it when the file has
            // a time element.
            this.Time = DateTime.Now;
            return;
        }

        /// <summary>
        /// MapPoint
        /// </summary>
        /// <param name="p">point</param>
        /// <param name="pointType">point type</param>
        /// <param name="segment">track/route segment</param>
        public MapPoint(Point p, Element pointType, int segment) : this(p.X, p.Y, pointType, segment)
        {
        }


        /// <summary>
        /// Calculate distance from another point
        /// </summary>
        /// <param name="p">Previous point</param>
        public void CalcDistances(MapPoint p)
        {
            // Straight-line distance in map pixels, not ground distance. For example, from (0,0)
            // to (3,4) it is 5.
            this.Distance = Math.Sqrt(Math.Pow(p.X - this.X, 2) + Math.Pow(p.Y - this.Y, 2));
            // The previous point must already have its cumulative value, so points are processed
            // in path order. For example, if the previous point is at 10 and this step is 5, the
            // result is 15.
            CumulativeDistance = p.CumulativeDistance + this.Distance;
        }

        /// <summary>
        /// Convert pixel coordinate to Finnish KKJ coordinate
        /// </summary>
        /// <param name="prod">Map producer</param>
        /// <param name="lat">Y</param>
        /// <param name="lon">X</param>
        public void ToYKJString(MapProducer.PRODUCERS prod, ref string lat, ref string lon)
        {

            // Only pti map coordinates are converted. For other producers the pixel values are
            // returned as the KKJ numbers unchanged.
            if (prod.Equals(MapProducer.PRODUCERS.pti))
            {
                Convert c = new Convert();
                Point np = c.ETRSTM35FINxy_to_YKJ(this.Pt);
                lat = np.Y.ToString();
                lon = np.X.ToString();
            }
            else
            {
                lat = this.Y.ToString();
                lon = this.X.ToString();
            }
        }


        /// <summary>
        /// Convert point to ETRS-3.5 projected coordinate
        /// </summary>
        /// <param name="prod">Map producer</param>
        /// <param name="lat">Y</param>
        /// <param name="lon">X</param>
        public void ToETRS35String(MapProducer.PRODUCERS prod, ref string lat, ref string lon)
        {
            // The producer is not used. Pixel coordinates are returned as they stand.
            lat = this.Y.ToString();
            lon = this.X.ToString();
        }

        /// <summary>
        /// Convert point to WGS-84 cordinate
        /// </summary>
        /// <param name="prod">Map producer</param>
        /// <param name="format">Format</param>
        /// <param name="lat">Y</param>
        /// <param name="lon">X</param>
        public void ToWGSLatLonString(MapProducer.PRODUCERS prod, WGSFormat format, ref string lat, ref string lon)
        {
            Convert c = new Convert();
            PointF wgs;
            if (prod.Equals(MapProducer.PRODUCERS.pti))
            {
                wgs = c.ETRSTM35FINxy_to_WGS84(Pt);
                lat = ToWGSString(wgs.Y, format);
                lon = ToWGSString(wgs.X, format);
            }
            else
            {
                // Non-pti map coordinates are treated directly as KKJ x/y for the conversion.
                PointF kkj = new PointF(Pt.X, Pt.Y);
                wgs = c.KKJxy_to_WGS84lalo(kkj);
                lat = ToWGSString(wgs.Y, format);
                lon = ToWGSString(wgs.X, format);
            }

        }
        /// <summary>
        /// WGS-84 point format for display
        /// </summary>
        public enum WGSFormat
        {
            /// <summary>
            /// 51°32'40"
            /// </summary>
            DDMMSS,
            /// <summary>
            /// 51°32.6738'
            /// </summary>
            DDMM_mm,
            /// <summary>
            /// 51.8832
            /// </summary>
            DD_dd,
        }

        /// <summary>
        /// Convert a WGS-84 coordinate to textual formated string
        /// </summary>
        /// <param name="wgs">Coordinate value</param>
        /// <param name="format">String format</param>
        /// <returns>Formatted coordinate</returns>
        public string ToWGSString(double wgs, WGSFormat format)
        {
            NumberFormatInfo gnfi = new NumberFormatInfo();
            gnfi.NumberDecimalSeparator = ".";
            string result = "";
            switch(format)
            {
                case WGSFormat.DD_dd:
                    // "##" drops the integer digit when it is 0, so 0.5 formats as ".5". Up to six
                    // decimals are kept, and trailing zeros are dropped.
                    result = wgs.ToString("##.######", gnfi);
                    break;
                case WGSFormat.DDMM_mm:
                    double dd = wgs;
                    // The cast truncates toward zero, so the fraction keeps the sign of the input.
                    // For example, 51.5 gives 30 minutes, giving "51°30'".
                    double mm = (dd-((int)dd))*60;

                    int ddi = (int)dd;
                    // Minutes are padded to two integer digits and up to four decimals. The degree
                    // part uses the current culture, but it is an integer, so no separator
                    // appears.
                    result = ddi.ToString("##") + "°" + mm.ToString("0#.####", gnfi) + "'";
                    break;
                case WGSFormat.DDMMSS:
                    double d = wgs;
                    // Minutes and seconds are truncated, not rounded. For example, 51.8832 gives m
                    // = 52.992 and s = 59.52, which gives "51°52'59\"".
                    double m = (d - (int)d) * 60;
                    double s = (m - (int)m) * 60;
                    result = ((int)d).ToString("##") + "°" + ((int)m).ToString("0#") + "'" + ((int)s).ToString("0#") + "\"" ;
                    break;

            }
            // For a format value not listed in the switch, the result is an empty string.
            return result;
        }

        /// <summary>
        /// Convert a formated WGS-84 coordinate to a double for calculations.
        /// </summary>
        /// <param name="wgs">String coordinate</param>
        /// <param name="format">Format of the string</param>
        /// <returns>Coordinate value</returns>
        public static double ParseWGSString(string wgs, WGSFormat format)
        {
            NumberFormatInfo gnfi = new NumberFormatInfo();
            gnfi.NumberDecimalSeparator = ".";

            double result = 0;
            switch (format)
            {
                case WGSFormat.DD_dd:
                    // Throws FormatException on text that is not a plain '.' decimal. This
                    // includes strings carrying the ° or ' symbols.
                    result = Double.Parse(wgs, gnfi);
                    break;
                case WGSFormat.DDMM_mm:
                    // The degree sign and the minute mark must both be present. Otherwise IndexOf
                    // returns -1 and Substring throws.
                    int d = wgs.IndexOf("°");
                    double dd = Double.Parse(wgs.Substring(0, d), gnfi);

                    int m = wgs.IndexOf("'");
                    double mm = Double.Parse(wgs.Substring(d + 1, m - d - 1), gnfi);

                    // This is the inverse of ToWGSString's minutes form. For example, "51°30'"
                    // gives 51 + 30/60 = 51.5.
                    result = dd + mm / 60;
                    break;
                case WGSFormat.DDMMSS:
                    d = wgs.IndexOf("°");
                    dd = Double.Parse(wgs.Substring(0, d), gnfi);

                    m = wgs.IndexOf("'");
                    mm = Double.Parse(wgs.Substring(d + 1, m - d - 1), gnfi);

                    int s = wgs.IndexOf("\"");
                    double ss = Double.Parse(wgs.Substring(m + 1, s - m - 1), gnfi);
                    // Seconds become fractional minutes before the combined minutes become
                    // degrees. For example, 51°52'59" gives 51 + (52 + 59/60)/60 ≈ 51.88306.
                    ss /= 60;

                    mm += ss;

                    result = dd + mm / 60;
                    break;

            }
            return result;
        }


        #region ICloneable Members

        /// <summary>
        /// MapPoint clone
        /// </summary>
        public object Clone()
        {
            // Pt is a struct and is copied. The Gspk object is shared with the clone.
            return this.MemberwiseClone();
        }

        #endregion



        /// <summary>
        /// Read GPX 1.0/1.1 waypoint
        /// </summary>
        /// <param name="rdr">XmlReader</param>
        /// <param name="pointType">Point type</param>
        /// <param name="segment">Track/route segment</param>
        /// <param name="settings">Settings</param>
        /// <returns>Map point</returns>
        public static MapPoint ReadGPX(XmlReader rdr, MapPoint.Element pointType, int segment, Settings settings)
        {
            // The subtree reader stops at the end of this waypoint element, so reading the fields
            // cannot run into the next element.
            XmlReader wptReader = rdr.ReadSubtree();
            // Moves onto the waypoint element itself, so that lat and lon can be read as its
            // attributes.
            wptReader.Read();

            // Throws when lat or lon is missing or is not numeric text in G.nfi's format.
            double wgsLat = Double.Parse(wptReader.GetAttribute("lat"), G.nfi);
            double wgsLon = Double.Parse(wptReader.GetAttribute("lon"), G.nfi);

            System.Drawing.Point p = settings.GetProdScale().WGS84ToMap(wgsLat, wgsLon);

            MapPoint mp = new MapPoint(p, pointType, segment);


            // The reader still stands on the waypoint element: the first Read of ReadGPXFields
            // moves to its first child, so a field written without white space before it is read
            // too.
            mp.ReadGPXFields(wptReader);

            return mp;
        }

        /// <summary>
        /// Read GPX waypoint attributes
        /// Separated from the main function for trk and rte waypoints
        /// </summary>
        /// <param name="wptReader">GPX point reader</param>
        public void ReadGPXFields(XmlReader wptReader)
        {

            // Dispatch goes by node name alone, so end tags with a matching name also reach the
            // cases. ReadString on an end tag returns an empty string.
            while (wptReader.Read())
            {
                switch (wptReader.Name)
                {
                    case "cmt":
                        Cmt = wptReader.ReadString();
                        break;
                    case "desc":
                        Desc = wptReader.ReadString();
                        break;
                    case "name":
                        Name = wptReader.ReadString();
                        break;
                    case "link":
                        // The href must be read before ReadSubtree, while the reader is still
                        // positioned on the link element.
                        Link = wptReader.GetAttribute("href");

                        // The nested reader stays inside the link element. When it finishes, the
                        // outer reader continues after the link element.
                        XmlReader linkReader = wptReader.ReadSubtree();
                        while (linkReader.Read())
                        {
                            if (linkReader.Name.Equals("text"))
                            {
                                LinkText = linkReader.ReadString();
                            }
                            if (linkReader.Name.Equals("type"))
                            {
                                LinkType = linkReader.ReadString();
                            }
                        }
                        break;
                    // "url" and "urlname" are the GPX 1.0 equivalents of the GPX 1.1 link element
                    // and its text child.
                    case "url":
                        Link = wptReader.ReadString();
                        break;
                    case "urlname":
                        LinkText = wptReader.ReadString();
                        break;
                    case "type":
                        Type = wptReader.ReadString();
                        break;
                    case "sym":
                        Symbol = wptReader.ReadString();
                        break;
                    case "time":
                        try
                        {
                            // An unreadable timestamp falls back to the local current time instead
                            // of failing the waypoint.
                            Time = XmlConvert.ToDateTime(wptReader.ReadString());
                        }
                        catch
                        {
                            Time = DateTime.Now;
                        }
                        break;

                    case "groundspeak:cache":

                        this.Gspk = new GroundSpeak();
                        // These Parse calls throw when id, archived or available is missing.
                        // GroundSpeak.ReadGPX reads archived and available again and overwrites
                        // them.
                        this.Gspk.Id = Int32.Parse(wptReader.GetAttribute("id"));
                        this.Gspk.Archived = Boolean.Parse(wptReader.GetAttribute("archived"));
                        this.Gspk.Available = Boolean.Parse(wptReader.GetAttribute("available"));

                        // The cache reader is confined to the groundspeak:cache element, so its
                        // final Read stops at that element's end.
                        XmlReader gspkReader = wptReader.ReadSubtree();
                        this.Gspk.ReadGPX(gspkReader);

                        break;

                }
            


            }

        }

        /// <summary>
        /// Write GPX waypoint
        /// </summary>
        /// <param name="writer">GPX Writer</param>
        /// <param name="mapProd">Map producer</param>
        /// <param name="eleName">Element name</param>
        public void WriteGPX(XmlWriter writer, MapProducer.PRODUCERS mapProd, string eleName)
        {
            // The version is fixed at "1.1", so the link is always written as a link element with
            // href. The url/urlname branch is not reached.
            string gpxVersion = "1.1";

            NumberFormatInfo gfi = new NumberFormatInfo();
            gfi.NumberDecimalSeparator = ".";

            MapTo.Convert c = new MapTo.Convert();

            writer.WriteStartElement(eleName);

            PointF p;
            // pti coordinates are ETRS-TM35FIN; any other producer's are taken as KKJ, as in
            // ToWGSLatLonString.
            if (mapProd == MapProducer.PRODUCERS.pti)
            {
                p = c.ETRSTM35FINxy_to_WGS84(this.Pt);
            }
            else
            {
                p = c.KKJxy_to_WGS84lalo(this.Pt);
            }

            // The '.' separator keeps the lat and lon attributes parseable in every culture.
            writer.WriteAttributeString("lat", p.Y.ToString(gfi));
            writer.WriteAttributeString("lon", p.X.ToString(gfi));
            writer.WriteWhitespace("\n");

            writer.WriteWhitespace("  ");
            writer.WriteStartElement("time");
            // "o" is the round-trip format, which XmlConvert.ToDateTime in ReadGPXFields accepts.
            writer.WriteString(this.Time.ToString("o"));
            writer.WriteEndElement();
            writer.WriteWhitespace("\n");

            // Empty or null optional fields are omitted entirely instead of being written as empty
            // elements.
            if (this.Name != null && this.Name.Length > 0)
            {
                writer.WriteWhitespace("  ");
                writer.WriteStartElement("name");
                writer.WriteString(Name);
                writer.WriteEndElement();
                writer.WriteWhitespace("\n");
            }

            if (this.Desc != null && this.Desc.Length > 0)
            {
                writer.WriteWhitespace("  ");
                writer.WriteStartElement("desc");
                writer.WriteString(Desc);
                writer.WriteEndElement();
                writer.WriteWhitespace("\n");
            }
            if (this.Cmt != null && this.Cmt.Length > 0)
            {
                writer.WriteWhitespace("  ");
                writer.WriteStartElement("cmt");
                writer.WriteString(Cmt);
                writer.WriteEndElement();
                writer.WriteWhitespace("\n");
            }

            if (this.Link != null && this.Link.Length > 0)
            {
                if (gpxVersion.Equals("1.0"))
                {

                    writer.WriteWhitespace("  ");
                    writer.WriteStartElement("url");
                    writer.WriteString(this.Link);
                    writer.WriteEndElement();
                    writer.WriteWhitespace("\n");

                    writer.WriteWhitespace("  ");
                    writer.WriteStartElement("urlname");
                    writer.WriteString(this.LinkText);
                    writer.WriteEndElement();
                    writer.WriteWhitespace("\n");
                }
                else
                {
                    writer.WriteWhitespace("  ");
                    writer.WriteStartElement("link");
                    writer.WriteAttributeString("href", this.Link);

                    // The text and type children are written only when they are non-empty. A link
                    // can consist of its href alone.
                    if (LinkText != null && this.LinkText.Length > 0)
                    {
                        writer.WriteWhitespace("\n");
                        writer.WriteWhitespace("    ");
                        writer.WriteStartElement("text");
                        writer.WriteString(this.LinkText);
                        writer.WriteEndElement();
                    }
                    if (LinkType != null && this.LinkType.Length > 0)
                    {
                        writer.WriteWhitespace("\n");
                        writer.WriteWhitespace("    ");
                        writer.WriteStartElement("type");
                        writer.WriteString(this.LinkType);
                        writer.WriteEndElement();
                    }

                    writer.WriteWhitespace("\n  ");

                    writer.WriteEndElement();
                    writer.WriteWhitespace("\n");



                }
            }
            if (Type != null && this.Type.Length > 0)
            {
                writer.WriteWhitespace("  ");
                writer.WriteStartElement("type");
                writer.WriteString(Type);
                writer.WriteEndElement();
                writer.WriteWhitespace("\n");
            }
            if (Symbol != null && this.Symbol.Length > 0)
            {
                writer.WriteWhitespace("  ");
                writer.WriteStartElement("sym");
                writer.WriteString(Symbol);
                writer.WriteEndElement();
                writer.WriteWhitespace("\n");
            }

            // The cache block is written only when the cache has a name. A GroundSpeak object with
            // an empty Name is dropped on save.
            if (this.Gspk != null && this.Gspk.Name.Length > 0)
            {
                this.Gspk.WriteGPX(writer);
            }


            // Closes the element named by eleName. The same method therefore writes wpt, rtept and
            // trkpt.
            writer.WriteEndElement();
            writer.WriteWhitespace("\n");
        }
    }




}
