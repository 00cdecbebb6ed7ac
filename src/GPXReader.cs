/*
 * Loads tracks, routes and waypoints from GPX and LOC XML files into TrackList collections for the
 * map form. Load lets the user pick several files, routes each one by extension to ReadGPX or
 * ReadLOC, and names unnamed results after the file. The GPX path scans the document with one
 * XmlReader and hands each trk, rte or mapto_wpts element to ReadGPXObject. That method reads the
 * element's subtree, gathering points through ReadGPXPoints and name and colour through
 * TryReadCommon. Loose wpt elements are collected into one extra waypoint set, and every collected
 * GPX object is then turned into a Route, Track or Waypoints.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using System.Xml;
using System.Diagnostics;
using System.Drawing;

namespace MapTo
{
    class GPXReader
    {
        /// <summary>
        /// Bit flags combined into the what mask of ReadGPX; ROUTES|TRACKS|WAYPOINTS = 7 reads
        /// everything, while TRACKS alone (2) skips rte, mapto_wpts and wpt elements.
        /// </summary>
        public static ushort ROUTES = 0x1;
        public static ushort TRACKS = 0x2;
        public static ushort WAYPOINTS = 0x4;

        /// <summary>
        /// Returns every track read from the chosen files, or an empty list if the dialog is
        /// cancelled. A failing file shows an error box and is skipped, so the other selected files
        /// still load.
        /// </summary>
        public List<Track> Load(MapForm form)
        {
            OpenFileDialog fdialog = new OpenFileDialog();
            fdialog.Filter = "GPX/LOC files | *.gpx;*.loc";
            fdialog.FilterIndex = 1;
            fdialog.DefaultExt = "*.gpx;*.loc";
            fdialog.Multiselect = true;

            List<Track> allTracks = new List<Track>();

            if (fdialog.ShowDialog() == DialogResult.OK)
            {
                foreach (string fileName in fdialog.FileNames)
                {
                    try
                    {
                        TrackList trks = null;
                        string tmpName = System.IO.Path.GetFileNameWithoutExtension(fileName);
                        // The extension test is case-insensitive through ToUpper. A file with
                        // neither extension leaves trks null, so the foreach below throws and the
                        // catch reports it as a read error.
                        if (fileName.ToUpper().EndsWith(".GPX"))
                        {
                            trks = ReadGPX(new FileStream(fileName, FileMode.Open), tmpName,
                                (ushort)(ROUTES | TRACKS | WAYPOINTS), form);
                        }
                        else if (fileName.ToUpper().EndsWith(".LOC"))
                        {
                            // LOC reading needs the map producer, because coordinates are
                            // converted for one producer only.
                            trks = ReadLOC(new FileStream(fileName, FileMode.Open),
                                tmpName, form.settings.FetchMap.MapProducer);
                        }

                        // Set gpx name to match its file name if not defined
                        foreach (Track t in trks)
                        {
                            if (t.TrackName.Length == 0)
                                t.TrackName = tmpName;
                        }

                        allTracks.AddRange(trks);
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show("Error reading file " + fileName + "\nPossibly not in GPX or LOC format.\n" + exception.Message, "MapTo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            return allTracks;
        }

        /// <summary>
        /// Reads a GPX format file consisting of tracks or routes
        /// </summary>
        /// <param name="file">xml file</param>
        /// <returns>list of tracks</returns>
        public TrackList ReadGPX(Stream file, string name, ushort what, MapForm form)
        {
            // Starts empty so that a parse failure returns an empty list after the error box
            // rather than null.
            TrackList tracks = new TrackList();
            XmlReader objReader = null;
            try
            {
                objReader = XmlReader.Create(file);
                // stateFile is false, so Visible attributes are ignored and every object read here
                // is shown.
                tracks = ReadGPX(objReader, name, what, form.settings, false);
            }
            catch (Exception e)
            {
                MessageBox.Show("Failed to read gpx because\n" + e.Message, "MapTo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The reader was created without CloseInput, so the stream is closed explicitly
                // alongside it.
                if (objReader != null) { objReader.Close(); file.Close(); }
            }
            return tracks;
        }

        // the provided XML reader should position to first track element
        // and consume through trkseq element, the subtree
        // before calling this method
        public TrackList ReadGPX(System.Xml.XmlReader rdr, string name,
            ushort what, Settings settings, bool stateFile)
        {
            // create some temp vars
            List<GPX> gpxs = new List<GPX>();
            // Loose wpt elements accumulate here and become one waypoint set named after name,
            // appended after all trk, rte and mapto_wpts objects.
            List<MapPoint> waypoints = new List<MapPoint>();

            // Each matched object is read through a subtree reader whose closing leaves rdr on the
            // element's end, so the next Read continues after the whole object.
            while (rdr.Read())
            {
                if ((what & TRACKS) > 0 && rdr.Name.Equals("trk", StringComparison.OrdinalIgnoreCase))
                {
                    GPX gpx = ReadGPXObject(rdr, MapPoint.Element.TRACK, settings, stateFile);
                    if (gpx != null) gpxs.Add(gpx);
                }
                if ((what & ROUTES) > 0 && rdr.Name.Equals("rte", StringComparison.OrdinalIgnoreCase))
                {
                    GPX gpx = ReadGPXObject(rdr, MapPoint.Element.ROUTE, settings, stateFile);
                    if (gpx != null) gpxs.Add(gpx);
                }
                // mapto_wpts is the wrapper that GPXWriter emits for waypoint sets in state files,
                // keeping their name and Visible flag together.
                if ((what & WAYPOINTS) > 0 && rdr.Name.Equals("mapto_wpts", StringComparison.OrdinalIgnoreCase))
                {
                    GPX gpx = ReadGPXObject(rdr, MapPoint.Element.WAYPOINT, settings, stateFile);
                    if (gpx != null) gpxs.Add(gpx);
                }
                if ((what & WAYPOINTS) > 0 && rdr.Name.Equals("wpt", StringComparison.OrdinalIgnoreCase))
                {
                    waypoints.Add(MapPoint.ReadGPX(rdr, MapPoint.Element.WAYPOINT, 0, settings));
                }
            }

            if ((what & WAYPOINTS) > 0 && waypoints.Count > 0)
            {
                GPX gpx = new GPX(name, MapPoint.Element.WAYPOINT, waypoints);
                gpxs.Add(gpx);
            }

            TrackList list = new TrackList();
            foreach (GPX g in gpxs)
            {
                Track t = null;
                if (g.Type == MapPoint.Element.ROUTE)
                {
                    // Routes and tracks are numbered list.Count + 1, their 1-based position among
                    // converted objects; if a waypoint set is converted first, the next route gets
                    // number 2.
                    t = new Route(list.Count + 1);
                }
                else if (g.Type == MapPoint.Element.TRACK)
                {
                    t = new Track(list.Count + 1);
                }
                else
                {
                    t = new Waypoints();
                }

                t.Color = g.Color;
                // Outside a state file every object is shown; in a state file the stored Visible
                // value decides.
                t.Visible = g.Visible || !stateFile;
                t.TrackName = g.Name;
                foreach (MapPoint p in g.Points) { t.Points.Add(p); }
                list.Add(t);
            }

            return list;
        }

        /// <summary>
        /// Each loc element yields one Waypoints track. Only the points are copied into it; the
        /// compiled name and the Green colour stay on the temporary GPX object.
        /// </summary>
        public TrackList ReadLOC(System.IO.Stream file, string name, MapProducer.PRODUCERS mapProd)
        {
            TrackList tracks = new TrackList();
            // Closing the reader closes the file too.
            XmlReader objReader = XmlReader.Create(file, new XmlReaderSettings { CloseInput = true });

            while (objReader.Read())
            {
                if (objReader.Name.Equals("loc", StringComparison.OrdinalIgnoreCase))
                {
                    List<MapPoint> waypoints = ReadLOCPoints(objReader, mapProd);
                    Waypoints track = new Waypoints();
                    GPX gpx = new GPX(CompileName(name), MapPoint.Element.WAYPOINT, waypoints, Color.Green);
                    if (gpx != null)
                    {
                        track.Points.AddRange(gpx.Points);
                        tracks.Add(track);
                    }
                }
            }
            objReader.Close();

            return tracks;
        }

        /// <summary>
        /// Strips a backslash directory and the last extension. For "C:\maps\trip.loc", slashIndex
        /// is 7 and dotIndex is 12, so Substring(8, 4) gives "trip". With no dot the whole tail is
        /// kept, and with no backslash the result starts at index 0.
        /// </summary>
        private string CompileName(string file)
        {
            // store also name for the row
            int dotIndex = file.LastIndexOf('.');
            int slashIndex = file.LastIndexOf('\\');
            if (dotIndex == -1) dotIndex = file.Length;
            // set file name to match name
            return file.Substring(slashIndex + 1, dotIndex - slashIndex - 1);
        }

        // Reads a GPX track or route from a GPX file
        private GPX ReadGPXObject(System.Xml.XmlReader rdr,
            MapPoint.Element pointType, Settings settings, bool stateFile)
        {

            // find a track or route subtree in a doc
            XmlReader objReader = rdr.ReadSubtree();
            // Defaults are kept unless a name element or a gpxx:DisplayColor extension inside the
            // subtree overrides them through TryReadCommon.
            string name = "";
            // Segment counter: each trkseg gets the next number starting at 1. That number is
            // passed to its points so that WriteTrack can regroup them.
            int i = 1;
            Color c = Color.FromName("Green");
            List<MapPoint> points = new List<MapPoint>();

            bool visible = true;
            bool first = true;
            while (objReader.Read())
            {
                if (stateFile)
                {
                    // The first node of the subtree is the trk, rte or mapto_wpts element itself,
                    // so that is where Visible is read. bool.Parse accepts only True or False in
                    // any case and throws on other text.
                    if (first)
                    {
                        string val = objReader.GetAttribute("Visible");
                        if (val != null)
                            visible = bool.Parse(val);
                        first = false;
                    }
                }

                // For tracks, only trkseg children are read as point lists; every other node goes
                // to TryReadCommon for name and colour.
                if (pointType == MapPoint.Element.TRACK)
                {
                    if (objReader.Name.Equals("trkseg", StringComparison.OrdinalIgnoreCase))
                    {
                        XmlReader segment = objReader.ReadSubtree();
                        points.AddRange(ReadGPXPoints(segment, pointType, i++, settings));
                    }
                    else
                    {
                        TryReadCommon(objReader, ref name, ref c);
                    }
                }
                else if (pointType == MapPoint.Element.ROUTE)
                {
                    // On the first Read the reader sits on the object's own element, so this
                    // subtree spans the whole object. ReadGPXPoints therefore collects all points,
                    // the name and the colour in one pass, and closing that subtree ends the outer
                    // loop.
                    XmlReader route = objReader.ReadSubtree();
                    points.AddRange(ReadGPXPoints(route, pointType, i++, settings, ref name, ref c));
                }
                else if (pointType == MapPoint.Element.WAYPOINT)
                {
                    XmlReader point = objReader.ReadSubtree();
                    points.AddRange(ReadGPXPoints(point, pointType, i++, settings, ref name, ref c));
                }
            }
            objReader.Close();

            return new GPX(name, pointType, points, c) { Visible = visible };
        }

        // Must consume whole subtree in calling function
        private List<MapPoint> ReadGPXPoints(System.Xml.XmlReader objReader,
            MapPoint.Element pointType, int segment, Settings settings)
        {
            // Thin wrapper for track segments: any name or colour found inside a segment is
            // discarded.
            string name = "";
            Color c = Color.Empty;
            return ReadGPXPoints(objReader, pointType, segment, settings, ref name, ref c);
        }

        // Must consume whole subtree in calling function
        private List<MapPoint> ReadGPXPoints(System.Xml.XmlReader objReader,
            MapPoint.Element pointType, int segment, Settings settings, ref string name, ref Color c)
        {
            List<MapPoint> points = new List<MapPoint>();

            // the subtree should consist of track or route elements
            string subtree = "";
            // Element name that marks a point for this object type; any other type returns no
            // points.
            if (pointType == MapPoint.Element.ROUTE) subtree = "rtept";
            else if (pointType == MapPoint.Element.TRACK) subtree = "trkpt";
            else if (pointType == MapPoint.Element.WAYPOINT) subtree = "wpt";
            if (subtree.Length == 0) return points;

            MapPoint point = null;
            
            // A do-while examines the reader's current node before the first Read. On a fresh
            // subtree reader the name is empty at that point and matches nothing.
            do
            {
                if (objReader.Name == subtree)
                {
                    point = MapPoint.ReadGPX(objReader, pointType, segment, settings);
                    points.Add(point);
                }
                else
                {
                    TryReadCommon(objReader, ref name, ref c);
                }
            }
            while (objReader.Read());
            // Closing the subtree reader moves the parent reader to the end of the subtree, as the
            // callers expect.
            objReader.Close();
            return points;
        }

        private void TryReadCommon(XmlReader objReader, ref string name, ref Color c)
        {
            // Name comparisons here are case-sensitive, unlike the element checks in ReadGPX.
            if (objReader.Name == "name")
            {
                name = objReader.ReadString().Trim();
            }
            else if (objReader.Name == "extensions")
            {
                XmlReader extension = objReader.ReadSubtree();
                // Only the first gpxx:DisplayColor inside the extensions is used, matched by its
                // prefixed name. "DarkYellow" maps back to Orange, the inverse of GPXWriter; any
                // other value goes through Color.FromName.
                if (extension.ReadToFollowing("gpxx:DisplayColor"))
                {
                    {
                        string clrname = extension.ReadString();
                        if (clrname == "DarkYellow")
                            c = Color.Orange;
                        else
                            c = Color.FromName(clrname);
                    }
                }
                // Closing the extension reader leaves objReader at the end of extensions, so the
                // caller's next Read moves past it.
                extension.Close();
            }
        }

        /// <summary>
        /// Reads every waypoint element from the current position to the end of the document. Each
        /// element becomes one MapPoint with its coordinate, name, id comment, link, and type as
        /// symbol.
        /// </summary>
        private List<MapPoint> ReadLOCPoints(System.Xml.XmlReader objReader, MapProducer.PRODUCERS mapProd)
        {
            Convert conv = new Convert();
            NumberFormatInfo format = new NumberFormatInfo();
            // A fixed "." decimal separator keeps coordinate parsing independent of the user's
            // culture.
            format.NumberDecimalSeparator = ".";

            List<MapPoint> points = new List<MapPoint>();
            string subject = "waypoint";
            if (subject.Length == 0) return points;
            // With no waypoint element to follow there are no points.
            if (!objReader.Name.Equals(subject) && !objReader.ReadToFollowing(subject)) return points;
            do
            {
                XmlReader point = objReader.ReadSubtree();
                // This first Read places the subtree reader on the waypoint element itself, so the
                // loop below visits only its descendants.
                point.Read();
                MapPoint p = new MapPoint(new Point(0, 0), MapPoint.Element.WAYPOINT, 1);
                while (point.Read())
                {
                    if (point.NodeType == XmlNodeType.Element)
                    {
                        switch (point.Name)
                        {
                            case "coord":
                                double lon = double.Parse(point.GetAttribute("lon"), format);
                                double lat = double.Parse(point.GetAttribute("lat"), format);
                                Point xy = new Point();
                                // Only for the pti producer are WGS84 latitude and longitude
                                // converted to ETRS-TM35FIN; for other producers the point stays
                                // at (0,0).
                                if (mapProd == MapProducer.PRODUCERS.pti)
                                    xy = conv.WGS84_to_ETRSTM35FIN(lat, lon);
                                p.Pt = xy;
                                break;
                            case "name":
                                // The id attribute is read before ReadString, because ReadString
                                // moves the reader off the start element.
                                p.Cmt = point.GetAttribute("id");
                                p.Name = point.ReadString();
                                break;
                            case "link":
                                p.Link = point.ReadString();
                                // The link's text attribute is only written to the trace output
                                // and is not stored on the point.
                                Trace.WriteLine("Link text :" + point.GetAttribute("text"));
                                break;
                            case "type":
                                // The same type string serves as both the point's type and its
                                // symbol.
                                p.Symbol = p.Type = point.ReadString();
                                break;
                            default:
                                // Closing a subtree reader leaves the reader on the element's end,
                                // so the loop's Read reaches the next element.
                                point.ReadSubtree().Close();
                                break;
                        }
                    }
                }
                point.Close();
                points.Add(p);
            }
            while (objReader.ReadToFollowing(subject));
            // This closes the reader passed in from ReadLOC, and through CloseInput the file as
            // well, so ReadLOC's next Read returns false.
            objReader.Close();

            return points;
        }
    }
}
