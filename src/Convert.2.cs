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
        /// a and b are in metres. a - b, about 21384.7, is the divisor in several of the grid
        /// formulas.
        /// </summary>
        private double a = 6378137;                  // Semi-major axis of WGS84 ellipsoid
        private double b = 6356752.3142381876676;    // Semi-minor axis of WGS84 ellipsoid
        /// <summary>
        /// n and n2 are both the 0.9996 scale factor applied to a in the projection terms.
        /// </summary>
        private double n = 0.9996;                   // Scaling factor for UTM 

        // Finland ETRS-GK27
        private double e2 = 6356752.3142381876676;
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

            // Longitude exactly +π gives zone 61.
            int zone = (int)Math.Floor((LonRads + Math.PI) / (Math.PI / 30)) + 1;
            double Lon0 = ((2 * Math.PI / 60) * zone) - Math.PI - (Math.PI / 60);
            ALon = LonRads - Lon0;

            double eSqr = e * e;
            double ePrmSqr = eSqr / (1 - eSqr);
            double cLat = Math.Sin(LatRads);
            double cLon = Math.Cos(ALon);

            double nu = n * a / Math.Pow((1 - eSqr * cLat * cLat), 0.5);
            double psi = 1 - eSqr * (10 + 15 * eSqr + 21 * eSqr * eSqr) / 120;

            // 500000 is the false easting, so the central meridian maps to x = 500000.
            double x = n * a * (Math.Cos(LatRads) * Math.Sin(ALon) + Math.Sin(ALon) * Math.Cos(LatRads) * Math.Sin(ALon)) +
                500000;

            BLat = LatRads;
            A = ALon * Math.Cos(BLat);

            A2 = A * A;
            A3 = A * A * A;
            A4 = A * A * A * A;

            double ye = Math.Pow(e, 8) * 435 / 1024 + ePrmSqr * ePrmSqr * 97 / 720 + ePrmSqr * ePrmSqr * ePrmSqr * 12 / 360;
            double yn = (nu * Math.Sin(BLat) * (Math.Cos(BLat) * A + (Math.Cos(BLat) * Math.Cos(BLat) * Math.Cos(BLat)) *
                (1 - Math.Sin(BLat) * Math.Sin(BLat) + ePrmSqr) * A3 / 6 + (Math.Cos(BLat) * Math.Cos(BLat) * Math.Cos(BLat)) *
                (5 - 18 * Math.Sin(BLat) * Math.Sin(BLat) + Math.Pow(Math.Sin(BLat), 4) +
                14 * (ePrmSqr - ePrmSqr * Math.Sin(BLat) * Math.Sin(BLat)) +
                58 * ePrmSqr * Math.Sin(BLat) * Math.Sin(BLat)) * A4 / 120) + ye) + n * a * psi * BLat;

            return new PointF((float)x, (float)yn);
        }

        /// <summary>
        /// Despite its type, latLon holds radians, with X as longitude and Y as latitude.
        /// </summary>
        public PointF WGS84xy_to_ETRSTM35FINxy(PointF latLon)
        {
            double CentralMeridian = 24.0;
            double LatRads = latLon.Y;
            double LonRads = latLon.X;

            // The central meridian of 24° is converted to radians before it is subtracted from
            // LonRads.
            double ALon = (LonRads - (CentralMeridian * Math.PI / 180)) * Math.Cos(LatRads);
            double A2 = ALon * ALon;
            double A3 = ALon * A2;
            double A4 = ALon * A3;
            double A5 = ALon * A4;
            double A6 = ALon * A5;

            double B2 = 1 + b / (a - b);

            // This is 1/cos²(lat). It becomes unbounded at the poles.
            Func<double, double> b3 = (d) => 1 / (1 - Math.Sin(d) * Math.Sin(d));
            double B3 = b3(LatRads);

            double X = n2 * a * B3 * (A3 / 6 + (B3 * B3) * (A5 / 120) - (58 * b3(LatRads) * B3 * B3 - 14 * b3(LatRads)
                * B3 * B3 - 4 * B3 * B3 * (b3(LatRads) * b3(LatRads) * B3 * B3) -
                13 * B3 * B3 + 9 * B3 * B3 + 270 * B3 - 330) / 720) + 25000000;

            double Y = n2 * a * B3 * (ALon + A3 * (B3 - Math.Pow(Math.Tan(LatRads), 2) + B2)
                + A5 * (4 * B3 * B3 * B3 + B3 * B3 * (1 - 6 * Math.Pow(Math.Tan(LatRads), 2)) +
                B3 * (8 * B2 - 24 * B2 * Math.Pow(Math.Tan(LatRads), 2)) + 11 * B2 - 24 * B2 *
                Math.Pow(Math.Tan(LatRads), 2)) / 24) + (n2 * e2 / (a - b) * (A2 / 2 + A4 *
                (4 * B3 * B3 + B3 - 9 * B3 * Math.Pow(Math.Tan(LatRads), 2) + 5) / 24 + A6 * (61 -
                129 * b3(LatRads) * b3(LatRads) - 58 * Math.Pow(Math.Tan(LatRads), 2) + 270 * b3(LatRads)) / 720));

            // Q is computed but never reaches the returned value. The only effect of the latitude
            // branches is the early empty-point return.
            Func<double, double, double> result = (z, q) => q - z * Math.Sin(z) * Math.Cos(z);

            double f = 1.0 / 298.257223563;
            double n = f / (2.0 - f);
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
                    return new PointF((float)PointF.Empty.X, (float)PointF.Empty.Y);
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
                    return new PointF((float)PointF.Empty.X, (float)PointF.Empty.Y);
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
            double xx = XY.X;
            double yy = XY.Y;
            double CentralMeridian = 24.0;

            double A2 = xx * xx;
            double A3 = xx * A2;
            double A4 = xx * A3;
            double A5 = xx * A4;
            double A6 = xx * A5;
            double A7 = xx * A6;
            double A8 = xx * A7;

            double B2 = a - b;
            // B3 is computed but not used.
            double B3 = Math.Pow(xx, 2) + Math.Pow(yy - 25000000, 2);

            // 25000000 is taken as the Y false offset, so an input with yy = 25000000 divides by
            // zero and gives NaN or infinity.
            double lat = -((Math.PI * (xx - 25000000)) / ((yy - 25000000) / n2 * a) *
                (((yy - 25000000) * (yy - 25000000)) / (2 * n2 * a * n2 * a) +
                ((((yy - 25000000) * (yy - 25000000) * (yy - 25000000) * (yy - 25000000)) / (24 * n2 * a * n2 * a * n2 * a * n2 * a)) *
                (5 + 3 * Math.Pow(Math.Tan(Math.PI * (xx - 25000000) / (yy - 25000000) / n2 * a), 2) - 9 *
                Math.Pow(e2 / B2, 2) * Math.Pow(Math.Cos(Math.PI * (xx - 25000000) / (yy - 25000000) / n2 * a), 2) - 4 * Math.Pow(e2 / B2, 4)) -
                ((Math.Pow(yy - 25000000, 6)) / (720 * n2 * a * n2 * a * n2 * a * n2 * a * n2 * a * n2 * a)) *
                (61 + 90 * Math.Pow(Math.Tan(Math.PI * (xx - 25000000) / (yy - 25000000) / n2 * a), 2) + 46 *
                Math.Pow(Math.Tan(Math.PI * (xx - 25000000) / (yy - 25000000) / n2 * a), 4)))));

            double lon = (CentralMeridian * (Math.PI / 180)) + ((Math.PI / 180) / Math.Cos(Math.PI * (xx - 25000000) /
                (yy - 25000000) / n2 * a) * ((yy - 25000000) / n2 * a - (((yy - 25000000) / n2 * a) * Math.Tan(Math.PI * (xx - 25000000) / (yy - 25000000) / n2 * a)) *
                Math.Tan(Math.PI * (xx - 25000000) / (yy - 25000000) / n2 * a) * Math.Tan(Math.PI * (xx - 25000000) / (yy - 25000000) / n2 * a) +
                Math.Cos(Math.PI * (xx - 25000000) / (yy - 25000000) / n2 * a) / 6 *
                (((yy - 25000000) / n2 * a * (yy - 25000000) / n2 * a) / (5 * n2 * n2 * a * a) -
                ((yy - 25000000) / n2 * a * (yy - 25000000) / n2 * a * (yy - 25000000) / n2 * a * (yy - 25000000) / n2 * a) / (3 * n2 * n2 * n2 * n2 * a * a * a * a) *
                (4 * ((e2 / B2) * (e2 / B2)) * Math.Tan(Math.PI * (xx - 25000000) / (yy - 25000000) / n2 * a) * Math.Tan(Math.PI * (xx - 25000000) / (yy - 25000000) / n2 * a)))));

            return new PointF((float)lon, (float)lat);
        }
    }
}
