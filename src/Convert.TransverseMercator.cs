using System;
using System.Drawing;

namespace MapTo
{
    /// <summary>
    /// This converts between WGS84 latitude/longitude, UTM and the Finnish ETRS-TM35FIN grid.
    /// Angles are in radians, and PointF carries X as longitude or easting and Y as latitude or
    /// northing.
    /// </summary>
    public partial class Convert
    {
        #region Private Declarations

        // WGS84
        private double e = 0.0818191915907441;       // First eccentricity of the WGS84 ellipsoid
        /// <summary>
        /// a is in metres.
        /// </summary>
        private double a = 6378137;                  // Semi-major axis of WGS84 ellipsoid
        /// <summary>
        /// n and n2 are both the 0.9996 scale factor applied to a in the projection terms.
        /// </summary>
        private double n = 0.9996;                   // Scaling factor for UTM 

        // Finland ETRS-TM35FIN: e2 is the eccentricity squared, e * e.
        private double e2 = 0.00669437999014;
        private double n2 = 0.9996;

        #endregion

        /// <summary>
        /// Both inputs are in radians. Zones are 6° wide (π/30 rad), numbered from 1 at -180°. For
        /// example, longitude 0 gives floor(30) + 1 = 31, with central meridian 3°.
        /// </summary>
        public PointF WGS84LatLon_to_UTMxy(double LatRads, double LonRads)
        {
            double ALon;
            double BLat;
            double A;

            double A2;
            double A3;
            double A4;

            // Longitude exactly +π belongs to zone 60, the last.
            int zone = Math.Min(60, (int)Math.Floor((LonRads + Math.PI) / (Math.PI / 30)) + 1);
            double Lon0 = ((2 * Math.PI / 60) * zone) - Math.PI - (Math.PI / 60);
            ALon = LonRads - Lon0;

            double eSqr = e * e;
            double ePrmSqr = eSqr / (1 - eSqr);
            double sinLat = Math.Sin(LatRads);

            double nu = n * a / Math.Pow((1 - eSqr * sinLat * sinLat), 0.5);
            // psi is the meridian arc from the equator to the latitude, in metres.
            double psi = a * ((1 - eSqr / 4 - 3 * eSqr * eSqr / 64 - 5 * Math.Pow(eSqr, 3) / 256) * LatRads
                - (3 * eSqr / 8 + 3 * eSqr * eSqr / 32 + 45 * Math.Pow(eSqr, 3) / 1024) * Math.Sin(2 * LatRads)
                + (15 * eSqr * eSqr / 256 + 45 * Math.Pow(eSqr, 3) / 1024) * Math.Sin(4 * LatRads)
                - 35 * Math.Pow(eSqr, 3) / 3072 * Math.Sin(6 * LatRads));

            BLat = LatRads;
            A = ALon * Math.Cos(BLat);

            A2 = A * A;
            A3 = A * A * A;
            A4 = A * A * A * A;
            double T = Math.Pow(Math.Tan(BLat), 2);
            double C = ePrmSqr * Math.Cos(BLat) * Math.Cos(BLat);

            // 500000 is the false easting, so the central meridian maps to x = 500000.
            double x = nu * (A + (1 - T + C) * A3 / 6 + (5 - 18 * T + T * T + 72 * C - 58 * ePrmSqr) * A4 * A / 120) +
                500000;

            double yn = nu * Math.Tan(BLat) * (A2 / 2 + (5 - T + 9 * C + 4 * C * C) * A4 / 24 +
                (61 - 58 * T + T * T + 600 * C - 330 * ePrmSqr) * A4 * A2 / 720) + n * psi;

            return new PointF((float)x, (float)yn);
        }

        /// <summary>
        /// Despite its type, latLon holds radians, with X as longitude and Y as latitude.
        /// </summary>
        public PointF WGS84xy_to_ETRSTM35FINxy(PointF latLon)
        {
            double CentralMeridian = 27.0;
            double LatRads = latLon.Y;
            double LonRads = latLon.X;

            // The central meridian of 27° is converted to radians before it is subtracted from
            // LonRads.
            double ALon = (LonRads - (CentralMeridian * Math.PI / 180)) * Math.Cos(LatRads);
            double A2 = ALon * ALon;
            double A3 = ALon * A2;
            double A4 = ALon * A3;
            double A5 = ALon * A4;
            double A6 = ALon * A5;

            // B2 is the second eccentricity squared.
            double B2 = e2 / (1 - e2);

            // This is 1/cos²(lat). It becomes unbounded at the poles.
            Func<double, double> b3 = (d) => 1 / (1 - Math.Sin(d) * Math.Sin(d));
            double B3 = b3(LatRads);
            // tan²(lat), the second eccentricity's share at this latitude, the radius of curvature
            // across the meridian and the meridian arc from the equator, in metres.
            double T = B3 - 1;
            double C = B2 / B3;
            double N = a / Math.Sqrt(1 - e2 * Math.Sin(LatRads) * Math.Sin(LatRads));
            double M = a * ((1 - e2 / 4 - 3 * e2 * e2 / 64 - 5 * Math.Pow(e2, 3) / 256) * LatRads
                - (3 * e2 / 8 + 3 * e2 * e2 / 32 + 45 * Math.Pow(e2, 3) / 1024) * Math.Sin(2 * LatRads)
                + (15 * e2 * e2 / 256 + 45 * Math.Pow(e2, 3) / 1024) * Math.Sin(4 * LatRads)
                - 35 * Math.Pow(e2, 3) / 3072 * Math.Sin(6 * LatRads));

            // 500000 is the false easting; the grid has no false northing.
            double X = n2 * N * (ALon + (1 - T + C) * A3 / 6 + (5 - 18 * T + T * T + 72 * C - 58 * B2) * A5 / 120) + 500000;

            double Y = n2 * (M + N * Math.Tan(LatRads) * (A2 / 2 + (5 - T + 9 * C + 4 * C * C) * A4 / 24 +
                (61 - 58 * T + T * T + 600 * C - 330 * B2) * A6 / 720));

            // Q is computed but never reaches the returned value. The only effect of the latitude
            // branches is the early empty-point return.
            Func<double, double, double> result = (z, q) => q - z * Math.Sin(z) * Math.Cos(z);

            double f = 1.0 / 298.257223563;
            double e = Math.Sqrt((2.0 * f) - (f * f));
            double Z = e * LatRads;
            double Q;

            // This uses a separate ellipsoid expression above 80° N and below 80° S. Inside the
            // band the middle branch applies.
            if (LatRads > 80.0 * (Math.PI / 180.0))
            {
                Q = Math.Log(Math.Tan((Math.PI / 4.0) + (LatRads / 2.0)))
                    + (e / 2.0) * Math.Log((1.0 + (Math.Sin(LatRads))) / (1.0 - (Math.Sin(LatRads))));
                // This bails out with (0,0), the same result as an origin point.
                if (result(Z, Q) >= Math.PI / 2)
                    return PointF.Empty;
                Q += result(Z, Q);
            }
            else if (LatRads < -80.0 * (Math.PI / 180.0))
            {
                Q = 2 * Math.Log(Math.Tan(Math.PI / 4.0 + LatRads / 2.0))
                    + e * Math.Log((1.0 + Math.Sin(LatRads)) / (1.0 - Math.Sin(LatRads)));
                Q -= result(Z, Q);
            }
            else
            {
                Q = Math.Log(Math.Tan(Math.PI / 4.0 + LatRads / 2.0)) + e * Math.Log((1.0 + Math.Sin(LatRads)) / (1 - Math.Sin(LatRads)));
                if (result(Z, Q) >= Math.PI / 2)
                    return PointF.Empty;
                Q += result(Z, Q);
            }

            return new PointF((float)X, (float)Y);
        }

        /// <summary>
        /// Input is X/Y in the grid's units, and the output is X as longitude and Y as latitude, in
        /// radians. Export formats these with five decimals as is.
        /// </summary>
        public PointF ETRSTM35FINxy_to_WGS84(PointF XY)
        {
            // The grid has a false easting of 500000 and no false northing.
            double xx = XY.X - 500000;
            double yy = XY.Y;
            double CentralMeridian = 27.0;

            // The footpoint latitude is the latitude whose meridian arc is the northing.
            double e1 = (1 - Math.Sqrt(1 - e2)) / (1 + Math.Sqrt(1 - e2));
            double mu = yy / (n2 * a * (1 - e2 / 4 - 3 * e2 * e2 / 64 - 5 * Math.Pow(e2, 3) / 256));
            double phi1 = mu + (3 * e1 / 2 - 27 * Math.Pow(e1, 3) / 32) * Math.Sin(2 * mu) +
                (21 * e1 * e1 / 16 - 55 * Math.Pow(e1, 4) / 32) * Math.Sin(4 * mu) +
                151 * Math.Pow(e1, 3) / 96 * Math.Sin(6 * mu) + 1097 * Math.Pow(e1, 4) / 512 * Math.Sin(8 * mu);

            // B2 is the second eccentricity squared.
            double B2 = e2 / (1 - e2);
            double T = Math.Pow(Math.Tan(phi1), 2);
            double C = B2 * Math.Pow(Math.Cos(phi1), 2);
            double N = a / Math.Sqrt(1 - e2 * Math.Pow(Math.Sin(phi1), 2));
            double R = a * (1 - e2) / Math.Pow(1 - e2 * Math.Pow(Math.Sin(phi1), 2), 1.5);

            // The easting is divided by the product of the scale factor and the radius.
            double D = xx / (n2 * N);
            double A2 = D * D;
            double A3 = D * A2;
            double A4 = D * A3;
            double A5 = D * A4;
            double A6 = D * A5;

            double lat = phi1 - N * Math.Tan(phi1) / R * (A2 / 2 - (5 + 3 * T + 10 * C - 4 * C * C - 9 * B2) * A4 / 24 +
                (61 + 90 * T + 298 * C + 45 * T * T - 252 * B2 - 3 * C * C) * A6 / 720);

            double lon = (CentralMeridian * (Math.PI / 180)) + (D - (1 + 2 * T + C) * A3 / 6 +
                (5 - 2 * C + 28 * T - 3 * C * C + 8 * B2 + 24 * T * T) * A5 / 120) / Math.Cos(phi1);

            return new PointF((float)lon, (float)lat);
        }
    }
}
