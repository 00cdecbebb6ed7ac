/*
 * A fixed dialog for picking a waypoint symbol from a three-level tree: a "Categories" root, one
 * node per category and one node per symbol, each with a 16×16 icon. Load builds the tree and
 * fills the Symbols image list, keyed by name, so an icon shared by a category and one of its
 * symbols is stored once. Selecting a symbol node stores its name in Symbol and enables Ok. Ok
 * closes with DialogResult.OK, and Cancel clears Symbol and closes with DialogResult.Cancel. A
 * caller can set Symbol before showing the dialog to have the matching node selected during Load.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MapTo
{
    public partial class Symbol_Selector : Form
    {
        /// <summary>
        /// Holds the Name of the last symbol node selected, which equals that node's text; a caller
        /// reads it after the dialog closes.
        /// </summary>
        public string Symbol { get; set; }
        public Symbol_Selector()
        {
            InitializeComponent();
            // Symbol starts empty, so AddChild matches no node unless the caller sets Symbol
            // before Load runs.
            this.Symbol = "";
            // Ok stays disabled until OnSelected sees a symbol node, so neither a category nor the
            // root can be confirmed.
            this.btnOk.Enabled = false;
        }

        private void Symbol_Selector_Load(object sender, EventArgs e)
        {
            TreeNode root = this.tvSymbols.Nodes.Add("Categories");
            // The root gets no icon index of its own; category and symbol nodes get theirs from
            // AddCategory and AddChild.
            root.ImageIndex = root.SelectedImageIndex = -1;

            // Icons are added in order: "Airport" takes image 0 and the "Airport" symbol below
            // reuses it, while Glider Area, Parachuting Area and Ultralight Area take images 1, 2
            // and 3.
            TreeNode cat = AddCategory(root, "Aviation", "Airport", Properties.Resources.Airport_Aviation_);
            AddChild(cat, "Airport", Properties.Resources.Airport_Aviation_);
            AddChild(cat, "Glider Area", Properties.Resources.Glider_Area_Aviation_);
            AddChild(cat, "Parachuting Area", Properties.Resources.Parachuting_Area_Aviation_);
            AddChild(cat, "Ultralight Area", Properties.Resources.Ultralight_Area_Aviation_);

            // The category key "Bank" becomes image 4; Amusement Park then takes 5, and the "Bank"
            // symbol finds key 4 instead of adding a copy.
            cat = AddCategory(root, "Business", "Bank", Properties.Resources.Bank_Business_);
            AddChild(cat, "Amusement Park", Properties.Resources.Amusement_Park_Business_);
            AddChild(cat, "Bank", Properties.Resources.Bank_Business_);
            AddChild(cat, "Bar", Properties.Resources.Bar_Business_);
            AddChild(cat, "Bowling", Properties.Resources.Bowling_Business_);
            AddChild(cat, "Department Store", Properties.Resources.Department_Store_Business_);
            AddChild(cat, "Fast Food", Properties.Resources.Fast_Food_Business_);
            AddChild(cat, "Fitness Center", Properties.Resources.Fitness_Center_Business_);
            AddChild(cat, "Lodging", Properties.Resources.Lodging_Business_);
            AddChild(cat, "Movie Theater", Properties.Resources.Movie_Theater_Business_);
            AddChild(cat, "Museum", Properties.Resources.Museum_Business_);
            AddChild(cat, "Pharmacy", Properties.Resources.Pharmacy_Business_);
            AddChild(cat, "Pizza", Properties.Resources.Pizza_Business_);
            AddChild(cat, "Restaurant", Properties.Resources.Restaurant_Business_);
            AddChild(cat, "Shopping", Properties.Resources.Shopping_Business_);
            AddChild(cat, "Stadium", Properties.Resources.Stadium_Business_);
            AddChild(cat, "Theater", Properties.Resources.Theater_Business_);
            AddChild(cat, "Zoo", Properties.Resources.Zoo_Business_);

            // As in the other categories, the key equals one symbol's name ("Civil"), so that
            // symbol and its category share one image.
            cat = AddCategory(root, "Civil", "Civil", Properties.Resources.Civil_Civil_);
            AddChild(cat, "Bell", Properties.Resources.Bell_Civil_);
            AddChild(cat, "Building", Properties.Resources.Building_Civil_);
            AddChild(cat, "Car", Properties.Resources.Car_Civil_);
            AddChild(cat, "Church", Properties.Resources.Church_Civil_);
            AddChild(cat, "Civil", Properties.Resources.Civil_Civil_);
            AddChild(cat, "Medical Facility", Properties.Resources.Medical_Facility_Civil_);
            AddChild(cat, "Mine", Properties.Resources.Mine_Civil_);
            AddChild(cat, "Oil Field", Properties.Resources.Oil_Field_Civil_);
            AddChild(cat, "Police Station", Properties.Resources.Police_Station_Civil_);
            AddChild(cat, "Post Office", Properties.Resources.Post_Office_Civil_);
            AddChild(cat, "School", Properties.Resources.School_Civil_);
            AddChild(cat, "Short Tower", Properties.Resources.Short_Tower_Civil_);
            AddChild(cat, "Tall Tower", Properties.Resources.Tall_Tower_Civil_);

            // The key "Anchor" is also the first symbol's name, so the "Anchor" child reuses the
            // category's image.
            cat = AddCategory(root, "Marine", "Anchor", Properties.Resources.Anchor_Marine_);
            AddChild(cat, "Anchor", Properties.Resources.Anchor_Marine_);
            AddChild(cat, "Beach", Properties.Resources.Beach_Marine_);
            AddChild(cat, "Boat Ramp", Properties.Resources.Boat_Ramp_Marine_);
            AddChild(cat, "Bridge", Properties.Resources.Bridge_Marine_);
            AddChild(cat, "Controlled Area", Properties.Resources.Controlled_Area_Marine_);
            AddChild(cat, "Dam", Properties.Resources.Dam_Marine_);
            AddChild(cat, "Danger Area", Properties.Resources.Danger_Area_Marine_);
            AddChild(cat, "Diver Down Flag 1", Properties.Resources.Diver_Down_Flag_1_Marine_);
            AddChild(cat, "Diver Down Flag 2", Properties.Resources.Diver_Down_Flag_2_Marine_);
            AddChild(cat, "Fishing Area", Properties.Resources.Fishing_Area_Marine_);
            AddChild(cat, "Fishing Facility", Properties.Resources.Fishing_Facility_Marine_);
            AddChild(cat, "Man Overboard", Properties.Resources.Man_Overboard_Marine_);
            AddChild(cat, "Restricted Area", Properties.Resources.Restricted_Area_Marine_);
            AddChild(cat, "Shipwreck", Properties.Resources.Shipwreck_Marine_);
            AddChild(cat, "Skull And Crossbones", Properties.Resources.Skull_And_Crossbones_Marine_);

            // The key "Blue Flag" is shared with the "Blue Flag" symbol node.
            cat = AddCategory(root, "Markers", "Blue Flag", Properties.Resources.Blue_Flag_Marker_);
            AddChild(cat, "Blue Block", Properties.Resources.Blue_Block_Marker_);
            AddChild(cat, "Blue Flag", Properties.Resources.Blue_Flag_Marker_);
            AddChild(cat, "Blue Pin", Properties.Resources.Blue_Pin_Marker_);
            AddChild(cat, "Green Block", Properties.Resources.Green_Block_Marker_);
            AddChild(cat, "Green Flag", Properties.Resources.Green_Flag_Marker_);
            AddChild(cat, "Green Pin", Properties.Resources.Green_Pin_Marker_);
            AddChild(cat, "Large City", Properties.Resources.Large_City_Marker_);
            AddChild(cat, "Medium City", Properties.Resources.Medium_City_Marker_);
            AddChild(cat, "Small City", Properties.Resources.Small_City_Marker_);
            AddChild(cat, "Red Block", Properties.Resources.Red_Block_Marker_);
            // The node Name is "Blue Red Flag", so Symbol receives that text, not the resource's
            // name.
            AddChild(cat, "Blue Red Flag", Properties.Resources.Red_Flag_Marker_);
            AddChild(cat, "Red Pin", Properties.Resources.Red_Pin_Marker_);

            // The key "Radion Beacon" does not equal the symbol name "Radio Beacon", so AddChild
            // finds no key and stores the same bitmap a second time under the symbol's name.
            cat = AddCategory(root, "Navigation Aid", "Radion Beacon", Properties.Resources.Radio_Beacon_Nav_Aid_);
            AddChild(cat, "Horn", Properties.Resources.Horn_Nav_Aid_);
            AddChild(cat, "Light", Properties.Resources.Light_Nav_Aid_);
            AddChild(cat, "Navaid Amber", Properties.Resources.Navaid_Amber_Nav_Aid_);
            AddChild(cat, "Navaid Black", Properties.Resources.Navaid_Black_Nav_Aid_);
            AddChild(cat, "Navaid Blue", Properties.Resources.Navaid_Blue_Nav_Aid_);
            AddChild(cat, "Navaid Red", Properties.Resources.Navaid_Red_Nav_Aid_);
            AddChild(cat, "Navaid Green", Properties.Resources.Navaid_Green_Nav_Aid_);
            AddChild(cat, "Navaid Orange", Properties.Resources.Navaid_Orange_Nav_Aid_);
            AddChild(cat, "Navaid White", Properties.Resources.Navaid_White_Nav_Aid_);
            AddChild(cat, "Navaid Green Red", Properties.Resources.Navaid_Green_Red_Nav_Aid_);
            AddChild(cat, "Navaid Green White", Properties.Resources.Navaid_Green_White_Nav_Aid_);
            AddChild(cat, "Navaid Red Green", Properties.Resources.Navaid_Red_Green_Nav_Aid_);
            AddChild(cat, "Navaid Red White", Properties.Resources.Navaid_Red_White_Nav_Aid_);
            AddChild(cat, "Navaid White Green", Properties.Resources.Navaid_White_Green_Nav_Aid_);
            AddChild(cat, "Radio Beacon", Properties.Resources.Radio_Beacon_Nav_Aid_);
            AddChild(cat, "White Buoy", Properties.Resources.White_Buoy_Nav_Aid_);

            cat = AddCategory(root, "Outdoors", "Campground", Properties.Resources.Campground_Outdoors_);
            AddChild(cat, "Ball Park", Properties.Resources.Ball_Park_Outdoors_);
            AddChild(cat, "Bike Trail", Properties.Resources.Bike_Trail_Outdoors_);
            AddChild(cat, "Campground", Properties.Resources.Campground_Outdoors_);
            AddChild(cat, "Cemetery", Properties.Resources.Cemetery_Outdoors_);
            AddChild(cat, "Drinking Water", Properties.Resources.Drinking_Water_Outdoors_);
            AddChild(cat, "Geocache", Properties.Resources.Geocache_Outdoors_);
            AddChild(cat, "Geocache Found", Properties.Resources.Geocache_Found_Outdoors_);
            AddChild(cat, "Golf Course", Properties.Resources.Golf_Course_Outdoors_);
            AddChild(cat, "Ice Skating Area", Properties.Resources.Ice_Skating_Area_Outdoors_);
            AddChild(cat, "Picnic Area", Properties.Resources.Picnic_Area_Outdoors_);
            AddChild(cat, "RV Park", Properties.Resources.RV_Park_Outdoors_);
            AddChild(cat, "Scenic Area", Properties.Resources.Scenic_Area_Outdoors_);
            AddChild(cat, "Shower", Properties.Resources.Shower_Outdoors_);
            AddChild(cat, "Ski Resort", Properties.Resources.Ski_Resort_Outdoors_);
            AddChild(cat, "Summit", Properties.Resources.Summit_Outdoors_);
            AddChild(cat, "Swimming Area", Properties.Resources.Swimming_Area_Outdoors_);
            AddChild(cat, "Trail Head", Properties.Resources.Trail_Head_Outdoors_);
            AddChild(cat, "Water Skiing Area", Properties.Resources.Water_Skiing_Area_Outdoors_);

            // "Ground Transportation" is both the category key and a symbol name, so both nodes
            // show one stored image.
            cat = AddCategory(root, "Transportation", "Ground Transportation", Properties.Resources.Ground_Transportation_Transport_);
            AddChild(cat, "Car Rental", Properties.Resources.Car_Rental_Transport_);
            AddChild(cat, "Car Repair", Properties.Resources.Car_Repair_Transport_);
            AddChild(cat, "Convienence Store", Properties.Resources.Convenience_Store_Transport_);
            AddChild(cat, "Crossing", Properties.Resources.Crossing_Transport_);
            AddChild(cat, "Gas Station", Properties.Resources.Gas_Station_Transport_);
            AddChild(cat, "Ground Transportation", Properties.Resources.Ground_Transportation_Transport_);
            AddChild(cat, "Information", Properties.Resources.Information_Transport_);
            AddChild(cat, "Parking", Properties.Resources.Parking_Transport_);
            AddChild(cat, "Restrooms", Properties.Resources.Restrooms_Transport_);
            AddChild(cat, "Scales", Properties.Resources.Scales_Transport_);
            AddChild(cat, "Telephone", Properties.Resources.Telephone_Transport_);
            AddChild(cat, "Toll Booth", Properties.Resources.Toll_Booth_Transport_);
            AddChild(cat, "Truck Stop", Properties.Resources.Truck_Stop_Transport_);
            AddChild(cat, "Tunnel", Properties.Resources.Tunnel_Transport_);
            AddChild(cat, "Wrecking", Properties.Resources.Wrecking_Transport_);

            // The image list is attached only after every icon is added, so the indices already
            // given to the nodes refer to filled slots.
            tvSymbols.ImageList = Symbols;
            // Expanding the root shows the list of categories.
            tvSymbols.Nodes[0].Expand();
        }
        /// <summary>
        /// Looks up imageKey first and adds the resource under that key only when it is missing;
        /// the key may name a symbol, so AddChild can reuse the entry. Returns the new node so its
        /// symbols can be added under it.
        /// </summary>
        private TreeNode AddCategory(TreeNode root, string name, string imageKey, Image resource)
        {
            int index = Symbols.Images.IndexOfKey(imageKey);
            if (index == -1)
            {
                Symbols.Images.Add(imageKey, resource);
                // Images.Add appends, so the new image sits at the last index.
                index = Symbols.Images.Count - 1;
            }
            // Name and text are both the category name, and the same index is used for the normal
            // and selected image, so the icon does not change on selection.
            TreeNode node = root.Nodes.Add(name, name, index, index);
            return node;
        }
        private void AddChild(TreeNode parent, string name, Image resource)
        {
            // Symbols are keyed by their display name, which makes the name and not the bitmap the
            // identity: two symbols with one name would share the first icon.
            int index = Symbols.Images.IndexOfKey(name);
            if (index == -1)
            {
                Symbols.Images.Add(name, resource);
                index = Symbols.Images.Count - 1;
            }
            TreeNode node = parent.Nodes.Add(name, name, index, index);
            // Marks the node that matches a preset Symbol; if several names matched, the last one
            // added would stay selected.
            if (name.Equals(this.Symbol))
                tvSymbols.SelectedNode = node;
        }
        /// <summary>
        /// Symbol keeps the name set by OnSelected; Ok is only enabled while a symbol node is
        /// selected.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            // Cleared so that a caller reading Symbol after Cancel gets an empty string rather
            // than the last selection.
            this.Symbol = "";
            Close();
        }

        private void OnSelected(object sender, TreeViewEventArgs e)
        {
            // Ok is turned off first, so selecting the root (level 0) or a category (level 1)
            // after a symbol disables it again.
            this.btnOk.Enabled = false;
            if (tvSymbols.SelectedNode.Level == 2)
            {
                // Symbol changes as soon as a node is selected, before Ok is pressed, which is why
                // Cancel must clear it.
                this.Symbol = tvSymbols.SelectedNode.Name;
                this.btnOk.Enabled = true;
            }
        }

    }
}
