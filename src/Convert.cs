/* Convert.cs
 *
 * Finnish KKJ and ETRS TM35 FIN co-ordinate system converter
 *
 * The transformations ETRSTM35FIN <> WGS84 are based on the GRS80
 * spheroid (a = 6378137, inverse_f = 298.257222101), reference JHS 154.
 * The transformations WGS84 <> KKJ use the GPS transformation formula.
 */

using System;
using System.Drawing;

namespace MapTo
{
    public partial class Convert
    {

        /// <summary>
        /// Pairs a zone's central meridian in degrees (Deg) with a value following the 500000 +
        /// zone × 1000000 easting pattern (Kkj).
        /// </summary>
        private class ZoneInfo
        {
            private double deg;
            private double kkj;

            public double Deg
            {
                get { return deg; }
                set { deg = value; }
            }
            public double Kkj
            {
                get { return kkj; }
                set { kkj = value; }
            }

            public ZoneInfo(double p_deg, double p_kkj)
            {
                deg = p_deg;
                kkj = p_kkj;
            }
            
            
        }
        // Meridians to calculate appropriate KKJ*
        ZoneInfo[] KKJ_ZONE_INFO=new ZoneInfo[]{
            new ZoneInfo(18,500000),
            new ZoneInfo(21,1500000),
            new ZoneInfo(24,2500000),
            new ZoneInfo(27,3500000),
            new ZoneInfo(30,4500000),
            new ZoneInfo(33,5500000),
        };

        // Sinh^-1(x)
        double asinh(double x)
        {
            // Uses ln(x + √(x² + 1)), which is defined for every real x; for example, asinh(0) =
            // ln(1) = 0.
            return Math.Log(x + Math.Sqrt(x * x + 1));
        }

        // Tanh^-1(x)
        double atanh(double x)
        {
            // Computes ½·ln((1 + x)/(1 − x)), which is finite only for |x| < 1. Callers pass Ce
            // times a sine or tanh, and Ce ≈ 0.0818, so the argument stays well inside that range.
            return Math.Log((1 + x) / (1 - x)) / 2;
        }

        /// <summary>
        /// The constructor fills in these derived constants once; the ETRS conversions read them.
        /// </summary>
        double Clo0;
        double Cn;
        double CA1;
        double Ce;
        double Ch1;
        double Ch2;
        double Ch3;
        double Ch4;
        double Ch1p;
        double Ch2p;
        double Ch3p;
        double Ch4p;

        // Projection constants for ETRSTM35FIN system
        double Ca = 6378137.0;
        /// <summary>
        /// The divisor is a double literal, so this is floating division (≈ 0.0033528); 1/298 would
        /// give integer 0.
        /// </summary>
        double Cf = 1/298.257222101;
        /// <summary>
        /// Both directions scale by CA1 * Ck0: multiplying going to metres and dividing coming
        /// back.
        /// </summary>
        double Ck0 = 0.9996;
        /// <summary>
        /// Added to eastings so that points west of the central meridian keep positive values.
        /// </summary>
        double CE0 = 500000;

        public Convert()
        {
            // Other constants for ETRSTM35FIN system
            Clo0 = 27 * ((2 * Math.PI) / 360); //longitude at natural origo
            // The third flattening n = f/(2 − f) ≈ 0.0016792; every series coefficient below is a
            // polynomial in it.
            Cn = Cf / (2 - Cf);
            // The scaled meridian radius, a/(1 + n)·(1 + n²/4 + n⁴/64), which turns the
            // dimensionless series results into metres.
            CA1 = Ca / (1 + Cn) * (1 + Math.Pow(Cn, 2) / 4 + Math.Pow(Cn, 4) / 64);

            // The first eccentricity e = √(2f − f²) ≈ 0.08182, used in the isometric latitude
            // terms of both directions.
            Ce = Math.Sqrt(2 * Cf - Math.Pow(Cf, 2));

            // Ch1–Ch4 are used only by ETRSTM35FINxy_to_WGS84 to go from grid to conformal values.
            Ch1 = (1.0 / 2) * Cn - (2.0 / 3) * Math.Pow(Cn, 2) + (37.0 / 96) * Math.Pow(Cn, 3) - (1.0 / 360) * Math.Pow(Cn, 4);
            Ch2 = (1.0 / 48) * Math.Pow(Cn, 2) + (1.0 / 15) * Math.Pow(Cn, 3) - (437.0 / 1440) * Math.Pow(Cn, 4);
            Ch3 = (17.0 / 480) * Math.Pow(Cn, 3) - (37.0 / 840) * Math.Pow(Cn, 4);
            Ch4 = (4397.0 / 161280) * Math.Pow(Cn, 4);

            // The primed set Ch1p–Ch4p is used only by WGS84_to_ETRSTM35FIN to go from conformal
            // values to grid.
            Ch1p = (1.0 / 2) * Cn - (2.0 / 3) * Math.Pow(Cn, 2) + (5.0 / 16) * Math.Pow(Cn, 3) + (41.0 / 180) * Math.Pow(Cn, 4);
            Ch2p = (13.0 / 48) * Math.Pow(Cn, 2) - (3.0 / 5) * Math.Pow(Cn, 3) + (557.0 / 1440) * Math.Pow(Cn, 4);
            Ch3p = (61.0 / 240) * Math.Pow(Cn, 3) - (103.0 / 140) * Math.Pow(Cn, 4);
            Ch4p = (49561.0 / 161280) * Math.Pow(Cn, 4);
        }


        /// <summary>
        /// Takes latitude and longitude in degrees and returns Y as northing and X as easting, in
        /// whole metres.
        /// </summary>
        public Point WGS84_to_ETRSTM35FIN(double lat, double lon)
        {
            Point ETRS_xy=new Point();
            // Transform latitude and longitude to radians
            double lo1 = lat / 360 * 2 * Math.PI;
            double lo2 = lon / 360 * 2 * Math.PI;

            // calculate WGS84 to ETRSTM35FIN system transformations
            double CQ = asinh(Math.Tan(lo1)) - Ce * atanh(Ce * Math.Sin(lo1));
            // CQ is the isometric latitude of the ellipsoid; CQp turns it back into a conformal
            // latitude.
            double CQp = Math.Atan(Math.Sinh(CQ));
            // Uses the longitude difference from the 27° central meridian held in Clo0.
            double CLop = atanh(Math.Cos(CQp) * Math.Sin(lo2 - Clo0));
            double CE1p = Math.Asin(Math.Sin(CQp) * Math.Cosh(CLop));

            // These are four harmonic correction terms; each one adds a higher multiple of the
            // angles, weighted by the primed coefficients.
            double CDE1 = Ch1p * Math.Sin(2 * CE1p) * Math.Cosh(2 * CLop);
            double CDE2 = Ch2p * Math.Sin(4 * CE1p) * Math.Cosh(4 * CLop);
            double CDE3 = Ch3p * Math.Sin(6 * CE1p) * Math.Cosh(6 * CLop);
            double CDE4 = Ch4p * Math.Sin(8 * CE1p) * Math.Cosh(8 * CLop);
            double CDN1 = Ch1p * Math.Cos(2 * CE1p) * Math.Sinh(2 * CLop);
            double CDN2 = Ch2p * Math.Cos(4 * CE1p) * Math.Sinh(4 * CLop);
            double CDN3 = Ch3p * Math.Cos(6 * CE1p) * Math.Sinh(6 * CLop);
            double CDN4 = Ch4p * Math.Cos(8 * CE1p) * Math.Sinh(8 * CLop);

            // CE (north) and CN (east) are still dimensionless here; the next lines scale them to
            // metres.
            double CE = CE1p + CDE1 + CDE2 + CDE3 + CDE4;
            double CN = CLop + CDN1 + CDN2 + CDN3 + CDN4;

            // Rounds half away from zero before the int cast, so 1234.5 m becomes 1235.
            ETRS_xy.Y = ((int)Math.Round(CA1 * CE * Ck0, MidpointRounding.AwayFromZero));
            ETRS_xy.X = ((int)Math.Round(CA1 * CN * Ck0 + CE0, MidpointRounding.AwayFromZero));

            return ETRS_xy;
        }



        /// <summary>
        /// Reads Y as northing and X as easting in metres, and returns X as longitude and Y as
        /// latitude in degrees, stored as float.
        /// </summary>
        public PointF ETRSTM35FINxy_to_WGS84(Point etrs)
        {
            double north = etrs.Y / (CA1 * Ck0);  // ETRSTM35FIN north coordinate, Northing
            double east = (etrs.X - CE0) / (CA1 * Ck0);   // ETRSTM35FIN east coordinate, Easting

            // These series terms are subtracted to undo the forward series, giving conformal
            // coordinates x and y.
            double Cx1 = Ch1 * Math.Sin(2.0 * north) * Math.Cosh(2.0 * east);
            double Cx2 = Ch2 * Math.Sin(4.0 * north) * Math.Cosh(4.0 * east);
            double Cx3 = Ch3 * Math.Sin(6.0 * north) * Math.Cosh(6.0 * east);
            double Cx4 = Ch4 * Math.Sin(8.0 * north) * Math.Cosh(8.0 * east);

            double Cy1 = Ch1 * Math.Cos(2.0 * north) * Math.Sinh(2.0 * east);
            double Cy2 = Ch2 * Math.Cos(4.0 * north) * Math.Sinh(4.0 * east);
            double Cy3 = Ch3 * Math.Cos(6.0 * north) * Math.Sinh(6.0 * east);
            double Cy4 = Ch4 * Math.Cos(8.0 * north) * Math.Sinh(8.0 * east);

            double x = north - Cx1 - Cx2 - Cx3 - Cx4;
            double y = east - Cy1 - Cy2 - Cy3 - Cy4;

            // psi is the conformal latitude; omega is its isometric latitude.
            double psi = Math.Asin(Math.Sin(x) / Math.Cosh(y));
            double omega = asinh(Math.Tan(psi));
            // Solves for the ellipsoidal isometric latitude by fixed-point iteration. There are
            // four passes in total and no convergence test.
            double omega_new = omega + Ce * atanh(Ce * Math.Tanh(omega));
            omega_new = omega + Ce * atanh(Ce * Math.Tanh(omega_new));
            omega_new = omega + Ce * atanh(Ce * Math.Tanh(omega_new));
            omega_new = omega + Ce * atanh(Ce * Math.Tanh(omega_new));
            // Adds Clo0 back to the longitude and converts both values from radians to degrees.
            // The float cast gives a step of about 1.9e-6° for values between 16 and 32.
            PointF WGS=new PointF((float)(((Clo0 + Math.Asin(Math.Tanh(y) / Math.Cos(psi)))) * 180 / Math.PI),(float)(Math.Atan(Math.Sinh(omega_new)) * 180 / Math.PI));
            return WGS;

           
		} 

        /// <summary>
        /// KKJ_Zone_I Derives the I-component code from the given KKJI value.
        /// </summary>
        /// <param name="KKJI"></param>
        /// <returns></returns>
        public int KKJ_Zone_I(double KKJI)
        {
            // Takes the millions digit of the easting as the zone. For example, 3456789 gives 3,
            // while 6100000 gives 6 and any negative easting gives a negative value; both of these
            // become −1.
            int Zone = (int)Math.Floor(KKJI / 1000000);
            if (Zone < 0 || Zone > 5)
            {
                Zone = -1;
            }
            return Zone;

        }
        
        /// <summary>
        /// Converts to latitude/longitude using the zone encoded in KKJ.X, then projects the result
        /// into the requested zone.
        /// </summary>
        public Point KKJxy_ZoneShift(PointF KKJ, int zone)
		{
            PointF latlon=KKJxy_to_KKJlalo(KKJ);
            return KKJlalo_to_KKJxy(latlon,zone);
		} // KKJxy_ZoneShift
        
        /// <summary>
        /// Finds the inverse by searching rather than by a formula. Each pass projects the centre
        /// of a latitude/longitude box forward and shrinks the box toward the target.
        /// </summary>
        public PointF KKJxy_to_KKJlalo(PointF KKJ)
        {
            

            int ZoneNumber = KKJ_Zone_I(KKJ.X);
            
            PointF latlon=new PointF();
            
            #region Iteration determines latitude and longitude
            double Phil = 1.0297442586766543; // 59 degrees north, in radians
            double Phih = 1.2304571226560024; // 70.5 degrees north, in radians
            double LaL = 0.2792526803190927;  // 16 degrees east, in radians
            double LaH = 0.619591884457987;   // 35.5 degrees east, in radians
            double Ro,dLa;
            PointF xy;
            // Each pass keeps 55% of the box width. After 34 passes, 0.55³⁴ ≈ 1.5e-9 of the start
            // is left, roughly 3e-10 rad in latitude.
            for (int i=1;i<=34;i++)
            {
                Ro=Phih-Phil;
                dLa=LaH-LaL;
                latlon.Y=(float)((Phil+0.5*Ro)*180/Math.PI);
                latlon.X=(float)((LaL+0.5*dLa)*180/Math.PI);
                
                xy=KKJlalo_to_KKJxy(latlon,ZoneNumber);
                // The two possible halves overlap by 10% around the centre, so a target near the
                // midpoint stays inside whichever half is kept.
                if (xy.Y < KKJ.Y) Phil=Phil+0.45*Ro; else Phih=Phil+0.55*Ro;
                if (xy.X < KKJ.X) LaL =LaL +0.45*dLa; else LaH =LaL +0.55*dLa;
            }
            #endregion
            
            return latlon;
        } // KKJxy_to_KKJlalo

        /// <summary>
        /// Converts the grid to KKJ latitude/longitude, then shifts the result to WGS84 with the
        /// polynomial.
        /// </summary>
        public PointF KKJxy_to_WGS84lalo(PointF KKJxy)
        {
            
            PointF LATLO=KKJxy_to_KKJlalo(KKJxy);
            PointF WGS84 = KKJlalo_to_WGS84lalo(LATLO);

            return WGS84;
        }

        
        // ZoneNumber is 0..5
        public Point KKJlalo_to_KKJxy(PointF INP,int ZoneNumber)
        {
            // KKJ_Zone_I's −1 is treated as zone 0 so that the array index stays valid.
            if (ZoneNumber == -1)
            {
                ZoneNumber = 0;
            }
            // The offset from the zone's meridian, in radians; for example, longitude 25.5 in zone
            // 3 (27°) gives −1.5°, or about −0.02618.
            double SecoLaZ = (INP.X - (KKJ_ZONE_INFO[ZoneNumber].Deg)) / 360 * 2 * Math.PI;

            const double A = 6378388;
            // The 297.0 literal keeps this as floating division.
            const double F1 = 1 / 297.0;
            double B = (1 - F1) * A;

            double B_squared = B * B;
            // C = a²/b; it scales the easting term.
            double C = A / B * A;

            // e2 is the second eccentricity squared, and n is this ellipsoid's third flattening.
            double e2 = (A * A - B_squared) / B_squared;
            double n = (A - B) / (A + B);
            double n_squared = n * n;
            double V = Math.Cos(INP.Y / 360 * 2 * Math.PI);
            double nu = e2 * V * V;
            double RePhi = Math.Atan(Math.Tan(INP.Y / 360 * 2 * Math.PI) / Math.Cos(SecoLaZ * Math.Sqrt(1 + nu)));

            double Phi_cos = Math.Cos(RePhi);

            // The easting below applies asinh to v through ln(v + √(1 + v²)).
            double v = Math.Tan(SecoLaZ) * Phi_cos / Math.Sqrt(1 + e2 * Phi_cos * Phi_cos);

            // These are the coefficients of the meridian arc length series in n.
            double x = A / (1 + n);
            double A1 = x * (1 + n_squared / 4 + n_squared * n_squared / 64);
            double B1 = x * 1.5 * n * (1 - n_squared / 8);
            double C1 = x * 0.9375 * n_squared * (1 - n_squared / 4);
            double D1 = x * 35 / 48 * n_squared * n;

            // The (int) cast truncates toward zero, so 7000000.9 becomes 7000000; the ETRS forward
            // conversion rounds instead.
            int north = (int)(A1 * RePhi - B1 * Math.Sin(2 * RePhi) + C1 * Math.Sin(4 * RePhi) - D1 * Math.Sin(6 * RePhi));
            // The zone × 1000000 term puts the zone in the millions digit, which KKJ_Zone_I reads
            // back; a zone 3 point on the meridian gives 3500000.
            int east = (int)(C * Math.Log(v + Math.Sqrt(1 + v * v)) + 500000 + (ZoneNumber) * 1000000);
            
            return new Point(){Y=north,X=east};
        } 

        /// <summary>
        /// Evaluates second-order polynomials in latitude and longitude (in degrees) to get shifts
        /// in arc seconds, then adds them.
        /// </summary>
        public PointF WGS84lalo_to_KKJlalo(PointF WGS)
        {
            PointF KKJ_latlon=new PointF();

            double lat = WGS.Y;
            double lon = WGS.X;

            double Da = (-1.24766 + 0.269941 * lat + (-0.191342) * lon + (-0.00356086) * lat * lat + 0.00122353 * lat * lon + 0.000335456 * lon * lon);
        
            double Do = (28.6008 + (-1.14139) * lat + 0.581329 * lon + 0.0152376 * lat * lat + (-0.0118166) * lat * lon + (-0.000826201) * lon * lon);

            // Converts arc seconds to degrees; a shift of 3.6 becomes 0.001°.
            Da = Da / 3600;
            Do = Do / 3600;

            
            KKJ_latlon.X=(float)(lon+Do);
            KKJ_latlon.Y=(float)(lat+Da);
            return KKJ_latlon;
        } // WGS84lalo_to_KKJlalo


        /// <summary>
        /// Uses its own coefficient set, evaluated at the KKJ coordinates of the input.
        /// </summary>
        public PointF KKJlalo_to_WGS84lalo(PointF KKJ)
        {
            PointF WGS84=new PointF();
            double da, dlo;
            double lat = KKJ.Y;
            double lon = KKJ.X;

            da = (1.24867 + (-0.269982) * lat + (0.191330) * lon + (0.00356119) * lat * lat + (-0.00122312) * lat * lon + (-0.000335514) * lon * lon);
        
            dlo = (-28.6111 + 1.14183 * lat + (-0.581428) * lon + (-0.0152421) * lat * lat + (0.0118177) * lat * lon + 0.000826646 * lon * lon);
        
            da = da / 3600;
            dlo = dlo / 3600;
        
        
            WGS84.X=(float)(lon+dlo);
            WGS84.Y=(float)(lat+da);
            return WGS84;
        } 

        //Transform coordinates from WGS84 system to "KKJlalo" (3 deg meridian range) UTM coordinate
        // convert to KKJ
        // result is a coordinate w/ 3deg meridian
        public Point WGS84lalo_to_KKJxy(PointF WGSin)
        {
            // KKJlalo is 3-deg coordinate
            PointF KKJ_latlon=WGS84lalo_to_KKJlalo(WGSin);
            // zone is determined by longitude
            int zone=KKJ_Zone_Lo(KKJ_latlon.X);
            // Outside of valid region
            if(zone<0){
                // The empty point (0, 0) signals a longitude outside every zone;
                // ETRSTM35FINxy_to_YKJ checks for it with IsEmpty.
                return new Point();
            }

            Point KKJ_xy=KKJlalo_to_KKJxy(KKJ_latlon,zone);
            
            return KKJ_xy;
        } // WGS84lalo_to_KKJxy

        // KKJ_Zone_Lo - Determines the zone for given KKJlo value.
        public int KKJ_Zone_Lo(double KKJlo)
        {
            // Scans from zone 5 downward, and the first meridian within 1.5° wins. So 22.5°, which
            // is 1.5° from both 21 and 24, gets index 2. If no meridian matches, the result is −1.
            int zone = 5;
            // special case
            if ((int)Math.Round(KKJlo, MidpointRounding.AwayFromZero) == 16) {
                return 0;
            }
            while (zone >= 0) {
                if (Math.Abs(KKJlo - KKJ_ZONE_INFO[zone].Deg) <= 1.5) {
                    break;
                }
                zone--;
            }
            return zone;
        }

        // ETRSTM35FINxy_to_YKJ - converts ETRS TM35 FIN xy to YKJ xy
        // Returns an empty point outside of the valid region
        public Point ETRSTM35FINxy_to_YKJ(Point etrs)
        {
            // The chain is ETRS → WGS84 → KKJ in the point's own zone → shift to zone 3.
            PointF latlon=ETRSTM35FINxy_to_WGS84(etrs);
            Point KKJ_xy = WGS84lalo_to_KKJxy(latlon);
            if (KKJ_xy.IsEmpty)
            {
                return new Point();
            }
            
            // YKJ is KKJ zone 3 (27E)
            Point YKJ = KKJxy_ZoneShift(KKJ_xy,3);   
            return YKJ;
        } //ETRSTM35FINxy_to_YKJ

        // YKJ_to_ETRSTM35FINxy - converts YKJ xy to ETRS TM35 FIN xy
        public Point YKJ_to_ETRSTM35FINxy(Point ykj)
        {
            
            // The zone comes from the easting's millions digit. A leading digit above 5 becomes −1
            // and is then treated as zone 0.
            PointF WGS84 = KKJxy_to_WGS84lalo(ykj);         // convert YKJ -> latitude longitude
            // Finally convert latitude longitude to ETRS FIN
            Point etrs = WGS84_to_ETRSTM35FIN(WGS84.Y, WGS84.X);
            return etrs;

        }
    
    }
    
}
