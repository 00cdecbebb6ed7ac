namespace MapTo.Properties
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MapTo.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap Airport_Aviation_
        {
            get
            {
                object obj = ResourceManager.GetObject("Airport_Aviation_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Amusement_Park_Business_
        {
            get
            {
                object obj = ResourceManager.GetObject("Amusement_Park_Business_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Anchor_Marine_
        {
            get
            {
                object obj = ResourceManager.GetObject("Anchor_Marine_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Ball_Park_Outdoors_
        {
            get
            {
                object obj = ResourceManager.GetObject("Ball_Park_Outdoors_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Bank_Business_
        {
            get
            {
                object obj = ResourceManager.GetObject("Bank_Business_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Bar_Business_
        {
            get
            {
                object obj = ResourceManager.GetObject("Bar_Business_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Beach_Marine_
        {
            get
            {
                object obj = ResourceManager.GetObject("Beach_Marine_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Bell_Civil_
        {
            get
            {
                object obj = ResourceManager.GetObject("Bell_Civil_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Bike_Trail_Outdoors_
        {
            get
            {
                object obj = ResourceManager.GetObject("Bike_Trail_Outdoors_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Blue_Block_Marker_
        {
            get
            {
                object obj = ResourceManager.GetObject("Blue_Block_Marker_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Blue_Flag_Marker_
        {
            get
            {
                object obj = ResourceManager.GetObject("Blue_Flag_Marker_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Blue_Pin_Marker_
        {
            get
            {
                object obj = ResourceManager.GetObject("Blue_Pin_Marker_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Boat_Ramp_Marine_
        {
            get
            {
                object obj = ResourceManager.GetObject("Boat_Ramp_Marine_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Bowling_Business_
        {
            get
            {
                object obj = ResourceManager.GetObject("Bowling_Business_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Bridge_Marine_
        {
            get
            {
                object obj = ResourceManager.GetObject("Bridge_Marine_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Building_Civil_
        {
            get
            {
                object obj = ResourceManager.GetObject("Building_Civil_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Campground_Outdoors_
        {
            get
            {
                object obj = ResourceManager.GetObject("Campground_Outdoors_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Car_Civil_
        {
            get
            {
                object obj = ResourceManager.GetObject("Car_Civil_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Car_Rental_Transport_
        {
            get
            {
                object obj = ResourceManager.GetObject("Car_Rental_Transport_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Car_Repair_Transport_
        {
            get
            {
                object obj = ResourceManager.GetObject("Car_Repair_Transport_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Cemetery_Outdoors_
        {
            get
            {
                object obj = ResourceManager.GetObject("Cemetery_Outdoors_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Church_Civil_
        {
            get
            {
                object obj = ResourceManager.GetObject("Church_Civil_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Civil_Civil_
        {
            get
            {
                object obj = ResourceManager.GetObject("Civil_Civil_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Controlled_Area_Marine_
        {
            get
            {
                object obj = ResourceManager.GetObject("Controlled_Area_Marine_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Convenience_Store_Transport_
        {
            get
            {
                object obj = ResourceManager.GetObject("Convenience_Store_Transport_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Crossing_Transport_
        {
            get
            {
                object obj = ResourceManager.GetObject("Crossing_Transport_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Dam_Marine_
        {
            get
            {
                object obj = ResourceManager.GetObject("Dam_Marine_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Danger_Area_Marine_
        {
            get
            {
                object obj = ResourceManager.GetObject("Danger_Area_Marine_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Department_Store_Business_
        {
            get
            {
                object obj = ResourceManager.GetObject("Department_Store_Business_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Diver_Down_Flag_1_Marine_
        {
            get
            {
                object obj = ResourceManager.GetObject("Diver_Down_Flag_1_Marine_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Diver_Down_Flag_2_Marine_
        {
            get
            {
                object obj = ResourceManager.GetObject("Diver_Down_Flag_2_Marine_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Drinking_Water_Outdoors_
        {
            get
            {
                object obj = ResourceManager.GetObject("Drinking_Water_Outdoors_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Fast_Food_Business_
        {
            get
            {
                object obj = ResourceManager.GetObject("Fast_Food_Business_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Fishing_Area_Marine_
        {
            get
            {
                object obj = ResourceManager.GetObject("Fishing_Area_Marine_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Fishing_Facility_Marine_
        {
            get
            {
                object obj = ResourceManager.GetObject("Fishing_Facility_Marine_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Fitness_Center_Business_
        {
            get
            {
                object obj = ResourceManager.GetObject("Fitness_Center_Business_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Garmin_Symbols
        {
            get
            {
                object obj = ResourceManager.GetObject("Garmin_Symbols", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Gas_Station_Transport_
        {
            get
            {
                object obj = ResourceManager.GetObject("Gas_Station_Transport_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Geocache_Found_Outdoors_
        {
            get
            {
                object obj = ResourceManager.GetObject("Geocache_Found_Outdoors_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Geocache_Outdoors_
        {
            get
            {
                object obj = ResourceManager.GetObject("Geocache_Outdoors_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Glider_Area_Aviation_
        {
            get
            {
                object obj = ResourceManager.GetObject("Glider_Area_Aviation_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Golf_Course_Outdoors_
        {
            get
            {
                object obj = ResourceManager.GetObject("Golf_Course_Outdoors_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap goto_pin
        {
            get
            {
                object obj = ResourceManager.GetObject("goto_pin", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Green_Block_Marker_
        {
            get
            {
                object obj = ResourceManager.GetObject("Green_Block_Marker_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Green_Flag_Marker_
        {
            get
            {
                object obj = ResourceManager.GetObject("Green_Flag_Marker_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Green_Pin_Marker_
        {
            get
            {
                object obj = ResourceManager.GetObject("Green_Pin_Marker_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Ground_Transportation_Transport_
        {
            get
            {
                object obj = ResourceManager.GetObject("Ground_Transportation_Transport_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Horn_Nav_Aid_
        {
            get
            {
                object obj = ResourceManager.GetObject("Horn_Nav_Aid_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Ice_Skating_Area_Outdoors_
        {
            get
            {
                object obj = ResourceManager.GetObject("Ice_Skating_Area_Outdoors_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Information_Transport_
        {
            get
            {
                object obj = ResourceManager.GetObject("Information_Transport_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap oblatec_wm
        {
            get
            {
                object obj = ResourceManager.GetObject("oblatec_wm", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap oblatec_wm2
        {
            get
            {
                object obj = ResourceManager.GetObject("oblatec_wm2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Large_City_Marker_
        {
            get
            {
                object obj = ResourceManager.GetObject("Large_City_Marker_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Light_Nav_Aid_
        {
            get
            {
                object obj = ResourceManager.GetObject("Light_Nav_Aid_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Lodging_Business_
        {
            get
            {
                object obj = ResourceManager.GetObject("Lodging_Business_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Man_Overboard_Marine_
        {
            get
            {
                object obj = ResourceManager.GetObject("Man_Overboard_Marine_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap map_pin
        {
            get
            {
                object obj = ResourceManager.GetObject("map_pin", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Medical_Facility_Civil_
        {
            get
            {
                object obj = ResourceManager.GetObject("Medical_Facility_Civil_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Medium_City_Marker_
        {
            get
            {
                object obj = ResourceManager.GetObject("Medium_City_Marker_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Mine_Civil_
        {
            get
            {
                object obj = ResourceManager.GetObject("Mine_Civil_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Movie_Theater_Business_
        {
            get
            {
                object obj = ResourceManager.GetObject("Movie_Theater_Business_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Museum_Business_
        {
            get
            {
                object obj = ResourceManager.GetObject("Museum_Business_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Navaid_Amber_Nav_Aid_
        {
            get
            {
                object obj = ResourceManager.GetObject("Navaid_Amber_Nav_Aid_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Navaid_Black_Nav_Aid_
        {
            get
            {
                object obj = ResourceManager.GetObject("Navaid_Black_Nav_Aid_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Navaid_Blue_Nav_Aid_
        {
            get
            {
                object obj = ResourceManager.GetObject("Navaid_Blue_Nav_Aid_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Navaid_Green_Nav_Aid_
        {
            get
            {
                object obj = ResourceManager.GetObject("Navaid_Green_Nav_Aid_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Navaid_Green_Red_Nav_Aid_
        {
            get
            {
                object obj = ResourceManager.GetObject("Navaid_Green_Red_Nav_Aid_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Navaid_Green_White_Nav_Aid_
        {
            get
            {
                object obj = ResourceManager.GetObject("Navaid_Green_White_Nav_Aid_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Navaid_Orange_Nav_Aid_
        {
            get
            {
                object obj = ResourceManager.GetObject("Navaid_Orange_Nav_Aid_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Navaid_Red_Green_Nav_Aid_
        {
            get
            {
                object obj = ResourceManager.GetObject("Navaid_Red_Green_Nav_Aid_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Navaid_Red_Nav_Aid_
        {
            get
            {
                object obj = ResourceManager.GetObject("Navaid_Red_Nav_Aid_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Navaid_Red_White_Nav_Aid_
        {
            get
            {
                object obj = ResourceManager.GetObject("Navaid_Red_White_Nav_Aid_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Navaid_Violer_Nav_Aid_
        {
            get
            {
                object obj = ResourceManager.GetObject("Navaid_Violer_Nav_Aid_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Navaid_White_Green_Nav_Aid_
        {
            get
            {
                object obj = ResourceManager.GetObject("Navaid_White_Green_Nav_Aid_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Navaid_White_Nav_Aid_
        {
            get
            {
                object obj = ResourceManager.GetObject("Navaid_White_Nav_Aid_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Navaid_White_Red_Nav_Aid_
        {
            get
            {
                object obj = ResourceManager.GetObject("Navaid_White_Red_Nav_Aid_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Oil_Field_Civil_
        {
            get
            {
                object obj = ResourceManager.GetObject("Oil_Field_Civil_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Parachuting_Area_Aviation_
        {
            get
            {
                object obj = ResourceManager.GetObject("Parachuting_Area_Aviation_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Parking_Transport_
        {
            get
            {
                object obj = ResourceManager.GetObject("Parking_Transport_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Pharmacy_Business_
        {
            get
            {
                object obj = ResourceManager.GetObject("Pharmacy_Business_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Picnic_Area_Outdoors_
        {
            get
            {
                object obj = ResourceManager.GetObject("Picnic_Area_Outdoors_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pin_black
        {
            get
            {
                object obj = ResourceManager.GetObject("pin_black", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pin_blue
        {
            get
            {
                object obj = ResourceManager.GetObject("pin_blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pin_red
        {
            get
            {
                object obj = ResourceManager.GetObject("pin_red", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pin_yellow
        {
            get
            {
                object obj = ResourceManager.GetObject("pin_yellow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Pizza_Business_
        {
            get
            {
                object obj = ResourceManager.GetObject("Pizza_Business_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Police_Station_Civil_
        {
            get
            {
                object obj = ResourceManager.GetObject("Police_Station_Civil_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Post_Office_Civil_
        {
            get
            {
                object obj = ResourceManager.GetObject("Post_Office_Civil_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Radio_Beacon_Nav_Aid_
        {
            get
            {
                object obj = ResourceManager.GetObject("Radio_Beacon_Nav_Aid_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Red_Block_Marker_
        {
            get
            {
                object obj = ResourceManager.GetObject("Red_Block_Marker_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Red_Flag_Marker_
        {
            get
            {
                object obj = ResourceManager.GetObject("Red_Flag_Marker_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Red_Pin_Marker_
        {
            get
            {
                object obj = ResourceManager.GetObject("Red_Pin_Marker_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Residence_Civil_
        {
            get
            {
                object obj = ResourceManager.GetObject("Residence_Civil_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Restaurant_Business_
        {
            get
            {
                object obj = ResourceManager.GetObject("Restaurant_Business_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Restricted_Area_Marine_
        {
            get
            {
                object obj = ResourceManager.GetObject("Restricted_Area_Marine_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Restrooms_Transport_
        {
            get
            {
                object obj = ResourceManager.GetObject("Restrooms_Transport_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap RV_Park_Outdoors_
        {
            get
            {
                object obj = ResourceManager.GetObject("RV_Park_Outdoors_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Scales_Transport_
        {
            get
            {
                object obj = ResourceManager.GetObject("Scales_Transport_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Scenic_Area_Outdoors_
        {
            get
            {
                object obj = ResourceManager.GetObject("Scenic_Area_Outdoors_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap School_Civil_
        {
            get
            {
                object obj = ResourceManager.GetObject("School_Civil_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Shipwreck_Marine_
        {
            get
            {
                object obj = ResourceManager.GetObject("Shipwreck_Marine_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Shopping_Business_
        {
            get
            {
                object obj = ResourceManager.GetObject("Shopping_Business_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Short_Tower_Civil_
        {
            get
            {
                object obj = ResourceManager.GetObject("Short_Tower_Civil_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Shower_Outdoors_
        {
            get
            {
                object obj = ResourceManager.GetObject("Shower_Outdoors_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Ski_Resort_Outdoors_
        {
            get
            {
                object obj = ResourceManager.GetObject("Ski_Resort_Outdoors_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Skull_And_Crossbones_Marine_
        {
            get
            {
                object obj = ResourceManager.GetObject("Skull_And_Crossbones_Marine_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Small_City_Marker_
        {
            get
            {
                object obj = ResourceManager.GetObject("Small_City_Marker_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Stadium_Business_
        {
            get
            {
                object obj = ResourceManager.GetObject("Stadium_Business_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Summit_Outdoors_
        {
            get
            {
                object obj = ResourceManager.GetObject("Summit_Outdoors_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Swimming_Area_Outdoors_
        {
            get
            {
                object obj = ResourceManager.GetObject("Swimming_Area_Outdoors_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Tall_Tower_Civil_
        {
            get
            {
                object obj = ResourceManager.GetObject("Tall_Tower_Civil_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Telephone_Transport_
        {
            get
            {
                object obj = ResourceManager.GetObject("Telephone_Transport_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Theater_Business_
        {
            get
            {
                object obj = ResourceManager.GetObject("Theater_Business_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Toll_Booth_Transport_
        {
            get
            {
                object obj = ResourceManager.GetObject("Toll_Booth_Transport_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Trail_Head_Outdoors_
        {
            get
            {
                object obj = ResourceManager.GetObject("Trail_Head_Outdoors_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Truck_Stop_Transport_
        {
            get
            {
                object obj = ResourceManager.GetObject("Truck_Stop_Transport_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Tunnel_Transport_
        {
            get
            {
                object obj = ResourceManager.GetObject("Tunnel_Transport_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Ultralight_Area_Aviation_
        {
            get
            {
                object obj = ResourceManager.GetObject("Ultralight_Area_Aviation_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Water_Skiing_Area_Outdoors_
        {
            get
            {
                object obj = ResourceManager.GetObject("Water_Skiing_Area_Outdoors_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap White_Buoy_Nav_Aid_
        {
            get
            {
                object obj = ResourceManager.GetObject("White_Buoy_Nav_Aid_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Wrecking_Transport_
        {
            get
            {
                object obj = ResourceManager.GetObject("Wrecking_Transport_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Zoo_Business_
        {
            get
            {
                object obj = ResourceManager.GetObject("Zoo_Business_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
