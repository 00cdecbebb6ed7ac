/*
 * Holds the map-fetching configuration and moves it to and from XML: per-producer scale tables,
 * the base-map and overlay service tables, output map size, area borders, track style and waypoint
 * symbol bitmaps. The string-array constructor builds a full set of defaults in code. Load then
 * overwrites them from MapTo.xml next to the executable, and Save writes the same elements in the
 * order Load reads them. The static SaveState and LoadState keep a MapForm's window size, scale,
 * centre point and tracks in a separate MapTo_state.xml. The scale helpers all work on the
 * ProdScale selected by FetchMap.MapProducer, and CheckBorders, Normalize and CalcMapCenter derive
 * map rectangles from Borders and the current scale.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml;
using System.Globalization;
using MapTo.Properties;

namespace MapTo
{
    /// <summary>
    /// Mutable settings object. The copy constructor rebuilds the scale and service tables entry by
    /// entry rather than sharing the dictionaries, so edits to one instance's tables do not reach
    /// the other.
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// One ProdScale per producer. Each holds the named scales (keys such as "1:4000") plus the
        /// current ScaleName, which the zoom and scale helpers read and change.
        /// </summary>
        public Dictionary<MapProducer.PRODUCERS, ProdScale> Scales { get; set; }
        public int MapWidthPixels { get; set; }
        public int MapHeightPixels { get; set; }
        /// <summary>
        /// Limits used by CheckBorders, in map units, with Top north of Bottom. Each check there is
        /// skipped when the side it tests is zero. Normalize overwrites Left and Top in place.
        /// </summary>
        public MapRectangle Borders { get; set; }
        public FetchMapConf FetchMap { get; set; }
        public TrackConf Track { get; set; }
        public Boolean CompatibilityMode { get; set; }
        public Boolean IsDirty { get; set; }

        /// <summary>
        /// Maps a symbol name to its bitmap. PopulateSymbols rebuilds it, and the bitmaps depend on
        /// CompatibilityMode at the time they are built.
        /// </summary>
        public Dictionary<String, Bitmap> Symbols { get; set; }

        /// <summary>
        /// The settings file sits next to the executable.
        /// </summary>
        protected String settingsFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "MapTo.xml");

        /// <summary>
        /// Fills every setting with built-in defaults. An object built this way is complete even if
        /// Load later fails part way or the settings file is missing.
        /// </summary>
        private void LoadSettings()
        {
            // Set some reasonable defaults for missing settings
            FetchMap = new FetchMapConf("", MapProducer.PRODUCERS.pti, true, MapService.PIC_SERVICES.TERRAIN, new List<MapService.LAYER_SERVICES>());

            Scales = new Dictionary<MapProducer.PRODUCERS, ProdScale>();
            MapProducer PTI = new MapProducer(MapProducer.PRODUCERS.pti, "NLS Finland - https://kartta.paikkatietoikkuna.fi");
            // "1:4096000" becomes the current ScaleName, so GetScale returns the coarsest entry
            // until a zoom, Load or LoadState selects another.
            ProdScale PtiScales = new ProdScale(PTI, "1:4096000");
            // Each row doubles the scale denominator and PicScale and lowers Level by one, all
            // with 256×256 tiles and a zero X offset. For example, 1:4000 has PicScale 1 and Level
            // 13, and 1:8000 has PicScale 2 and Level 12. Keys must be "1:" followed by the
            // denominator, because Load rebuilds the denominator by cutting off the first two
            // characters.
            PtiScales.Add("1:1000", new MapScale(1000, 0.25, 256, 256, 15, 0));
            PtiScales.Add("1:2000", new MapScale(2000, 0.5, 256, 256, 14, 0));
            PtiScales.Add("1:4000", new MapScale(4000, 1, 256, 256, 13, 0));
            PtiScales.Add("1:8000", new MapScale(8000, 2, 256, 256, 12, 0));
            PtiScales.Add("1:16000", new MapScale(16000, 4, 256, 256, 11, 0));
            PtiScales.Add("1:32000", new MapScale(32000, 8, 256, 256, 10, 0));
            PtiScales.Add("1:64000", new MapScale(64000, 16, 256, 256, 9, 0));
            PtiScales.Add("1:128000", new MapScale(128000, 32, 256, 256, 8, 0));
            PtiScales.Add("1:256000", new MapScale(256000, 64, 256, 256, 7, 0));
            PtiScales.Add("1:512000", new MapScale(512000, 128, 256, 256, 6, 0));
            PtiScales.Add("1:1024000", new MapScale(1024000, 256, 256, 256, 5, 0));
            PtiScales.Add("1:2048000", new MapScale(2048000, 512, 256, 256, 4, 0));
            PtiScales.Add("1:4096000", new MapScale(4096000, 1024, 256, 256, 3, 0));
            // Only pti has a scale table among the defaults, and every scale helper indexes Scales
            // by FetchMap.MapProducer, so the producer must stay pti unless Load supplies other
            // tables.
            Scales.Add(MapProducer.PRODUCERS.pti, PtiScales);

            // Arguments are left, top, right, bottom. Only Right and Bottom are non-zero, so
            // CheckBorders limits only the east and south edges until Normalize sets Left and Top.
            // Save writes Right as MaxE and Bottom as MinS.
            Borders = new MapRectangle(0, 0, 740000, 6540000);

            // Output map size in pixels. CalcMapCenter converts half of each dimension into map
            // units.
            MapWidthPixels = 5000;
            MapHeightPixels = 2500;

            // Track drawing defaults. Load replaces them only if the file has a Track element.
            Track = new TrackConf();
            Track.Width = 5;
            Track.Opacity = 128;

            // Each service entry is a four-key table of PATH, LAYER, ID and EXT strings. Save
            // writes the keys as lower-cased attribute names, and Load reads exactly "path",
            // "layer", "id" and "ext", so renaming a SERVICE_KEYS member breaks reading saved
            // files.
            Dictionary<MapService.SERVICE_KEYS, String> serviceKeys = new Dictionary<MapService.SERVICE_KEYS, string>();
            serviceKeys.Add(MapService.SERVICE_KEYS.PATH, "maasto");
            serviceKeys.Add(MapService.SERVICE_KEYS.LAYER, "taustakartta");
            serviceKeys.Add(MapService.SERVICE_KEYS.ID, "default");
            serviceKeys.Add(MapService.SERVICE_KEYS.EXT, "png");
            // Pic services are the selectable base maps, one of which is
            // FetchMap.CurrentMapService. The ORTO entry below differs in using jpg rather than
            // png.
            FetchMap.PicServices.Add(MapService.PIC_SERVICES.BACKGROUND, serviceKeys);

            serviceKeys = new Dictionary<MapService.SERVICE_KEYS, string>();
            serviceKeys.Add(MapService.SERVICE_KEYS.PATH, "maasto");
            serviceKeys.Add(MapService.SERVICE_KEYS.LAYER, "maastokartta");
            serviceKeys.Add(MapService.SERVICE_KEYS.ID, "default");
            serviceKeys.Add(MapService.SERVICE_KEYS.EXT, "png");
            FetchMap.PicServices.Add(MapService.PIC_SERVICES.TERRAIN, serviceKeys);

            serviceKeys = new Dictionary<MapService.SERVICE_KEYS, string>();
            serviceKeys.Add(MapService.SERVICE_KEYS.PATH, "maasto");
            serviceKeys.Add(MapService.SERVICE_KEYS.LAYER, "korkeusmalli_vinovalo");
            serviceKeys.Add(MapService.SERVICE_KEYS.ID, "default");
            serviceKeys.Add(MapService.SERVICE_KEYS.EXT, "png");
            FetchMap.PicServices.Add(MapService.PIC_SERVICES.HILLSHADE, serviceKeys);

            serviceKeys = new Dictionary<MapService.SERVICE_KEYS, string>();
            serviceKeys.Add(MapService.SERVICE_KEYS.PATH, "maasto");
            serviceKeys.Add(MapService.SERVICE_KEYS.LAYER, "ortokuva");
            serviceKeys.Add(MapService.SERVICE_KEYS.ID, "default");
            serviceKeys.Add(MapService.SERVICE_KEYS.EXT, "jpg");
            FetchMap.PicServices.Add(MapService.PIC_SERVICES.ORTO, serviceKeys);

            serviceKeys = new Dictionary<MapService.SERVICE_KEYS, string>();
            serviceKeys.Add(MapService.SERVICE_KEYS.PATH, "kiinteisto");
            serviceKeys.Add(MapService.SERVICE_KEYS.LAYER, "kiinteistotunnukset");
            serviceKeys.Add(MapService.SERVICE_KEYS.ID, "default");
            serviceKeys.Add(MapService.SERVICE_KEYS.EXT, "png");
            // Layer services are the overlays that can be listed in FetchMap.CurrentLayerServices.
            // They are kept in their own table, keyed by LAYER_SERVICES.
            FetchMap.LayerServices.Add(MapService.LAYER_SERVICES.KIINTEISTOTUNNUKSET, serviceKeys);

            serviceKeys = new Dictionary<MapService.SERVICE_KEYS, string>();
            serviceKeys.Add(MapService.SERVICE_KEYS.PATH, "kiinteisto");
            serviceKeys.Add(MapService.SERVICE_KEYS.LAYER, "kiinteistojaotus");
            serviceKeys.Add(MapService.SERVICE_KEYS.ID, "default");
            serviceKeys.Add(MapService.SERVICE_KEYS.EXT, "png");
            FetchMap.LayerServices.Add(MapService.LAYER_SERVICES.KIINTEISTOJAOTUS, serviceKeys);

            serviceKeys = new Dictionary<MapService.SERVICE_KEYS, string>();
            serviceKeys.Add(MapService.SERVICE_KEYS.PATH, "teema");
            serviceKeys.Add(MapService.SERVICE_KEYS.LAYER, "rakennukset");
            serviceKeys.Add(MapService.SERVICE_KEYS.ID, "default");
            serviceKeys.Add(MapService.SERVICE_KEYS.EXT, "png");
            FetchMap.LayerServices.Add(MapService.LAYER_SERVICES.RAKENNUKSET, serviceKeys);

            serviceKeys = new Dictionary<MapService.SERVICE_KEYS, string>();
            serviceKeys.Add(MapService.SERVICE_KEYS.PATH, "teema");
            serviceKeys.Add(MapService.SERVICE_KEYS.LAYER, "maankaytto");
            serviceKeys.Add(MapService.SERVICE_KEYS.ID, "default");
            serviceKeys.Add(MapService.SERVICE_KEYS.EXT, "png");
            FetchMap.LayerServices.Add(MapService.LAYER_SERVICES.MAANKAYTTO, serviceKeys);

            serviceKeys = new Dictionary<MapService.SERVICE_KEYS, string>();
            serviceKeys.Add(MapService.SERVICE_KEYS.PATH, "teema");
            serviceKeys.Add(MapService.SERVICE_KEYS.LAYER, "maanpeite");
            serviceKeys.Add(MapService.SERVICE_KEYS.ID, "default");
            serviceKeys.Add(MapService.SERVICE_KEYS.EXT, "png");
            FetchMap.LayerServices.Add(MapService.LAYER_SERVICES.MAANPEITE, serviceKeys);

            serviceKeys = new Dictionary<MapService.SERVICE_KEYS, string>();
            serviceKeys.Add(MapService.SERVICE_KEYS.PATH, "teema");
            serviceKeys.Add(MapService.SERVICE_KEYS.LAYER, "hydrografia");
            serviceKeys.Add(MapService.SERVICE_KEYS.ID, "default");
            serviceKeys.Add(MapService.SERVICE_KEYS.EXT, "png");
            FetchMap.LayerServices.Add(MapService.LAYER_SERVICES.HYDROGRAFIA, serviceKeys);

            serviceKeys = new Dictionary<MapService.SERVICE_KEYS, string>();
            serviceKeys.Add(MapService.SERVICE_KEYS.PATH, "teema");
            serviceKeys.Add(MapService.SERVICE_KEYS.LAYER, "korkeus");
            serviceKeys.Add(MapService.SERVICE_KEYS.ID, "default");
            serviceKeys.Add(MapService.SERVICE_KEYS.EXT, "png");
            FetchMap.LayerServices.Add(MapService.LAYER_SERVICES.KORKEUS, serviceKeys);

            serviceKeys = new Dictionary<MapService.SERVICE_KEYS, string>();
            serviceKeys.Add(MapService.SERVICE_KEYS.PATH, "teema");
            serviceKeys.Add(MapService.SERVICE_KEYS.LAYER, "paikannimet");
            serviceKeys.Add(MapService.SERVICE_KEYS.ID, "default");
            serviceKeys.Add(MapService.SERVICE_KEYS.EXT, "png");
            FetchMap.LayerServices.Add(MapService.LAYER_SERVICES.PAIKANNIMET, serviceKeys);

            serviceKeys = new Dictionary<MapService.SERVICE_KEYS, string>();
            serviceKeys.Add(MapService.SERVICE_KEYS.PATH, "teema");
            serviceKeys.Add(MapService.SERVICE_KEYS.LAYER, "osoitteet");
            serviceKeys.Add(MapService.SERVICE_KEYS.ID, "default");
            serviceKeys.Add(MapService.SERVICE_KEYS.EXT, "png");
            FetchMap.LayerServices.Add(MapService.LAYER_SERVICES.OSOITTEET, serviceKeys);

            serviceKeys = new Dictionary<MapService.SERVICE_KEYS, string>();
            serviceKeys.Add(MapService.SERVICE_KEYS.PATH, "teema");
            serviceKeys.Add(MapService.SERVICE_KEYS.LAYER, "liikenneverkot");
            serviceKeys.Add(MapService.SERVICE_KEYS.ID, "default");
            serviceKeys.Add(MapService.SERVICE_KEYS.EXT, "png");
            FetchMap.LayerServices.Add(MapService.LAYER_SERVICES.LIIKENNEVERKOT, serviceKeys);

            serviceKeys = new Dictionary<MapService.SERVICE_KEYS, string>();
            serviceKeys.Add(MapService.SERVICE_KEYS.PATH, "teema");
            serviceKeys.Add(MapService.SERVICE_KEYS.LAYER, "kuntarajat");
            serviceKeys.Add(MapService.SERVICE_KEYS.ID, "default");
            serviceKeys.Add(MapService.SERVICE_KEYS.EXT, "png");
            FetchMap.LayerServices.Add(MapService.LAYER_SERVICES.KUNTARAJAT, serviceKeys);

            serviceKeys = new Dictionary<MapService.SERVICE_KEYS, string>();
            serviceKeys.Add(MapService.SERVICE_KEYS.PATH, "teema");
            serviceKeys.Add(MapService.SERVICE_KEYS.LAYER, "kuntatunnukset");
            serviceKeys.Add(MapService.SERVICE_KEYS.ID, "default");
            serviceKeys.Add(MapService.SERVICE_KEYS.EXT, "png");
            FetchMap.LayerServices.Add(MapService.LAYER_SERVICES.KUNTATUNNUKSET, serviceKeys);

            serviceKeys = new Dictionary<MapService.SERVICE_KEYS, string>();
            serviceKeys.Add(MapService.SERVICE_KEYS.PATH, "teema");
            serviceKeys.Add(MapService.SERVICE_KEYS.LAYER, "hallinnolliset_yksikot");
            serviceKeys.Add(MapService.SERVICE_KEYS.ID, "default");
            serviceKeys.Add(MapService.SERVICE_KEYS.EXT, "png");
            FetchMap.LayerServices.Add(MapService.LAYER_SERVICES.HALLINNYKSIKOT, serviceKeys);

            serviceKeys = new Dictionary<MapService.SERVICE_KEYS, string>();
            serviceKeys.Add(MapService.SERVICE_KEYS.PATH, "teema");
            serviceKeys.Add(MapService.SERVICE_KEYS.LAYER, "TM35_lehtijako");
            serviceKeys.Add(MapService.SERVICE_KEYS.ID, "default");
            serviceKeys.Add(MapService.SERVICE_KEYS.EXT, "png");
            FetchMap.LayerServices.Add(MapService.LAYER_SERVICES.TM35LEHTIJAKO, serviceKeys);

            // Called last, so CompatibilityMode, which the constructor sets before calling this
            // method, decides which bitmap variant each symbol gets.
            PopulateSymbols();

        }

        /// <summary>
        /// Builds a fresh Symbols dictionary on every call, replacing the previous one, so it can
        /// be run again after CompatibilityMode changes. Each name maps to a bitmap made by
        /// AddTransparentSymbol from an index into the shared symbol strip and a full-size
        /// resource. Names must stay unique, because Dictionary.Add throws on a repeat.
        /// </summary>
        public void PopulateSymbols()
        {
            Symbols = new Dictionary<string, Bitmap>();
            Symbols.Add("Airport", AddTransparentSymbol(26, Resources.Airport_Aviation_));
            Symbols.Add("Glider Area", AddTransparentSymbol(22, Resources.Glider_Area_Aviation_));
            Symbols.Add("Parachuting Area", AddTransparentSymbol(21, Resources.Parachuting_Area_Aviation_));
            Symbols.Add("Ultralight Area", AddTransparentSymbol(23, Resources.Ultralight_Area_Aviation_));
            Symbols.Add("Amusement Park", AddTransparentSymbol(110, Resources.Amusement_Park_Business_));
            Symbols.Add("Bank", AddTransparentSymbol(99, Resources.Bank_Business_));
            Symbols.Add("Bar", AddTransparentSymbol(100, Resources.Bar_Business_));
            Symbols.Add("Bowling", AddTransparentSymbol(109, Resources.Bowling_Business_));
            Symbols.Add("Department Store", AddTransparentSymbol(101, Resources.Department_Store_Business_));
            Symbols.Add("Fast Food", AddTransparentSymbol(103, Resources.Fast_Food_Business_));
            Symbols.Add("Fitness Center", AddTransparentSymbol(32, Resources.Fitness_Center_Business_));
            Symbols.Add("Lodging", AddTransparentSymbol(29, Resources.Lodging_Business_));
            Symbols.Add("Movie Theater", AddTransparentSymbol(102, Resources.Movie_Theater_Business_));
            Symbols.Add("Museum", AddTransparentSymbol(107, Resources.Museum_Business_));
            Symbols.Add("Pharmacy", AddTransparentSymbol(35, Resources.Pharmacy_Business_));
            Symbols.Add("Pizza", AddTransparentSymbol(104, Resources.Pizza_Business_));
            Symbols.Add("Restaurant", AddTransparentSymbol(28, Resources.Restaurant_Business_));
            Symbols.Add("Shopping", AddTransparentSymbol(24, Resources.Shopping_Business_));
            Symbols.Add("Stadium", AddTransparentSymbol(111, Resources.Stadium_Business_));
            Symbols.Add("Theater", AddTransparentSymbol(105, Resources.Theater_Business_));
            Symbols.Add("Zoo", AddTransparentSymbol(112, Resources.Zoo_Business_));
            Symbols.Add("Bell", AddTransparentSymbol(76, Resources.Bell_Civil_));
            Symbols.Add("Building", AddTransparentSymbol(68, Resources.Building_Civil_));
            Symbols.Add("Car", AddTransparentSymbol(77, Resources.Car_Civil_));
            Symbols.Add("Church", AddTransparentSymbol(69, Resources.Church_Civil_));
            Symbols.Add("Civil", AddTransparentSymbol(74, Resources.Civil_Civil_));
            Symbols.Add("Medical Facility", AddTransparentSymbol(34, Resources.Medical_Facility_Civil_));
            Symbols.Add("Mine", AddTransparentSymbol(72, Resources.Mine_Civil_));
            Symbols.Add("Oil Field", AddTransparentSymbol(71, Resources.Oil_Field_Civil_));
            Symbols.Add("Police Station", AddTransparentSymbol(75, Resources.Police_Station_Civil_));
            Symbols.Add("Post Office", AddTransparentSymbol(106, Resources.Post_Office_Civil_));
            Symbols.Add("School", AddTransparentSymbol(73, Resources.School_Civil_));
            Symbols.Add("Recidence", AddTransparentSymbol(66, Resources.Residence_Civil_));
            Symbols.Add("Short Tower", AddTransparentSymbol(114, Resources.Short_Tower_Civil_));
            Symbols.Add("Tall Tower", AddTransparentSymbol(113, Resources.Tall_Tower_Civil_));
            Symbols.Add("Anchor", AddTransparentSymbol(53, Resources.Anchor_Marine_));
            Symbols.Add("Beach", AddTransparentSymbol(11, Resources.Beach_Marine_));
            Symbols.Add("Boat Ramp", AddTransparentSymbol(30, Resources.Boat_Ramp_Marine_));
            Symbols.Add("Bridge", AddTransparentSymbol(39, Resources.Bridge_Marine_));
            Symbols.Add("Controlled Area", AddTransparentSymbol(62, Resources.Controlled_Area_Marine_));
            Symbols.Add("Dam", AddTransparentSymbol(40, Resources.Dam_Marine_));
            Symbols.Add("Danger Area", AddTransparentSymbol(64, Resources.Danger_Area_Marine_));
            Symbols.Add("Diver Down Flag 1", AddTransparentSymbol(55, Resources.Diver_Down_Flag_1_Marine_));
            Symbols.Add("Diver Down Flag 2", AddTransparentSymbol(56, Resources.Diver_Down_Flag_2_Marine_));
            Symbols.Add("Fishing Area", AddTransparentSymbol(5, Resources.Fishing_Area_Marine_));
            Symbols.Add("Fishing Facility", AddTransparentSymbol(67, Resources.Fishing_Facility_Marine_));
            Symbols.Add("Man Overboard", AddTransparentSymbol(54, Resources.Man_Overboard_Marine_));
            Symbols.Add("Restricted Area", AddTransparentSymbol(63, Resources.Restricted_Area_Marine_));
            Symbols.Add("Shipwreck", AddTransparentSymbol(59, Resources.Shipwreck_Marine_));
            Symbols.Add("Skull And Crossbones", AddTransparentSymbol(38, Resources.Skull_And_Crossbones_Marine_));
            Symbols.Add("Blue Block", AddTransparentSymbol(47, Resources.Blue_Block_Marker_));
            Symbols.Add("Blue Flag", AddTransparentSymbol(41, Resources.Blue_Flag_Marker_));
            Symbols.Add("Blue Pin", AddTransparentSymbol(44, Resources.Blue_Pin_Marker_));
            Symbols.Add("Green Block", AddTransparentSymbol(48, Resources.Green_Block_Marker_));
            Symbols.Add("Green Flag", AddTransparentSymbol(42, Resources.Green_Flag_Marker_));
            Symbols.Add("Green Pin", AddTransparentSymbol(45, Resources.Green_Pin_Marker_));
            Symbols.Add("Large City", AddTransparentSymbol(52, Resources.Large_City_Marker_));
            Symbols.Add("Medium City", AddTransparentSymbol(51, Resources.Medium_City_Marker_));
            Symbols.Add("Small City", AddTransparentSymbol(50, Resources.Small_City_Marker_));
            Symbols.Add("Red Block", AddTransparentSymbol(49, Resources.Red_Block_Marker_));
            Symbols.Add("Red Flag", AddTransparentSymbol(43, Resources.Red_Flag_Marker_));
            Symbols.Add("Red Pin", AddTransparentSymbol(46, Resources.Red_Pin_Marker_));
            Symbols.Add("Horn", AddTransparentSymbol(61, Resources.Horn_Nav_Aid_));
            Symbols.Add("Light", AddTransparentSymbol(52, Resources.Light_Nav_Aid_));
            Symbols.Add("Navaid Amber", AddTransparentSymbol(85, Resources.Navaid_Amber_Nav_Aid_));
            Symbols.Add("Navaid Black", AddTransparentSymbol(86, Resources.Navaid_Black_Nav_Aid_));
            Symbols.Add("Navaid Blue", AddTransparentSymbol(87, Resources.Navaid_Blue_Nav_Aid_));
            Symbols.Add("Navaid Red", AddTransparentSymbol(94, Resources.Navaid_Red_Nav_Aid_));
            Symbols.Add("Navaid Green", AddTransparentSymbol(89, Resources.Navaid_Green_Nav_Aid_));
            Symbols.Add("Navaid Orange", AddTransparentSymbol(91, Resources.Navaid_Orange_Nav_Aid_));
            Symbols.Add("Navaid White", AddTransparentSymbol(96, Resources.Navaid_White_Nav_Aid_));
            Symbols.Add("Navaid Green Red", AddTransparentSymbol(90, Resources.Navaid_Green_Red_Nav_Aid_));
            Symbols.Add("Navaid Green White", AddTransparentSymbol(88, Resources.Navaid_Green_White_Nav_Aid_));
            Symbols.Add("Navaid Red Green", AddTransparentSymbol(92, Resources.Navaid_Red_Green_Nav_Aid_));
            Symbols.Add("Navaid Red White", AddTransparentSymbol(93, Resources.Navaid_Red_White_Nav_Aid_));
            Symbols.Add("Navaid White Green", AddTransparentSymbol(97, Resources.Navaid_White_Green_Nav_Aid_));
            Symbols.Add("Radio Beacon", AddTransparentSymbol(60, Resources.Radio_Beacon_Nav_Aid_));
            Symbols.Add("White Buoy", AddTransparentSymbol(58, Resources.White_Buoy_Nav_Aid_));
            Symbols.Add("Ball Park", AddTransparentSymbol(108, Resources.Ball_Park_Outdoors_));
            Symbols.Add("Bike Trail", AddTransparentSymbol(18, Resources.Bike_Trail_Outdoors_));
            Symbols.Add("Campground", AddTransparentSymbol(0, Resources.Campground_Outdoors_));
            Symbols.Add("Cemetery", AddTransparentSymbol(70, Resources.Cemetery_Outdoors_));
            Symbols.Add("Drinking Water", AddTransparentSymbol(19, Resources.Drinking_Water_Outdoors_));
            Symbols.Add("Golf Course", AddTransparentSymbol(17, Resources.Golf_Course_Outdoors_));
            Symbols.Add("Geocache", AddTransparentSymbol(6, Resources.Geocache_Outdoors_));
            Symbols.Add("Geocache Found", AddTransparentSymbol(7, Resources.Geocache_Found_Outdoors_));
            Symbols.Add("Ice Skating Area", AddTransparentSymbol(33, Resources.Ice_Skating_Area_Outdoors_));
            Symbols.Add("Picnic Area", AddTransparentSymbol(8, Resources.Picnic_Area_Outdoors_));
            Symbols.Add("RV Park", AddTransparentSymbol(12, Resources.RV_Park_Outdoors_));
            Symbols.Add("Scenic Area", AddTransparentSymbol(13, Resources.Scenic_Area_Outdoors_));
            Symbols.Add("Shower", AddTransparentSymbol(10, Resources.Shower_Outdoors_));
            Symbols.Add("Ski Resort", AddTransparentSymbol(15, Resources.Ski_Resort_Outdoors_));
            Symbols.Add("Summit", AddTransparentSymbol(14, Resources.Summit_Outdoors_));
            Symbols.Add("Swimming Area", AddTransparentSymbol(16, Resources.Swimming_Area_Outdoors_));
            Symbols.Add("Trail Head", AddTransparentSymbol(1, Resources.Trail_Head_Outdoors_));
            Symbols.Add("Water Skiing Area", AddTransparentSymbol(31, Resources.Water_Skiing_Area_Outdoors_));
            Symbols.Add("Car Rental", AddTransparentSymbol(78, Resources.Car_Rental_Transport_));
            Symbols.Add("Car Repair", AddTransparentSymbol(79, Resources.Car_Repair_Transport_));
            Symbols.Add("Convienence Store", AddTransparentSymbol(80, Resources.Convenience_Store_Transport_));
            Symbols.Add("Crossing", AddTransparentSymbol(37, Resources.Crossing_Transport_));
            Symbols.Add("Gas Station", AddTransparentSymbol(65, Resources.Gas_Station_Transport_));
            Symbols.Add("Ground Transportation", AddTransparentSymbol(73, Resources.Ground_Transportation_Transport_));
            Symbols.Add("Information", AddTransparentSymbol(27, Resources.Information_Transport_));
            Symbols.Add("Parking", AddTransparentSymbol(36, Resources.Parking_Transport_));
            Symbols.Add("Restrooms", AddTransparentSymbol(9, Resources.Restrooms_Transport_));
            Symbols.Add("Scales", AddTransparentSymbol(81, Resources.Scales_Transport_));
            Symbols.Add("Telephone", AddTransparentSymbol(25, Resources.Telephone_Transport_));
            Symbols.Add("Toll Booth", AddTransparentSymbol(84, Resources.Toll_Booth_Transport_));
            Symbols.Add("Truck Stop", AddTransparentSymbol(82, Resources.Truck_Stop_Transport_));
            Symbols.Add("Tunnel", AddTransparentSymbol(20, Resources.Tunnel_Transport_));
            Symbols.Add("Wrecking", AddTransparentSymbol(83, Resources.Wrecking_Transport_));
            // "Parking Area" gets the very same Bitmap object as "Parking", not a copy, so
            // disposing or drawing on one affects both.
            Symbols.Add("Parking Area", Symbols["Parking"]);
        }

        /// <summary>
        /// Returns a new bitmap of the requested size with b stretched over it using the default
        /// Graphics settings. b itself is not changed, and the caller owns the result. The using
        /// block disposes the Graphics before the bitmap is returned.
        /// </summary>
        public Bitmap ResizeBitmap(Bitmap b, int nWidth, int nHeight)
        {
            Bitmap result = new Bitmap(nWidth, nHeight);
            using (Graphics g = Graphics.FromImage(result))
                g.DrawImage(b, 0, 0, nWidth, nHeight);
            return result;
        }
        

        /// <summary>
        /// Produces one symbol bitmap. In compatibility mode it halves the full-size resource (a
        /// 32×32 image becomes 16×16) and ignores imageIndex. Otherwise it cuts the 16×16 cell at x
        /// = imageIndex × 16 from the single-row symbol strip; index 26 takes columns 416 to 431. A
        /// cell lying past the strip's width makes Clone fail with an exception.
        /// </summary>
        public Bitmap AddTransparentSymbol(Int32 imageIndex, Bitmap bigSymbol)
        {

            if (CompatibilityMode) {
                return ResizeBitmap(bigSymbol, bigSymbol.Width / 2, bigSymbol.Height / 2);
            }

            Bitmap transparentSym = Resources.Garmin_Symbols.Clone(new Rectangle(imageIndex * 16, 0, 16, 16), PixelFormat.Undefined);
            // Every pixel that is exactly magenta in the cut-out cell becomes fully transparent.
            // Other colours are kept.
            transparentSym.MakeTransparent(Color.Magenta);
            return transparentSym;
        }

        /// <summary>
        /// Builds a copy of another Settings. The scale tables, their MapArea rectangles, both
        /// service tables, Borders and Track are recreated as new objects, and simple values are
        /// assigned. Symbols are regenerated rather than shared. IsDirty is not copied, so the new
        /// object starts with it false.
        /// </summary>
        public Settings(Settings copy)
        {
            // The cache directory, producer, auto-fetch flag and current services go into a new
            // FetchMapConf. The loops below then fill its service tables.
            FetchMap = new FetchMapConf(copy.FetchMap.MapCacheDir, copy.FetchMap.MapProducer, copy.FetchMap.AutoFetch, copy.FetchMap.CurrentMapService, copy.FetchMap.CurrentLayerServices);

            Scales = new Dictionary<MapProducer.PRODUCERS, ProdScale>();
            foreach (MapProducer.PRODUCERS producersKey in copy.Scales.Keys)
            {
                ProdScale scale = copy.Scales[producersKey];
                ProdScale ps = new ProdScale(scale.MapProducer, scale.ScaleName);
                foreach (String key in scale.Keys)
                {
                    MapScale ms = scale[key];
                    // Each MapScale is recreated field by field, including MapOffsetX, so when
                    // Normalize resets the offset on the copy, the original's entry is left alone.
                    ps.Add(key, new MapScale(ms.Scale, ms.PicScale, ms.TileWidthPixels, ms.TileHeightPixels, ms.Level, ms.MapOffsetX));
                }
                // ScaleName was passed to the ProdScale constructor above, so the copy keeps the
                // same current scale. Rectangle fields are assigned in place elsewhere in this
                // class (Normalize writes Borders.Left and Top), so rectangles are copied, never
                // shared.
                ps.MapArea = new MapRectangle(scale.MapArea.Left, scale.MapArea.Top, scale.MapArea.Right, scale.MapArea.Bottom);
                Scales.Add(producersKey, ps);
            }

            foreach (MapService.PIC_SERVICES s in copy.FetchMap.PicServices.Keys)
            {
                Dictionary<MapService.SERVICE_KEYS, String> cs = copy.FetchMap.PicServices[s];
                Dictionary<MapService.SERVICE_KEYS, String> ds = new Dictionary<MapService.SERVICE_KEYS, string>();
                foreach (MapService.SERVICE_KEYS mk in cs.Keys)
                {
                    // Strings are immutable and String.Clone returns the same instance, so only
                    // the reference is copied. It is the new dictionary that keeps the two tables
                    // apart.
                    ds.Add(mk, (String)cs[mk].Clone());
                }
                FetchMap.PicServices.Add(s, ds);
            }

            foreach (MapService.LAYER_SERVICES s in copy.FetchMap.LayerServices.Keys)
            {
                Dictionary<MapService.SERVICE_KEYS, String> cs = copy.FetchMap.LayerServices[s];
                Dictionary<MapService.SERVICE_KEYS, String> ds = new Dictionary<MapService.SERVICE_KEYS, string>();
                foreach (MapService.SERVICE_KEYS mk in cs.Keys)
                {
                    ds.Add(mk, (String)cs[mk].Clone());
                }
                FetchMap.LayerServices.Add(s, ds);
            }

            // A new rectangle, so Normalize changing Borders on one object does not move the
            // other's borders.
            Borders = new MapRectangle(copy.Borders.Left, copy.Borders.Top, copy.Borders.Right, copy.Borders.Bottom);
            MapHeightPixels = copy.MapHeightPixels;
            MapWidthPixels = copy.MapWidthPixels;
            Track = new TrackConf();
            Track.Width = copy.Track.Width;
            Track.Opacity = copy.Track.Opacity;
            CompatibilityMode = copy.CompatibilityMode;
            // CompatibilityMode is assigned before this call so the regenerated symbols match the
            // copied mode.
            PopulateSymbols();
        }
        /// <summary>
        /// Startup constructor: it scans the command-line arguments, then fills in the defaults.
        /// Only "-c", in either letter case, is recognised; it turns on compatibility mode for
        /// symbols, and every other argument is ignored. MapTo.xml is not read here, only when Load
        /// is called.
        /// </summary>
        public Settings(String[] args)
        {
            foreach (String arg in args)
            {
                // Upper-casing makes "-c" and "-C" equivalent.
                String cmp = arg.ToUpper();
                switch (cmp) {

                    case "-C": CompatibilityMode = true;
                        break;
                }
            }

            // Runs after the loop so that PopulateSymbols, at the end of LoadSettings, already
            // sees CompatibilityMode.
            LoadSettings();
        }

        /// <summary>
        /// Looks up a named scale of the current producer and returns null for an unknown name
        /// instead of throwing. A caller that uses the result directly must pass an existing key.
        /// With the pti defaults, "1:8000" gives the entry with PicScale 2 and Level 12.
        /// </summary>
        public MapScale GetScale(String scaleName)
        {
            if (Scales[FetchMap.MapProducer].ContainsKey(scaleName))
            {
                return Scales[FetchMap.MapProducer][scaleName];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the current producer's current scale, first repairing an empty ScaleName: pti
        /// falls back to 1:4096000 and any other producer to 1:1024000. Producers other than the
        /// one active during Load keep the empty name Load gives them, so they rely on this.
        /// SetScale ignores names that are not keys, so if the fallback is missing, the name stays
        /// empty and the final lookup uses the empty string.
        /// </summary>
        public MapScale GetScale()
        {
            String scaleName = Scales[FetchMap.MapProducer].ScaleName;
            if (String.IsNullOrEmpty(scaleName))
            {
                if (FetchMap.MapProducer == MapProducer.PRODUCERS.pti) {
                    SetScale("1:4096000");
                }
                else {
                    SetScale("1:1024000");
                }
                // Read again because SetScale may have left the name unchanged.
                scaleName = Scales[FetchMap.MapProducer].ScaleName;
            }
            return Scales[FetchMap.MapProducer][scaleName];
        }

        /// <summary>
        /// Changes the current producer's ScaleName only when the name is one of its keys. An
        /// unknown name is silently ignored, which lets Load and LoadState apply a saved name
        /// without checking it first.
        /// </summary>
        public void SetScale(String scaleName)
        {
            if (Scales[FetchMap.MapProducer].ContainsKey(scaleName))
            {
                Scales[FetchMap.MapProducer].ScaleName = scaleName;
            }
        }

        /// <summary>
        /// Moves to the next finer scale. It walks the keys in enumeration order, remembering the
        /// previous key, and stops at the entry whose Scale equals the current one. With the pti
        /// defaults enumerated from 1:1000 upward, 1:4096000 gives 1:2048000, and 1:1000, being
        /// first, stays 1:1000. Matching is by Scale value rather than by name; if nothing matches,
        /// prev ends as the last key enumerated.
        /// </summary>
        public void ZoomIn()
        {
            MapScale ms = GetScale();
            String prev = null;
            foreach (String key in Scales[FetchMap.MapProducer].Keys)
            {
                // prev is seeded with the first key, so a match on the first entry leaves the
                // scale where it is.
                if (prev == null)
                {
                    prev = key;
                }
                if (Scales[FetchMap.MapProducer][key].Scale == ms.Scale)
                {
                    break;
                }
                prev = key;
            }
            Scales[FetchMap.MapProducer].ScaleName = prev;
        }

        /// <summary>
        /// Moves to the next coarser scale. Finding the current entry sets match to the empty
        /// string as a marker, and the next key enumerated becomes the result. With the pti
        /// defaults, 1:1000 becomes 1:2000. At the last key match stays empty, and with no match at
        /// all it stays null; both leave ScaleName unchanged.
        /// </summary>
        public void ZoomOut()
        {
            MapScale ms = GetScale();
            String match = null;
            foreach (String key in Scales[FetchMap.MapProducer].Keys)
            {
                // An empty string means the previous key was the current scale, so this key is the
                // one to zoom out to.
                if (match != null && match.Length == 0)
                {
                    match = key;
                    break;
                }
                if (Scales[FetchMap.MapProducer][key].Scale == ms.Scale)
                {
                    match = "";
                }
            }
            if (match != null && match.Length > 0)
            {
                Scales[FetchMap.MapProducer].ScaleName = match;
            }
        }

        /// <summary>
        /// This and GetScaleName return the table or name for FetchMap.MapProducer. That producer
        /// must be a key of Scales, or the indexer fails.
        /// </summary>
        public ProdScale GetProdScale()
        {
            return Scales[FetchMap.MapProducer];
        }

        public String GetScaleName()
        {
            return Scales[FetchMap.MapProducer].ScaleName;
        }

        /// <summary>
        /// Overwrites the defaults from MapTo.xml. It reads forward only, so the elements must come
        /// in the order Default, FetchMap, Scales, PicServices, LayerServices, Track, which is the
        /// order Save writes. Default and FetchMap values are held in locals and applied at the
        /// end, while Scales and the two service tables are replaced as they are read. Any
        /// exception, including a missing file or a missing required attribute, is shown in a
        /// message box, and whatever has not yet been replaced keeps its value.
        /// </summary>
        public void Load()
        {
            // The decimal separator is fixed to "." so that PicScale and Track.Width parse the
            // same way under any system culture.
            NumberFormatInfo nfi = new NumberFormatInfo();
            nfi.NumberDecimalSeparator = ".";
            FileStream fs = null;
            XmlReader reader = null;
            try
            {
                fs = File.Open(settingsFile, FileMode.Open);
                reader = XmlReader.Create(fs);
                // The results of ReadToFollowing are not checked on the way to Scales. If an
                // element is absent, the attribute reads that follow it fail and control passes to
                // the catch.
                reader.ReadToFollowing("Default");
                int mapWidthPixels = int.Parse(reader.GetAttribute("MapWidthPixels"));
                int mapHeightPixels = int.Parse(reader.GetAttribute("MapHeightPixels"));
                int minS = int.Parse(reader.GetAttribute("MinS"));
                // MinS and MaxE become Borders.Bottom and Borders.Right at the end.
                int maxE = int.Parse(reader.GetAttribute("MaxE"));

                reader.ReadToFollowing("FetchMap");
                String rootFolder = reader.GetAttribute("RootFolder");
                String producerName = reader.GetAttribute("MapProducer");
                String autoFetchValue = reader.GetAttribute("AutoFetch");
                Boolean autoFetch = false;
                // AutoFetch is optional and is false when absent. A present value must be "true"
                // or "false" in any letter case, or Boolean.Parse throws.
                if (autoFetchValue != null)
                {
                    autoFetch = Boolean.Parse(autoFetchValue);
                }
                String serviceName = reader.GetAttribute("MapService");
                // Names are matched ignoring case, so "terrain" and "TERRAIN" both work. A missing
                // MapService attribute makes Enum.Parse throw.
                MapService.PIC_SERVICES currentService = (MapService.PIC_SERVICES)Enum.Parse(typeof(MapService.PIC_SERVICES), serviceName, true);
                // The layers drawn over the map, a comma-separated list of LAYER_SERVICES names.
                List<MapService.LAYER_SERVICES> currentLayers = new List<MapService.LAYER_SERVICES>();
                String layersValue = reader.GetAttribute("LayerServices");
                // An empty or missing attribute means no overlays. Otherwise each comma-separated
                // name must be a LAYER_SERVICES member; "RAKENNUKSET,KORKEUS" yields two layers in
                // that order.
                if (!String.IsNullOrEmpty(layersValue))
                {
                    foreach (String layer in layersValue.Split(','))
                    {
                        currentLayers.Add((MapService.LAYER_SERVICES)Enum.Parse(typeof(MapService.LAYER_SERVICES), layer, true));
                    }
                }

                reader.ReadToFollowing("Scales");
                XmlReader scalesReader = reader.ReadSubtree();
                // Captured before Scales is replaced, so the scale that was current (by default
                // "1:4096000") can be reapplied with SetScale once the new tables exist.
                String scaleName = GetScaleName();
                Scales = new Dictionary<MapProducer.PRODUCERS, ProdScale>();
                while (scalesReader.ReadToFollowing("Producer"))
                {
                    String name = scalesReader.GetAttribute("Name");
                    String desc = scalesReader.GetAttribute("Desc");
                    MapProducer.PRODUCERS producer = (MapProducer.PRODUCERS)Enum.Parse(typeof(MapProducer.PRODUCERS), name, true);
                    MapProducer mp = new MapProducer(producer, desc);
                    XmlReader producerReader = reader.ReadSubtree();
                    // Every loaded ProdScale starts with an empty ScaleName. Only the active
                    // producer's name is set again, by SetScale at the end; GetScale repairs the
                    // others on first use.
                    ProdScale ps = new ProdScale(mp, "");
                    while (producerReader.ReadToFollowing("Scale"))
                    {
                        String key = reader.GetAttribute("Name");
                        // The denominator comes from the key: "1:4000" minus its first two
                        // characters is "4000", giving 4000. A key without the "1:" prefix parses
                        // wrongly or throws.
                        int scale = int.Parse(key.Substring(2));
                        // The Scale attribute holds PicScale, not the denominator, and is read
                        // with the "." separator. MapOffsetX starts at 0, and Normalize sets it
                        // later.
                        MapScale ms = new MapScale(scale, Double.Parse(producerReader.GetAttribute("Scale"), nfi), int.Parse(producerReader.GetAttribute("TileWidthPixels")), int.Parse(producerReader.GetAttribute("TileHeightPixels")), int.Parse(producerReader.GetAttribute("Level")), 0);
                        ps.Add(key, ms);
                    }
                    Scales.Add(producer, ps);
                }

                // The pic table is emptied before reading, so a file with no PicService entries
                // leaves none rather than the defaults.
                FetchMap.PicServices = new Dictionary<MapService.PIC_SERVICES, Dictionary<MapService.SERVICE_KEYS, string>>();
                reader.ReadToFollowing("PicServices");
                XmlReader servicesReader = reader.ReadSubtree();
                while (servicesReader.ReadToFollowing("PicService"))
                {
                    MapService.PIC_SERVICES service = (MapService.PIC_SERVICES)Enum.Parse(typeof(MapService.PIC_SERVICES), servicesReader.GetAttribute("Name"), true);
                    Dictionary<MapService.SERVICE_KEYS, String> serviceKeys = new Dictionary<MapService.SERVICE_KEYS, string>();
                    // The attribute names are the lower-cased SERVICE_KEYS names that Save writes.
                    // A missing attribute stores null for that key.
                    serviceKeys.Add(MapService.SERVICE_KEYS.PATH, servicesReader.GetAttribute("path"));
                    serviceKeys.Add(MapService.SERVICE_KEYS.LAYER, servicesReader.GetAttribute("layer"));
                    serviceKeys.Add(MapService.SERVICE_KEYS.ID, servicesReader.GetAttribute("id"));
                    serviceKeys.Add(MapService.SERVICE_KEYS.EXT, servicesReader.GetAttribute("ext"));
                    FetchMap.PicServices.Add(service, serviceKeys);
                }

                FetchMap.LayerServices = new Dictionary<MapService.LAYER_SERVICES, Dictionary<MapService.SERVICE_KEYS, string>>();
                reader.ReadToFollowing("LayerServices");
                servicesReader = reader.ReadSubtree();
                while (servicesReader.ReadToFollowing("LayerService"))
                {
                    MapService.LAYER_SERVICES service = (MapService.LAYER_SERVICES)Enum.Parse(typeof(MapService.LAYER_SERVICES), servicesReader.GetAttribute("Name"), true);
                    Dictionary<MapService.SERVICE_KEYS, String> serviceKeys = new Dictionary<MapService.SERVICE_KEYS, string>();
                    serviceKeys.Add(MapService.SERVICE_KEYS.PATH, servicesReader.GetAttribute("path"));
                    serviceKeys.Add(MapService.SERVICE_KEYS.LAYER, servicesReader.GetAttribute("layer"));
                    serviceKeys.Add(MapService.SERVICE_KEYS.ID, servicesReader.GetAttribute("id"));
                    serviceKeys.Add(MapService.SERVICE_KEYS.EXT, servicesReader.GetAttribute("ext"));
                    FetchMap.LayerServices.Add(service, serviceKeys);
                }

                // Track is optional; without it the default width and opacity stay. Opacity is
                // also optional within it.
                if (reader.ReadToFollowing("Track"))
                {
                    Track.Width = float.Parse(reader.GetAttribute("Width"), nfi);
                    if (reader.GetAttribute("Opacity") != null)
                    {
                        Track.Opacity = int.Parse(reader.GetAttribute("Opacity"), nfi);
                    }
                }

                // Runs before FetchMap.MapProducer is replaced a few lines below. The saved name
                // is therefore applied to the producer that was active before loading, and only if
                // that producer's new table has the key.
                SetScale(scaleName);
                MapHeightPixels = mapHeightPixels;
                MapWidthPixels = mapWidthPixels;
                // Only the east and south limits come from the file. Left and Top are 0 until
                // Normalize sets them.
                Borders = new MapRectangle(0, 0, maxE, minS);
                FetchMap.MapCacheDir = rootFolder;
                FetchMap.MapProducer = (MapProducer.PRODUCERS)Enum.Parse(typeof(MapProducer.PRODUCERS), producerName, true);
                FetchMap.AutoFetch = autoFetch;
                FetchMap.CurrentMapService = currentService;
                FetchMap.CurrentLayerServices = currentLayers;
            }
            catch (Exception ex)
            {
                // Errors are reported and not rethrown, so the caller goes on with whatever mix of
                // defaults and loaded values exists.
                MessageBox.Show(ex.Message, "MapTo Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Both are closed in finally whether or not parsing succeeded, the reader first
                // and then the stream it wraps.
                if (reader != null)
                {
                    reader.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Writes the view state of form to MapTo_state.xml next to the executable, truncating any
        /// earlier file. It stores the window size, the current scale name, the WGS84 coordinates
        /// of the visible centre, and each track from GetMyTracks as GPX inside MapObjects. Errors
        /// are shown in a message box, and a partly written file is left in place.
        /// </summary>
        public static void SaveState(MapForm form)
        {
            NumberFormatInfo nfi = new NumberFormatInfo();
            nfi.NumberDecimalSeparator = ".";
            FileStream fs = null;
            XmlWriter writer = null;
            // The centre of the window in scrolled client coordinates: half the form size plus the
            // scroll offset. A 1000×800 form scrolled to (3000, 2000) gives (3500, 2400).
            Point center = new Point(form.Width / 2 + form.ScrollPosition.X, form.Height / 2 + form.ScrollPosition.Y);
            // Saved as latitude and longitude rather than map units, so LoadState turns it back
            // with WGS84ToMap.
            PointF position = form.settings.GetProdScale().ClientLocationToWGS84(center);
            String stateFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "MapTo_state.xml");
            try
            {
                fs = File.Open(stateFile, FileMode.Create);
                writer = XmlWriter.Create(fs);
                writer.WriteStartDocument();
                writer.WriteWhitespace("\n");
                writer.WriteStartElement("MapTo");
                writer.WriteWhitespace("\n");
                writer.WriteStartElement("WindowSize");
                writer.WriteAttributeString("Width", form.Width.ToString());
                writer.WriteAttributeString("Height", form.Height.ToString());
                writer.WriteEndElement();
                writer.WriteWhitespace("\n");
                writer.WriteStartElement("Scale");
                // The current producer's scale name. LoadState restores it through SetScale.
                writer.WriteString(form.settings.GetScaleName());
                writer.WriteEndElement();
                writer.WriteWhitespace("\n");
                writer.WriteStartElement("Position");
                // Y is written as latitude and X as longitude, both with "." as the decimal
                // separator.
                writer.WriteAttributeString("Lat", position.Y.ToString(nfi));
                writer.WriteAttributeString("Lon", position.X.ToString(nfi));
                writer.WriteEndElement();
                writer.WriteWhitespace("\n");
                writer.WriteStartElement("MapObjects");
                writer.WriteWhitespace("\n");
                // Each track is written through this same writer, so its GPX elements end up
                // nested inside the open MapObjects element.
                GPXWriter gpxWriter = new GPXWriter();
                foreach (Track track in form.GetMyTracks())
                {
                    gpxWriter.Save(form.settings.FetchMap.MapProducer, track, writer, true);
                }
                writer.WriteEndElement();
                writer.WriteWhitespace("\n");
                writer.WriteEndDocument();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "MapTo Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Restores what SaveState wrote and returns the map point to centre on.
        /// MakeWorkingCopyOfTracks is called first, before the file is opened. Any failure,
        /// including a missing file, is swallowed silently. Steps completed before the failure stay
        /// applied, and the built-in default centre is returned unless the position was converted
        /// first.
        /// </summary>
        public static Point LoadState(MapForm form)
        {
            form.MakeWorkingCopyOfTracks();
            FileStream fs = null;
            XmlReader reader = null;
            // Fallback centre in map coordinates, returned when the state file is missing or
            // cannot be read as far as the Position element.
            Point center = new Point(474400, 7160833);
            String stateFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "MapTo_state.xml");
            try
            {
                fs = File.Open(stateFile, FileMode.Open);
                reader = XmlReader.Create(fs);
                reader.ReadToFollowing("WindowSize");
                // The window size is applied at once, before the rest of the file is read.
                form.Size = new Size(int.Parse(reader.GetAttribute("Width")), int.Parse(reader.GetAttribute("Height")));
                reader.ReadToFollowing("Scale");
                String scaleName = reader.ReadElementString();
                // SetScale ignores a name the current producer does not have, so an out-of-date
                // state file cannot select a missing scale.
                form.settings.SetScale(scaleName);
                reader.ReadToFollowing("Position");
                Double lat = Double.Parse(reader.GetAttribute("Lat"), G.nfi);
                Double lon = Double.Parse(reader.GetAttribute("Lon"), G.nfi);
                // Converted with the current producer's ProdScale, turning the saved latitude and
                // longitude back into map units.
                center = form.settings.GetProdScale().WGS84ToMap(lat, lon);
                reader.ReadToFollowing("MapObjects");
                XmlReader objectsReader = reader.ReadSubtree();
                GPXReader gpxReader = new GPXReader();
                // The flags combine routes, tracks and waypoints so all three kinds are read. The
                // loaded list is appended to the form's tracks rather than replacing them.
                TrackList tracks = gpxReader.ReadGPX(objectsReader, "state", (ushort)(GPXReader.ROUTES | GPXReader.TRACKS | GPXReader.WAYPOINTS), form.settings, true);
                form.GetMyTracks().AddRange(tracks);
            }
            catch (Exception)
            {
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
            }
            // Either the default centre or the converted saved position.
            return center;
        }

        /// <summary>
        /// Writes the settings to MapTo.xml, replacing the file, in the element order Load reads:
        /// Default, FetchMap, Scales, PicServices, LayerServices, Track. Enum values are written by
        /// name, with producer and service names lower-cased, and Load parses them ignoring case.
        /// Errors are shown in a message box and not rethrown.
        /// </summary>
        public void Save()
        {
            FileStream fs = null;
            XmlWriter writer = null;
            try
            {
                fs = File.Open(settingsFile, FileMode.Create);
                writer = XmlWriter.Create(fs);
                writer.WriteStartDocument();
                writer.WriteWhitespace("\n");
                writer.WriteStartElement("MapTo");
                writer.WriteWhitespace("\n");
                writer.WriteStartElement("Default");
                writer.WriteAttributeString("MapWidthPixels", MapWidthPixels.ToString());
                writer.WriteAttributeString("MapHeightPixels", MapHeightPixels.ToString());
                // MaxE and MinS are the only border values saved. Load turns them back into
                // Borders.Right and Borders.Bottom.
                writer.WriteAttributeString("MaxE", Borders.Right.ToString());
                writer.WriteAttributeString("MinS", Borders.Bottom.ToString());
                writer.WriteEndElement();
                writer.WriteWhitespace("\n");
                writer.WriteStartElement("FetchMap");
                writer.WriteAttributeString("RootFolder", FetchMap.MapCacheDir);
                writer.WriteAttributeString("MapProducer", FetchMap.MapProducer.ToString().ToLower());
                writer.WriteAttributeString("AutoFetch", FetchMap.AutoFetch.ToString());
                writer.WriteAttributeString("MapService", FetchMap.CurrentMapService.ToString());
                // Enum names joined with commas, such as "RAKENNUKSET,KORKEUS". An empty list
                // writes an empty string, which Load reads back as no layers.
                writer.WriteAttributeString("LayerServices", String.Join(",", FetchMap.CurrentLayerServices));
                writer.WriteEndElement();
                writer.WriteWhitespace("\n");
                writer.WriteStartElement("Scales");
                writer.WriteWhitespace("\n");
                foreach (MapProducer.PRODUCERS producer in Scales.Keys)
                {
                    ProdScale ps = Scales[producer];
                    writer.WriteStartElement("Producer");
                    // The producer name is lower-cased here and parsed case-insensitively by Load.
                    // Desc is written unchanged.
                    writer.WriteAttributeString("Name", ps.MapProducer.Producer.ToString().ToLower());
                    writer.WriteAttributeString("Desc", ps.MapProducer.Description.ToString());
                    writer.WriteWhitespace("\n");
                    foreach (String key in Scales[producer].Keys)
                    {
                        MapScale ms = Scales[producer][key];
                        writer.WriteStartElement("Scale");
                        writer.WriteAttributeString("Name", key);
                        // PicScale goes into the Scale attribute. The denominator is not written,
                        // because Load derives it from the Name key, and MapOffsetX is not saved.
                        writer.WriteAttributeString("Scale", ms.PicScale.ToString(G.nfi));
                        writer.WriteAttributeString("TileWidthPixels", ms.TileWidthPixels.ToString());
                        writer.WriteAttributeString("TileHeightPixels", ms.TileHeightPixels.ToString());
                        writer.WriteAttributeString("Level", ms.Level.ToString());
                        writer.WriteEndElement();
                        writer.WriteWhitespace("\n");
                    }
                    writer.WriteEndElement();
                    writer.WriteWhitespace("\n");
                }
                writer.WriteEndElement();
                writer.WriteWhitespace("\n");

                writer.WriteStartElement("PicServices");
                writer.WriteWhitespace("\n");
                foreach (MapService.PIC_SERVICES service in FetchMap.PicServices.Keys)
                {
                    Dictionary<MapService.SERVICE_KEYS, String> serviceKeys = FetchMap.PicServices[service];
                    writer.WriteStartElement("PicService");
                    writer.WriteAttributeString("Name", service.ToString().ToLower());
                    foreach (MapService.SERVICE_KEYS key in serviceKeys.Keys)
                    {
                        String value = serviceKeys[key];
                        // The lower-cased key names become the attribute names Load looks for, so
                        // PATH is written as path="maasto".
                        writer.WriteAttributeString(key.ToString().ToLower(), value);
                    }
                    writer.WriteEndElement();
                    writer.WriteWhitespace("\n");
                }
                writer.WriteEndElement();
                writer.WriteWhitespace("\n");

                writer.WriteStartElement("LayerServices");
                writer.WriteWhitespace("\n");
                foreach (MapService.LAYER_SERVICES service in FetchMap.LayerServices.Keys)
                {
                    Dictionary<MapService.SERVICE_KEYS, String> serviceKeys = FetchMap.LayerServices[service];
                    writer.WriteStartElement("LayerService");
                    writer.WriteAttributeString("Name", service.ToString().ToLower());
                    foreach (MapService.SERVICE_KEYS key in serviceKeys.Keys)
                    {
                        String value = serviceKeys[key];
                        writer.WriteAttributeString(key.ToString().ToLower(), value);
                    }
                    writer.WriteEndElement();
                    writer.WriteWhitespace("\n");
                }
                writer.WriteEndElement();
                writer.WriteWhitespace("\n");

                // Written last, matching Load, which reads Track after LayerServices.
                writer.WriteStartElement("Track");
                writer.WriteAttributeString("Width", Track.Width.ToString(G.nfi));
                writer.WriteAttributeString("Opacity", Track.Opacity.ToString());
                writer.WriteWhitespace("\n");
                writer.WriteEndElement();
                writer.WriteWhitespace("\n");
                writer.WriteEndElement();
                writer.WriteWhitespace("\n");
                writer.WriteEndDocument();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "MapTo Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Calculate the largest area that has no pixel gaps between our current map tiles
        /// so that we do not fetch the same tile from WMTS more than once when asking this
        /// normalized area from WMTS.
        /// </summary>
        /// <param name="scaleName"></param>
        /// <param name="norm"></param>
        /// <returns></returns>
        public MapRectangle Normalize(String scaleName, MapRectangle norm)
        {
            MapScale ms = GetScale(scaleName);
            // Gets the FetchMap object for these settings. Its CalcMapXOffset result and ZeroY
            // drive the snapping below.
            FetchMap fm = MapTo.FetchMap.getInstance(this, null);
            // The stored offset is reset to zero before CalcMapXOffset is asked for it.
            ms.MapOffsetX = 0;
            int calcOffset = ms.CalcMapXOffset(fm);
            // Normalize changes the shared Borders here, so from then on CheckBorders also limits
            // the west and north edges on every later call.
            Borders.Left = calcOffset;
            Borders.Top = fm.ZeroY;
            // The requested area is first shifted inside Borders, and then its edges are moved
            // onto tile boundaries.
            MapRectangle newMap = CheckBorders(norm, scaleName);

            // Left edge: Left plus the offset is divided by the tile width in map units, truncated
            // to whole tiles, multiplied back, and the offset is added again. With offset 0 and a
            // width of 1000, Left 474400 becomes 474000.
            int newLeft = calcOffset + (int)Math.Round((int)((newMap.Left + calcOffset) / ms.TileWidthEW) * ms.TileWidthEW, MidpointRounding.AwayFromZero);
            // The top edge is snapped to a tile multiple and, by the check below, rounded upward.
            // With a tile height of 1000, Top 7160833 truncates to 7160000, which is below
            // 7160833, so 7161000 is used.
            int newTop = (int)Math.Round((int)(newMap.Top / ms.TileHeightNS) * ms.TileHeightNS, MidpointRounding.AwayFromZero);
            if (newTop < newMap.Top)
            {
                newTop += (int)Math.Round(ms.TileHeightNS, MidpointRounding.AwayFromZero);
            }
            // The right edge is computed like the left, then raised by one tile if it landed west
            // of the requested edge, so the area never loses its east side.
            int newRight = calcOffset + (int)Math.Round((int)((newMap.Right + calcOffset) / ms.TileWidthEW) * ms.TileWidthEW, MidpointRounding.AwayFromZero);
            if (newRight < newMap.Right)
            {
                newRight += (int)Math.Round(ms.TileWidthEW);
            }
            // The bottom edge is only truncated, which for positive coordinates moves it south
            // onto a tile boundary. With a tile height of 1000, 7150500 becomes 7150000.
            int newBottom = (int)Math.Round((int)(newMap.Bottom / ms.TileHeightNS) * ms.TileHeightNS, MidpointRounding.AwayFromZero);
            return new MapRectangle(newLeft, newTop, newRight, newBottom);
        }

        /// <summary>
        /// Returns a new rectangle that is moved, where possible, rather than resized to fit inside
        /// Borders; the input is not modified. The four checks run west, south, east, north, and
        /// each is skipped when the Borders side it tests is zero. When the area is wider or taller
        /// than the allowed range, the far edge is clamped and the area shrinks.
        /// </summary>
        public MapRectangle CheckBorders(MapRectangle currentMapArea, String scaleName)
        {
            MapRectangle newMapArea = new MapRectangle(currentMapArea.Left, currentMapArea.Top, currentMapArea.Right, currentMapArea.Bottom);

            // Too far west: both edges are shifted east by the overshoot. Left 100 and Right 600,
            // against Borders.Left 300 and Borders.Right 700, move to 300..800, and Right is then
            // clamped to 700, giving 300..700.
            if (Borders.Left != 0 && newMapArea.Left < Borders.Left)
            {
                newMapArea.Right += Borders.Left - newMapArea.Left;
                if (newMapArea.Right > Borders.Right)
                {
                    newMapArea.Right = Borders.Right;
                }
                newMapArea.Left = Borders.Left;
            }

            // Too far south (Bottom below Borders.Bottom, since north is larger): both edges are
            // shifted north by the overshoot, and Top is clamped to Borders.Top.
            if (Borders.Bottom != 0 && newMapArea.Bottom < Borders.Bottom)
            {
                newMapArea.Top += Borders.Bottom - newMapArea.Bottom;
                if (newMapArea.Top > Borders.Top)
                {
                    newMapArea.Top = Borders.Top;
                }
                newMapArea.Bottom = Borders.Bottom;
            }

            // Too far east: both edges are shifted west by the overshoot, but Left does not go
            // below Borders.Left.
            if (Borders.Right != 0 && newMapArea.Right > Borders.Right)
            {
                newMapArea.Left -= newMapArea.Right - Borders.Right;
                if (newMapArea.Left < Borders.Left)
                {
                    newMapArea.Left = Borders.Left;
                }
                newMapArea.Right = Borders.Right;
            }

            // Too far north: both edges are shifted south by the overshoot, but Bottom does not go
            // below Borders.Bottom. Because this check runs last, it decides the vertical result
            // for an area taller than the borders.
            if (Borders.Top != 0 && newMapArea.Top > Borders.Top)
            {
                newMapArea.Bottom -= newMapArea.Top - Borders.Top;
                if (newMapArea.Bottom < Borders.Bottom)
                {
                    newMapArea.Bottom = Borders.Bottom;
                }
                newMapArea.Top = Borders.Top;
            }
            return newMapArea;
        }

        /// <summary>
        /// Calculate the map area given the center and current map size
        /// </summary>
        /// <param name="center"></param>
        /// <returns></returns>
        public MapRectangle CalcMapCenter(Point center)
        {
            // Builds the area around center from MapWidthPixels and MapHeightPixels, converted
            // with the current producer's ToMap. Half of each pixel size is converted, and that
            // result is halved again before being added to or subtracted from the centre. West and
            // south are clamped at 0, so an area near the origin is cut rather than shifted; east
            // and north are not limited here.
            ProdScale ps = GetProdScale();
            Int32 west = center.X - ps.ToMap(MapWidthPixels / 2) / 2;
            if (west < 0)
            {
                west = 0;
            }
            Int32 east = center.X + ps.ToMap(MapWidthPixels / 2) / 2;
            // North is the centre plus the offset, so map Y grows northward, matching Top lying
            // above Bottom in MapRectangle.
            Int32 north = center.Y + ps.ToMap(MapHeightPixels / 2) / 2;
            Int32 south = center.Y - ps.ToMap(MapHeightPixels / 2) / 2;
            if (south < 0)
            {
                south = 0;
            }
            // Argument order is left, top, right, bottom, as everywhere in this class.
            return new MapRectangle(west, north, east, south);
        }
    }
}
