// Stand-in for the outside servers that MapTo calls, reached through http_proxy: it receives
// requests with the whole address in the request line. It serves
// - map tiles: http://karttamoottori.maanmittauslaitos.fi/{path}/wmts/1.0.0/{layer}/{id}/ETRS-TM35FIN/{level}/{row}/{col}.{ext},
//   drawn from the request (base services opaque, layer services mostly transparent), 404 outside the grid;
// - routes: http://gpx.geotags.com/cgi-bin/gpx.cgi?saddr=..&daddr=..&gpx=TRK|RTE, a GPX of points along
//   the straight line between two positions, or at a town of stubs/towns.txt for "street,city,finland";
// - geocache pages: any address with wp=CODE, from stubs/pages/CODE.html, else 404.
// Usage: mono StubServer.exe PORT STUBS_FOLDER (tests call StubServer.Start in their own process)
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class StubServer
{
    static string stubsDir;

    static void Main(string[] args)
    {
        int port = Start(int.Parse(args[0]), args[1]);
        Console.WriteLine("Stand-in server on 127.0.0.1:" + port);
        Thread.Sleep(Timeout.Infinite);
    }

    /// <summary>
    /// Listens on 127.0.0.1 (port 0: any free port) in a background thread; returns the port.
    /// </summary>
    public static int Start(int port, string dir)
    {
        stubsDir = dir;
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Thread accept = new Thread(() =>
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        });
        accept.IsBackground = true;
        accept.Start();
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    static void Serve(TcpClient client)
    {
        using (client)
        using (NetworkStream stream = client.GetStream())
        {
            try
            {
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                string requestLine = reader.ReadLine();
                string line;
                while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                {
                }
                if (requestLine == null)
                    return;
                string[] parts = requestLine.Split(' ');
                string method = parts[0];
                string target = parts[1];
                Console.WriteLine(requestLine);
                string type;
                byte[] body = Answer(target, out type);
                string status = body == null ? "404 Not Found" : "200 OK";
                if (body == null)
                {
                    body = Encoding.ASCII.GetBytes("Not found");
                    type = "text/plain";
                }
                string head = "HTTP/1.1 " + status + "\r\nContent-Type: " + type + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
                byte[] headBytes = Encoding.ASCII.GetBytes(head);
                stream.Write(headBytes, 0, headBytes.Length);
                if (method != "HEAD")
                    stream.Write(body, 0, body.Length);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    static byte[] Answer(string target, out string type)
    {
        type = "text/html; charset=utf-8";
        Uri uri;
        if (!Uri.TryCreate(target, UriKind.Absolute, out uri))
            return null;
        Dictionary<string, string> query = ParseQuery(uri.Query);
        if (uri.Host == "karttamoottori.maanmittauslaitos.fi")
            return Tile(uri.AbsolutePath, out type);
        if (uri.AbsolutePath.EndsWith("gpx.cgi"))
        {
            type = "application/gpx+xml";
            return Encoding.UTF8.GetBytes(Route(query));
        }
        string wp;
        if (query.TryGetValue("wp", out wp))
        {
            string page = Path.Combine(Path.Combine(stubsDir, "pages"), Path.GetFileName(wp) + ".html");
            return File.Exists(page) ? File.ReadAllBytes(page) : null;
        }
        return null;
    }

    static Dictionary<string, string> ParseQuery(string q)
    {
        Dictionary<string, string> result = new Dictionary<string, string>();
        foreach (string pair in q.TrimStart('?').Split('&'))
        {
            int eq = pair.IndexOf('=');
            if (eq > 0)
                result[pair.Substring(0, eq)] = Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
        }
        return result;
    }

    // /{path}/wmts/1.0.0/{layer}/{id}/ETRS-TM35FIN/{level}/{row}/{col}.{ext}
    static byte[] Tile(string path, out string type)
    {
        type = "text/plain";
        string[] p = path.Trim('/').Split('/');
        if (p.Length != 9 || p[1] != "wmts" || p[5] != "ETRS-TM35FIN")
            return null;
        string service = p[0];
        string layer = p[3];
        int level, row, col;
        string[] colExt = p[8].Split('.');
        if (colExt.Length != 2 || !int.TryParse(p[6], out level) || !int.TryParse(p[7], out row) || !int.TryParse(colExt[0], out col))
            return null;
        string ext = colExt[1].ToLowerInvariant();
        // The grid of a level holds 2^level rows and columns.
        long size = 1L << level;
        if (level < 0 || level > 20 || row < 0 || col < 0 || row >= size || col >= size)
            return null;
        bool baseService = service == "maasto";
        using (Bitmap bm = new Bitmap(256, 256, PixelFormat.Format32bppArgb))
        {
            using (Graphics g = Graphics.FromImage(bm))
            {
                // The real tile service returns map imagery. Here a tile of the maasto service is
                // a flat colour chosen by layer, with its level/row/col printed at the top left.
                // Any other service gives a transparent tile with only a dark red border and the
                // layer name at the bottom.
                Color fill = baseService ? BaseColour(layer) : Color.Transparent;
                g.Clear(fill);
                Color ink = baseService ? Color.Black : Color.DarkRed;
                using (Pen pen = new Pen(ink, 1))
                    g.DrawRectangle(pen, 0, 0, 255, 255);
                using (Font font = new Font(FontFamily.GenericSansSerif, 12))
                using (Brush brush = new SolidBrush(ink))
                {
                    if (baseService)
                        g.DrawString(level + "/" + row + "/" + col, font, brush, 8, 8);
                    else
                        g.DrawString(layer, font, brush, 8, 232);
                }
            }
            using (MemoryStream ms = new MemoryStream())
            {
                if (ext == "jpg" || ext == "jpeg")
                {
                    type = "image/jpeg";
                    bm.Save(ms, ImageFormat.Jpeg);
                }
                else
                {
                    type = "image/png";
                    bm.Save(ms, ImageFormat.Png);
                }
                return ms.ToArray();
            }
        }
    }

    static Color BaseColour(string layer)
    {
        switch (layer)
        {
            case "taustakartta": return Color.FromArgb(230, 230, 210);
            case "maastokartta": return Color.FromArgb(200, 230, 190);
            case "korkeusmalli_vinovalo": return Color.FromArgb(200, 200, 200);
            case "ortokuva": return Color.FromArgb(150, 170, 130);
            default: return Color.FromArgb(220, 220, 240);
        }
    }

    static string Route(Dictionary<string, string> query)
    {
        string saddr, daddr, gpx;
        query.TryGetValue("saddr", out saddr);
        query.TryGetValue("daddr", out daddr);
        query.TryGetValue("gpx", out gpx);
        bool track = !"RTE".Equals(gpx, StringComparison.OrdinalIgnoreCase);
        List<double[]> points = new List<double[]>();
        double[] start = Position(saddr);
        double[] end = Position(daddr);
        if (start != null && end != null)
        {
            // Ten steps along the straight line, both ends included.
            const int steps = 10;
            for (int i = 0; i <= steps; i++)
            {
                points.Add(new double[] { start[0] + (end[0] - start[0]) * i / steps, start[1] + (end[1] - start[1]) * i / steps });
            }
        }
        StringBuilder sb = new StringBuilder();
        sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n");
        sb.Append("<gpx xmlns=\"http://www.topografix.com/GPX/1/1\" version=\"1.1\" creator=\"stand-in\">\n");
        sb.Append(track ? "<trk><name>Generated</name><trkseg>\n" : "<rte><name>Generated</name>\n");
        foreach (double[] pt in points)
        {
            sb.Append(track ? "<trkpt" : "<rtept");
            sb.Append(" lat=\"").Append(pt[0].ToString("0.000000", CultureInfo.InvariantCulture));
            sb.Append("\" lon=\"").Append(pt[1].ToString("0.000000", CultureInfo.InvariantCulture)).Append("\"/>\n");
        }
        sb.Append(track ? "</trkseg></trk>\n" : "</rte>\n");
        sb.Append("</gpx>\n");
        return sb.ToString();
    }

    // "LAT,LON", or "street,city,finland" looked up by city in towns.txt ("City;lat;lon" lines).
    static double[] Position(string addr)
    {
        if (addr == null)
            return null;
        string[] parts = addr.Split(',');
        double lat, lon;
        if (parts.Length == 2 && double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out lat)
            && double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out lon))
            return new double[] { lat, lon };
        if (parts.Length < 2)
            return null;
        string city = parts[parts.Length - 2].Trim();
        foreach (string line in File.ReadAllLines(Path.Combine(stubsDir, "towns.txt")))
        {
            string[] t = line.Split(';');
            if (t.Length == 3 && t[0].Equals(city, StringComparison.OrdinalIgnoreCase))
                return new double[] { double.Parse(t[1], CultureInfo.InvariantCulture), double.Parse(t[2], CultureInfo.InvariantCulture) };
        }
        return null;
    }
}
