/*
 * Holds the cache details carried in a waypoint's groundspeak:cache extension and moves them
 * between that XML and the object. ReadGPX walks the children of a cache element, filling each
 * known field and skipping unknown ones. WriteGPX emits the same fields in a fixed order under the
 * GroundSpeak cache namespace, with indentation whitespace. The waypoint reader in MapPoint sets
 * Id, Archived and Available from the element's attributes and then hands ReadGPX a subtree
 * reader, while WriteGPX writes those three as attributes itself. Numbers go both ways with a "."
 * decimal separator, so written files read back under any culture.
 */
using System;
using System.Xml;
using System.Globalization;

namespace MapTo
{
    /// <summary>
    /// A Treasure Hunting and GC extension class
    /// </summary>
    [Serializable()]
    public class GroundSpeak : System.ICloneable
    {
        #region settings

        /// <summary>
        /// Cache ID
        /// </summary>
        public int Id
        {
            get;
            set;
        }
        /// <summary>
        /// Available / Temporarily unavailable
        /// </summary>
        public bool Available
        {
            get;
            set;
        }
        /// <summary>
        /// Cache archived or not
        /// </summary>
        public bool Archived
        {
            get;
            set;
        }
        /// <summary>
        /// Cache name
        /// </summary>
        public string Name
        {
            get;
            set;
        }
        /// <summary>
        /// Placed by
        /// </summary>
        public string PlacedBy
        {
            get;
            set;
        }
        /// <summary>
        /// Unique user ID
        /// </summary>
        public int OwnerId
        {
            get;
            set;
        }
        /// <summary>
        /// Username
        /// </summary>
        public string OwnerName
        {
            get;
            set;
        }
        /// <summary>
        /// Cache type
        /// </summary>
        public string Type
        {
            get;
            set;
        }
        /// <summary>
        /// Container size
        /// </summary>
        public string Container
        {
            get;
            set;
        }
        /// <summary>
        /// Difficulty 1.0-5.0
        /// </summary>
        public double Difficulty
        {
            get;
            set;
        }
        /// <summary>
        /// Terrain 1.0-5.0
        /// </summary>
        public double Terrain
        {
            get;
            set;
        }
        /// <summary>
        /// Country
        /// </summary>
        public string Country
        {
            get;
            set;
        }
        /// <summary>
        /// State
        /// </summary>
        public string State
        {
            get;
            set;
        }

        /// <summary>
        /// Short Description
        /// </summary>
        public Desc ShortDesc
        {
            get;
            set;
        }
        /// <summary>
        /// Long Description
        /// </summary>
        public Desc LongDesc
        {
            get;
            set;
        }
        /// <summary>
        /// Hints
        /// </summary>
        public string EncodedHints
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// GroundSpeak
        /// </summary>
        public GroundSpeak()
        {
            // Name and the other string fields set here start empty, and both descriptions start
            // as fresh objects. This lets WriteGPX write fields and read ShortDesc.IsHtml without
            // meeting a null, and lets the waypoint writer's check of Name.Length work on a cache
            // that never read a name.
            this.Id = 0;
            this.Available = false;
            this.Archived = false;
            this.Name = "";
            this.PlacedBy = "";
            this.OwnerId = 0;
            this.Type = "";
            this.Container = "";
            this.Difficulty = 0;
            this.Terrain = 0;
            this.Country = "";
            this.State = "";
            this.ShortDesc = new GroundSpeak.Desc();
            this.LongDesc = new GroundSpeak.Desc();
            this.EncodedHints = "";
        }

        /// <summary>
        /// Read Groundspeak extensions from GPX file
        /// </summary>
        /// <param name="gspkReader">GPX Reader</param>
        /// 
        public void ReadGPX(XmlReader gspkReader)
        {
            // A fresh NumberFormatInfo with only the decimal separator set, so "2.5" parses as 2.5
            // whatever the thread's culture is.
            NumberFormatInfo gis = new NumberFormatInfo();
            gis.NumberDecimalSeparator = ".";

            // With a fresh subtree reader, this first Read lands on the cache element itself,
            // where its attributes can be read before the loop moves into the children.
            gspkReader.Read();
            bool val = true;
            // TryParse matches "True" or "false" without regard to case. When the attribute is
            // missing or not a boolean it sets val to false, so Available is then false even
            // though val started as true; archived below behaves the same way.
            Boolean.TryParse(gspkReader.GetAttribute("available"), out val);
            this.Available = val;

            val = false;
            Boolean.TryParse(gspkReader.GetAttribute("archived"), out val);
            this.Archived = val;

            // The loop runs until the reader has no more nodes. With a subtree reader that is the
            // cache element's end, so reading stops there instead of running on into the rest of
            // the file.
            while (gspkReader.Read())
            {
                
                // Only start elements are matched; text, whitespace and end tags that the loop
                // reaches are passed over.
                if (gspkReader.NodeType == XmlNodeType.Element)
                {

                    // Names are compared with their prefix, so if the cache children were bound to
                    // a prefix other than groundspeak, every one would fall to the default case.
                    switch (gspkReader.Name)
                    {
                        case "groundspeak:name":
                            // ReadString returns the element's text and leaves the reader at the
                            // element's end, and the loop's next Read goes on to what follows.
                            this.Name = gspkReader.ReadString();
                            break;

                        case "groundspeak:placed_by":
                            this.PlacedBy = gspkReader.ReadString();
                            break;

                        case "groundspeak:type":
                            this.Type = gspkReader.ReadString();
                            break;

                        case "groundspeak:owner":
                            int idVal = 0;
                            // The id attribute is taken before ReadString, which moves the reader
                            // off the start tag where attributes can be read. A missing or
                            // non-numeric id gives 0.
                            Int32.TryParse(gspkReader.GetAttribute("id"), out idVal);
                            this.OwnerId  = idVal;
                            this.OwnerName = gspkReader.ReadString();
                            break;

                        case "groundspeak:container":
                            this.Container = gspkReader.ReadString();
                            break;

                        case "groundspeak:difficulty":
                            // Parsed with the "." separator: "1.5" gives 1.5. Text that is not a
                            // number throws FormatException out of ReadGPX, leaving the fields
                            // already read set.
                            this.Difficulty = Double.Parse(gspkReader.ReadString(), gis);
                            break;

                        case "groundspeak:terrain":
                            this.Terrain = Double.Parse(gspkReader.ReadString(), gis);
                            break;

                        case "groundspeak:country":
                            this.Country = gspkReader.ReadString();
                            break;

                        case "groundspeak:state":
                            this.State = gspkReader.ReadString();
                            break;

                        case "groundspeak:short_description":
                            // A new Desc replaces the one from the constructor or from an earlier
                            // element. The html attribute is read before ReadString moves off the
                            // start tag. A missing attribute or a non-boolean value makes
                            // Boolean.Parse throw.
                            ShortDesc = new GroundSpeak.Desc();
                            ShortDesc.IsHtml = Boolean.Parse(gspkReader.GetAttribute("html"));
                            ShortDesc.Text = gspkReader.ReadString();
                            break;

                        case "groundspeak:long_description":
                            LongDesc = new GroundSpeak.Desc();
                            LongDesc.IsHtml = Boolean.Parse(gspkReader.GetAttribute("html"));
                            LongDesc.Text = gspkReader.ReadString();
                            break;

                        case "groundspeak:encoded_hints":
                            this.EncodedHints = gspkReader.ReadString();
                            break;
                        default:
                            // Unknown child elements are skipped whole, so their inner elements
                            // are never matched against the cases above. Closing a subtree reader
                            // leaves the reader on the element's end for the loop's Read.
                            gspkReader.ReadSubtree().Close();
                            break;



                    }
                }
                
            }


        }

        #region ICloneable Members

        /// <summary>
        /// GroundSpeak shallow copy
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies references, so a clone and its source share the same
            // ShortDesc and LongDesc objects. Setting Text on one's description shows in the
            // other, while replacing a string property on either does not.
            return this.MemberwiseClone();
        }

        #endregion

        /// <summary>
        /// Write GPX
        /// </summary>
        public void WriteGPX(XmlWriter writer)
        {
            // Uses the same "." separator format as ReadGPX, so a Terrain of 3.5 is written "3.5"
            // and parses back to 3.5.
            NumberFormatInfo gfi = new NumberFormatInfo();
            gfi.NumberDecimalSeparator = ".";

            // This namespace URI is used for every element below; the writer binds it to the
            // groundspeak prefix, matching the prefixed names ReadGPX switches on.
            string gspkver = "http://www.groundspeak.com/cache/1/0";

            // The leading two spaces, and the "\n    " after each child, lay the cache out
            // indented inside the waypoint, whose own fields MapPoint.WriteGPX indents by two.
            writer.WriteWhitespace("  ");
            writer.WriteStartElement("groundspeak", "cache", gspkver);

            writer.WriteAttributeString("id", this.Id.ToString());
            // bool.ToString writes "True" or "False"; the parsers used when reading accept either
            // case, so the values round-trip.
            writer.WriteAttributeString("archived", this.Archived.ToString());
            writer.WriteAttributeString("available", this.Available.ToString());

            writer.WriteWhitespace("\n    ");
            writer.WriteStartElement("groundspeak", "name", gspkver);
            writer.WriteString(this.Name);
            writer.WriteEndElement();
            writer.WriteWhitespace("\n    ");

            writer.WriteStartElement("groundspeak", "placed_by", gspkver);
            writer.WriteString(this.PlacedBy);
            writer.WriteEndElement();
            writer.WriteWhitespace("\n    ");

            writer.WriteStartElement("groundspeak", "type", gspkver);
            writer.WriteString(this.Type);
            writer.WriteEndElement();
            writer.WriteWhitespace("\n    ");

            writer.WriteStartElement("groundspeak", "owner", gspkver);
            // The attribute is written before WriteString, because text content closes the start
            // tag and no attribute can follow it.
            writer.WriteAttributeString("id", this.OwnerId.ToString());
            writer.WriteString(this.OwnerName);
            writer.WriteEndElement();
            writer.WriteWhitespace("\n    ");

            writer.WriteStartElement("groundspeak", "container", gspkver);
            writer.WriteString(this.Container);
            writer.WriteEndElement();
            writer.WriteWhitespace("\n    ");

            writer.WriteStartElement("groundspeak", "difficulty", gspkver);
            writer.WriteString(this.Difficulty.ToString(gfi));
            writer.WriteEndElement();
            writer.WriteWhitespace("\n    ");

            writer.WriteStartElement("groundspeak", "terrain", gspkver);
            writer.WriteString(this.Terrain.ToString(gfi));
            writer.WriteEndElement();
            writer.WriteWhitespace("\n    ");

            writer.WriteStartElement("groundspeak", "country", gspkver);
            writer.WriteString(this.Country);
            writer.WriteEndElement();
            writer.WriteWhitespace("\n    ");

            writer.WriteStartElement("groundspeak", "state", gspkver);
            writer.WriteString(this.State);
            writer.WriteEndElement();
            writer.WriteWhitespace("\n    ");

            writer.WriteStartElement("groundspeak", "short_description", gspkver);
            // IsHtml is written as the html attribute ahead of the text for the same reason;
            // ReadGPX relies on this attribute being present, since its Boolean.Parse throws
            // without it.
            writer.WriteAttributeString("html", this.ShortDesc.IsHtml.ToString());
            writer.WriteString(this.ShortDesc.Text);
            writer.WriteEndElement();
            writer.WriteWhitespace("\n    ");

            writer.WriteStartElement("groundspeak", "long_description", gspkver);
            writer.WriteAttributeString("html", this.LongDesc.IsHtml.ToString());
            writer.WriteString(this.LongDesc.Text);
            writer.WriteEndElement();
            writer.WriteWhitespace("\n    ");

            writer.WriteStartElement("groundspeak", "encoded_hints", gspkver);
            writer.WriteString(this.EncodedHints);
            writer.WriteEndElement();
            // Two spaces before the closing tag line it up with the opening tag, and the trailing
            // newline leaves the next waypoint field on its own line.
            writer.WriteWhitespace("\n  ");

            writer.WriteEndElement();
            writer.WriteWhitespace("\n");
                        
        }





        /// <summary>
        /// GroundSpeak Description object
        /// </summary>
        [Serializable()]
        public class Desc
        {
            /// <summary>
            /// Description contains HTML
            /// </summary>
            public bool IsHtml
            {
                get;
                set;
            }
            /// <summary>
            /// Description text
            /// </summary>
            public string Text
            {
                get;
                set;
            }

            /// <summary>
            /// Groundspeak description object
            /// </summary>
            public Desc()
            {
                // These defaults give a plain-text, empty description, so writing a cache that
                // never read one still produces html="False" and an empty element.
                this.IsHtml = false;
                this.Text = "";
            }
        }



    }

}
