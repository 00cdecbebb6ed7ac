using System;
using System.IO;
using System.Drawing;

namespace MapTo
{
    /// <summary>
    /// Writes routes as OziExplorer CE Route2 text files.
    /// </summary>
    class Export
    {
        /// <summary>
        /// Points are converted from ETRS-TM35FIN when mapProd is pti, and from KKJ for any other
        /// producer, as MapPoint.ToWGSLatLonString does.
        /// </summary>
        public void SaveOziRt2(Track r, string fileName, MapProducer.PRODUCERS mapProd)
        {
            Convert convert = new Convert();
            TextWriter tw = new StreamWriter(fileName);
            tw.WriteLine("H1,OziExplorer CE Route2 File Version 1.0");
            tw.WriteLine("H2,WGS 84");
            // Commas are field separators, so they are replaced in the route name as in the
            // waypoint names.
            tw.WriteLine("H3," + r.TrackName.Replace(',', ' ') + ",,65535");
            // W,<name>,<lat>,<lon>,0
            int trkptCounter = 1;
            string name;
            PointF pointF;
            foreach (MapPoint trkpt in r.Points)
            {
                name = trkpt.Name;
                // Name and Desc must not be null, because Length is read from them directly.
                if (name.Length == 0) name = trkpt.Desc;
                // Unnamed points are numbered by their 1-based position, for example the third
                // point becomes "P3".
                if (name.Length == 0) name = "P" + trkptCounter;
                // Commas are field separators in this format, so they are replaced within the
                // name.
                name = name.Replace(',', ' ');
                if (mapProd == MapProducer.PRODUCERS.pti)
                    pointF = convert.ETRSTM35FINxy_to_WGS84(trkpt.Pt);
                else
                    pointF = convert.KKJxy_to_WGS84lalo(trkpt.Pt);
                // Latitude (Y) is written before longitude (X), with five decimals. G.nfi must be
                // set first so that the decimal separator is '.' whatever the user's locale.
                tw.WriteLine("W," + name + "," + pointF.Y.ToString("0.00000", G.nfi) + "," + pointF.X.ToString("0.00000", G.nfi) + ",0");
                trkptCounter++;
            }

            // The writer is only closed on success. An exception while writing leaves the file
            // handle open until finalization.
            tw.Close();
        }
    }
}
