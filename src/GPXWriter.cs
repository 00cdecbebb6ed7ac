/*
 * Writes Track objects as a GPX 1.1 document that uses Garmin extensions for display colour. Save
 * with a list asks for a file name, and Save with a path writes the gpx root with its namespaces.
 * It then calls the per-track Save, which dispatches on runtime type. Waypoints go out as
 * top-level wpt elements, or in a mapto_wpts wrapper in state files. Routes are written as rte and
 * all other tracks as trk, and in state files trk and rte also carry a Visible attribute that
 * GPXReader reads back. Per-point output is delegated to MapPoint.WriteGPX.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Drawing;

namespace MapTo
{
    class GPXWriter
    {
        /// <summary>
        /// Does nothing for an empty list; the suggested file name comes from the first track.
        /// </summary>
        public void Save(MapProducer.PRODUCERS mapProd, List<Track> mapObjects)
        {
            if (mapObjects.Count == 0) return;

            FileDialog fdialog = new SaveFileDialog();
            fdialog.DefaultExt = ".gpx";
            fdialog.FileName = mapObjects[0].TrackName + ".gpx";

            if (fdialog.ShowDialog() == DialogResult.OK)	// Ok button pressed 
            {
                Save(mapProd, mapObjects, fdialog.FileName);
            }
        }

        /// <summary>
        /// FileMode.Create replaces any existing file. Any exception is shown in a message box
        /// instead of being thrown, and finally closes the writer and stream on both paths.
        /// </summary>
        public void Save(MapProducer.PRODUCERS mapProd, List<Track> mapObjects, string path)
        {
            FileStream fs = null;
            XmlWriter writer = null;
            try
            {
                fs = File.Open(path, FileMode.Create);
                // settings small gpx
                XmlWriterSettings settings = new XmlWriterSettings();
                // With character checking off, characters invalid in XML are written without
                // raising an error.
                settings.CheckCharacters = false;
                writer = XmlWriter.Create(fs, settings);
                writer.WriteStartDocument();
                writer.WriteWhitespace("\n");
                writer.WriteStartElement("gpx", "http://www.topografix.com/GPX/1/1");
                writer.WriteAttributeString("creator", "MapTo");
                writer.WriteAttributeString("version", "1.1");
                writer.WriteAttributeString("xsi", "schemaLocation", "http://www.w3.org/2001/XMLSchema-instance",
                @"http://www.topografix.com/GPX/1/1 http://www.topografix.com/GPX/1/1/gpx.xsd http://www.garmin.com/xmlschemas/GpxExtensions/v3 http://www8.garmin.com/xmlschemas/GpxExtensionsv3.xsd");
                // Declares the gpxx prefix on the root, so track and route extensions reuse it
                // instead of redeclaring the namespace.
                writer.WriteAttributeString("xmlns", "gpxx", null, "http://www.garmin.com/xmlschemas/GpxExtensions/v3");
                writer.WriteWhitespace("\n");

                foreach (Track t in mapObjects)
                {
                    Save(mapProd, t, writer);
                }

                writer.WriteEndElement();
                writer.WriteWhitespace("\n");
                writer.WriteEndDocument();

                writer.Close();
                fs.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show("Error saving file " + path + "\n" + e.Message, "MapTo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (writer != null) writer.Close();
                if (fs != null) fs.Close();
            }
        }

        public void Save(MapProducer.PRODUCERS mapProd, Track t, System.Xml.XmlWriter writer)
        {
            Save(mapProd, t, writer, false);
        }

        /// <summary>
        /// Each subtype is tested before the general Track branch, which would otherwise catch it.
        /// The stateFile flag only changes how waypoint sets are wrapped and whether Visible is
        /// written. A null track writes nothing.
        /// </summary>
        public void Save(MapProducer.PRODUCERS mapProd, Track t, System.Xml.XmlWriter writer, bool stateFile)
        {
            // save waypoints separately
            if (t is Waypoints && !stateFile)
            {
                WriteWaypoints(writer, mapProd, t);
            }
            else if (t is Waypoints && stateFile)
            {
                WriteMapToStateWaypoints(writer, mapProd, t);
            }
            else if (t is Route)
            {
                WriteRoute(writer, mapProd, (Route)t, stateFile);
            }
            else if (t != null)
            {
                WriteTrack(writer, mapProd, t, stateFile);
            }
        }

        /// <summary>
        /// Points are written directly under the gpx root with no name or colour. When read back,
        /// loose wpt elements are merged into one set named after the file.
        /// </summary>
        private void WriteWaypoints(XmlWriter writer, MapProducer.PRODUCERS mapProd, Track t)
        {
            foreach (MapPoint p in t.Points)
            {
                p.WriteGPX(writer, mapProd, "wpt");
            }
        }

        /// <summary>
        /// State-file form that keeps the set's name and visibility, matching the mapto_wpts case
        /// in GPXReader.
        /// </summary>
        private void WriteMapToStateWaypoints(XmlWriter writer, MapProducer.PRODUCERS mapProd, Track t)
        {
            writer.WriteStartElement("mapto_wpts");

            writer.WriteAttributeString("Visible", t.Visible.ToString());
            writer.WriteWhitespace("\n");
            writer.WriteStartElement("name");
            writer.WriteString(t.TrackName);  // print 'name' element
            writer.WriteEndElement();
            writer.WriteWhitespace("\n");

            foreach (MapPoint p in t.Points)
            {
                p.WriteGPX(writer, mapProd, "wpt");
            }

            writer.WriteEndElement();
            writer.WriteWhitespace("\n");
        }

        private void WriteTrack(XmlWriter writer, MapProducer.PRODUCERS mapProd, Track t, bool stateFile)
        {
            writer.WriteStartElement("trk");
            if (stateFile) writer.WriteAttributeString("Visible", t.Visible.ToString());
            writer.WriteWhitespace("\n");
            writer.WriteStartElement("name");
            writer.WriteString(t.TrackName);
            writer.WriteEndElement();
            writer.WriteWhitespace("\n");

            string ext = "http://www.garmin.com/xmlschemas/GpxExtensions/v3";

            writer.WriteStartElement("extensions");
            writer.WriteWhitespace("\n  ");
            writer.WriteStartElement("gpxx", "TrackExtension", ext);
            writer.WriteWhitespace("\n     ");
            writer.WriteStartElement("gpxx", "DisplayColor", ext);
            // Orange is written as "DarkYellow", which GPXReader maps back to Orange; other
            // colours are written by their Color name.
            if (t.Color == Color.Orange)
                writer.WriteString("DarkYellow");
            else
                writer.WriteString(t.Color.Name);
            writer.WriteEndElement();
            writer.WriteWhitespace("\n  ");
            writer.WriteEndElement();
            writer.WriteWhitespace("\n");

            writer.WriteEndElement();
            writer.WriteWhitespace("\n");

            // A new trkseg is opened whenever a point's Segment differs from the previous point's.
            // Segments 1, 1, 2, 1 therefore give three trkseg elements, and -1 means no segment is
            // open yet.
            int segment = -1;
            foreach (MapPoint p in t.Points)
            {
                if (segment != p.Segment)
                {
                    if (segment != -1)
                        writer.WriteEndElement();
                    writer.WriteWhitespace("\n");
                    writer.WriteStartElement("trkseg");
                    writer.WriteWhitespace("\n");
                }
                p.WriteGPX(writer, mapProd, "trkpt");
                segment = p.Segment;
            }

            // Closes the last trkseg only if at least one point was written, so an empty track has
            // no trkseg.
            if (segment != -1)
            {
                writer.WriteEndElement();  // needed for trkseg
                writer.WriteWhitespace("\n");
            }

            writer.WriteEndElement();  // needed for trk
            writer.WriteWhitespace("\n");
        }

        private void WriteRoute(XmlWriter writer, MapProducer.PRODUCERS mapProd, Route t, bool stateFile)
        {
            writer.WriteStartElement("rte");
            if (stateFile) writer.WriteAttributeString("Visible", t.Visible.ToString());
            writer.WriteWhitespace("\n");
            writer.WriteStartElement("name");
            writer.WriteString(t.TrackName);
            writer.WriteEndElement();
            writer.WriteWhitespace("\n");

            string ext = "http://www.garmin.com/xmlschemas/GpxExtensions/v3";

            writer.WriteStartElement("extensions");
            writer.WriteWhitespace("\n  ");
            writer.WriteStartElement("gpxx", "RouteExtension", ext);
            writer.WriteWhitespace("\n     ");
            writer.WriteStartElement("gpxx", "IsAutoNamed", ext);
            // Written as lowercase "false", the XML Schema boolean form.
            writer.WriteString(false.ToString().ToLower());
            writer.WriteEndElement();
            writer.WriteStartElement("gpxx", "DisplayColor", ext);
            if (t.Color == Color.Orange)
                writer.WriteString("DarkYellow");
            else
                writer.WriteString(t.Color.Name);
            writer.WriteEndElement();
            writer.WriteWhitespace("\n  ");
            writer.WriteEndElement();
            writer.WriteWhitespace("\n");

            writer.WriteEndElement();
            writer.WriteWhitespace("\n");

            // Save individual route points
            int i = 0;
            foreach (MapPoint p in t.Points)
            {
                if (p.Name == null || p.Name.Length == 0)
                {
                    p.Name = "W" + (i++).ToString();
                }
                p.WriteGPX(writer, mapProd, "rtept");
            }

            writer.WriteEndElement();  // needed for rte
            writer.WriteWhitespace("\n");
        }
    }
}
