using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MapTo
{
    partial class PointEditor
    {
        private IContainer components;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox tbSymbol;
        private System.Windows.Forms.PictureBox pbSymbol;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.LinkLabel llUrl;
        private System.Windows.Forms.TextBox tbType;
        private System.Windows.Forms.TextBox tbUrl;
        private System.Windows.Forms.TextBox tbComment;
        private System.Windows.Forms.TextBox tbDesc;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cbWGSFormat;
        private System.Windows.Forms.TextBox tbWGSLon;
        private System.Windows.Forms.TextBox tbWGSLat;
        private System.Windows.Forms.TextBox tbKKJLon;
        private System.Windows.Forms.TextBox tbKKJLat;
        private System.Windows.Forms.TextBox tbEtrsLon;
        private System.Windows.Forms.TextBox tbEtrsLat;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.CheckBox cbArchived;
        private System.Windows.Forms.CheckBox cbAvailable;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox tbTerrain;
        private System.Windows.Forms.TextBox tbDifficulty;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox tbState;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox tbCountry;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox tbContainer;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox tbGeoType;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox tbOwnerId;
        private System.Windows.Forms.TextBox tbOwnerName;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox tbPlacedBy;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox tbGeoName;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbGeoId;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Button btnFetchDesc;
        private System.Windows.Forms.CheckBox cbShortDescIsHtml;
        private System.Windows.Forms.CheckBox cbLongDescIsHtml;
        private System.Windows.Forms.CheckBox cbEncypted;
        private System.Windows.Forms.TextBox tbLongDesc;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox tbHints;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox tbShortDesc;
        private System.Windows.Forms.Label label22;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label25 = new System.Windows.Forms.Label();
            this.tbSymbol = new System.Windows.Forms.TextBox();
            this.pbSymbol = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.llUrl = new System.Windows.Forms.LinkLabel();
            this.tbType = new System.Windows.Forms.TextBox();
            this.tbUrl = new System.Windows.Forms.TextBox();
            this.tbComment = new System.Windows.Forms.TextBox();
            this.tbDesc = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.cbWGSFormat = new System.Windows.Forms.ComboBox();
            this.tbWGSLon = new System.Windows.Forms.TextBox();
            this.tbWGSLat = new System.Windows.Forms.TextBox();
            this.tbKKJLon = new System.Windows.Forms.TextBox();
            this.tbKKJLat = new System.Windows.Forms.TextBox();
            this.tbEtrsLon = new System.Windows.Forms.TextBox();
            this.tbEtrsLat = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.cbArchived = new System.Windows.Forms.CheckBox();
            this.cbAvailable = new System.Windows.Forms.CheckBox();
            this.label19 = new System.Windows.Forms.Label();
            this.tbTerrain = new System.Windows.Forms.TextBox();
            this.tbDifficulty = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.tbState = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.tbCountry = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.tbContainer = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.tbGeoType = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tbOwnerId = new System.Windows.Forms.TextBox();
            this.tbOwnerName = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tbPlacedBy = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tbGeoName = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbGeoId = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.btnFetchDesc = new System.Windows.Forms.Button();
            this.cbShortDescIsHtml = new System.Windows.Forms.CheckBox();
            this.cbLongDescIsHtml = new System.Windows.Forms.CheckBox();
            this.cbEncypted = new System.Windows.Forms.CheckBox();
            this.tbLongDesc = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.tbHints = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.tbShortDesc = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSymbol)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(3, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(303, 321);
            this.tabControl1.TabIndex = 17;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label25);
            this.tabPage1.Controls.Add(this.tbSymbol);
            this.tabPage1.Controls.Add(this.pbSymbol);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.llUrl);
            this.tabPage1.Controls.Add(this.tbType);
            this.tabPage1.Controls.Add(this.tbUrl);
            this.tabPage1.Controls.Add(this.tbComment);
            this.tabPage1.Controls.Add(this.tbDesc);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.tbName);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(295, 295);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "General";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(109, 171);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(124, 13);
            this.label25.TabIndex = 31;
            this.label25.Text = "Click symbol to change it";
            // 
            // tbSymbol
            // 
            this.tbSymbol.Location = new System.Drawing.Point(71, 135);
            this.tbSymbol.Name = "tbSymbol";
            this.tbSymbol.Size = new System.Drawing.Size(218, 20);
            this.tbSymbol.TabIndex = 29;
            // 
            // pbSymbol
            // 
            this.pbSymbol.Image = global::MapTo.Properties.Resources.Airport_Aviation_;
            this.pbSymbol.Location = new System.Drawing.Point(71, 161);
            this.pbSymbol.MaximumSize = new System.Drawing.Size(32, 32);
            this.pbSymbol.Name = "pbSymbol";
            this.pbSymbol.Size = new System.Drawing.Size(32, 32);
            this.pbSymbol.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbSymbol.TabIndex = 30;
            this.pbSymbol.TabStop = false;
            this.pbSymbol.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnSymbol);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 142);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 13);
            this.label3.TabIndex = 28;
            this.label3.Text = "Symbol";
            // 
            // llUrl
            // 
            this.llUrl.AutoSize = true;
            this.llUrl.Location = new System.Drawing.Point(5, 90);
            this.llUrl.Name = "llUrl";
            this.llUrl.Size = new System.Drawing.Size(20, 13);
            this.llUrl.TabIndex = 27;
            this.llUrl.TabStop = true;
            this.llUrl.Text = "Url";
            this.llUrl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnGotoUrl);
            // 
            // tbType
            // 
            this.tbType.Location = new System.Drawing.Point(71, 109);
            this.tbType.Name = "tbType";
            this.tbType.Size = new System.Drawing.Size(218, 20);
            this.tbType.TabIndex = 26;
            // 
            // tbUrl
            // 
            this.tbUrl.Location = new System.Drawing.Point(71, 83);
            this.tbUrl.Name = "tbUrl";
            this.tbUrl.Size = new System.Drawing.Size(218, 20);
            this.tbUrl.TabIndex = 25;
            // 
            // tbComment
            // 
            this.tbComment.Location = new System.Drawing.Point(71, 57);
            this.tbComment.Name = "tbComment";
            this.tbComment.Size = new System.Drawing.Size(218, 20);
            this.tbComment.TabIndex = 22;
            // 
            // tbDesc
            // 
            this.tbDesc.Location = new System.Drawing.Point(71, 31);
            this.tbDesc.Name = "tbDesc";
            this.tbDesc.Size = new System.Drawing.Size(218, 20);
            this.tbDesc.TabIndex = 21;
            this.tbDesc.KeyUp += new KeyEventHandler(this.OnKeyUp);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(5, 116);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(31, 13);
            this.label6.TabIndex = 17;
            this.label6.Text = "Type";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(71, 6);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(218, 20);
            this.tbName.TabIndex = 16;
            this.tbName.KeyUp += new KeyEventHandler(this.OnKeyUp);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(5, 64);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(51, 13);
            this.label12.TabIndex = 15;
            this.label12.Text = "Comment";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 19;
            this.label2.Text = "Description";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "Name";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.cbWGSFormat);
            this.tabPage2.Controls.Add(this.tbWGSLon);
            this.tabPage2.Controls.Add(this.tbWGSLat);
            this.tabPage2.Controls.Add(this.tbKKJLon);
            this.tabPage2.Controls.Add(this.tbKKJLat);
            this.tabPage2.Controls.Add(this.tbEtrsLon);
            this.tabPage2.Controls.Add(this.tbEtrsLat);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.label11);
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(295, 295);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Coordinates";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 53);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(26, 13);
            this.label9.TabIndex = 38;
            this.label9.Text = "KKJ";
            // 
            // cbWGSFormat
            // 
            this.cbWGSFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWGSFormat.FormattingEnabled = true;
            this.cbWGSFormat.Items.AddRange(new object[] {
            "DD MM SS",
            "DD MM.mm",
            "DD.dd"});
            this.cbWGSFormat.Location = new System.Drawing.Point(73, 101);
            this.cbWGSFormat.Name = "cbWGSFormat";
            this.cbWGSFormat.Size = new System.Drawing.Size(91, 21);
            this.cbWGSFormat.TabIndex = 37;
            this.cbWGSFormat.SelectedIndexChanged += new EventHandler(this.OnWGSFomatChanged);
            // 
            // tbWGSLon
            // 
            this.tbWGSLon.Location = new System.Drawing.Point(170, 75);
            this.tbWGSLon.Name = "tbWGSLon";
            this.tbWGSLon.Size = new System.Drawing.Size(95, 20);
            this.tbWGSLon.TabIndex = 36;
            this.tbWGSLon.KeyUp += new KeyEventHandler(this.OnKeyUp);
            // 
            // tbWGSLat
            // 
            this.tbWGSLat.Location = new System.Drawing.Point(73, 75);
            this.tbWGSLat.Name = "tbWGSLat";
            this.tbWGSLat.Size = new System.Drawing.Size(91, 20);
            this.tbWGSLat.TabIndex = 35;
            this.tbWGSLat.KeyUp += new KeyEventHandler(this.OnKeyUp);
            // 
            // tbKKJLon
            // 
            this.tbKKJLon.Location = new System.Drawing.Point(170, 49);
            this.tbKKJLon.Name = "tbKKJLon";
            this.tbKKJLon.Size = new System.Drawing.Size(95, 20);
            this.tbKKJLon.TabIndex = 34;
            this.tbKKJLon.KeyUp += new KeyEventHandler(this.OnKeyUp);
            // 
            // tbKKJLat
            // 
            this.tbKKJLat.Location = new System.Drawing.Point(73, 49);
            this.tbKKJLat.Name = "tbKKJLat";
            this.tbKKJLat.Size = new System.Drawing.Size(91, 20);
            this.tbKKJLat.TabIndex = 33;
            this.tbKKJLat.KeyUp += new KeyEventHandler(this.OnKeyUp);
            // 
            // tbEtrsLon
            // 
            this.tbEtrsLon.Location = new System.Drawing.Point(170, 23);
            this.tbEtrsLon.Name = "tbEtrsLon";
            this.tbEtrsLon.Size = new System.Drawing.Size(95, 20);
            this.tbEtrsLon.TabIndex = 32;
            this.tbEtrsLon.KeyUp += new KeyEventHandler(this.OnKeyUp);
            // 
            // tbEtrsLat
            // 
            this.tbEtrsLat.Location = new System.Drawing.Point(73, 23);
            this.tbEtrsLat.Name = "tbEtrsLat";
            this.tbEtrsLat.Size = new System.Drawing.Size(91, 20);
            this.tbEtrsLat.TabIndex = 29;
            this.tbEtrsLat.KeyUp += new KeyEventHandler(this.OnKeyUp);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(187, 7);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(25, 13);
            this.label5.TabIndex = 31;
            this.label5.Text = "Lon";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(70, 7);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(22, 13);
            this.label7.TabIndex = 30;
            this.label7.Text = "Lat";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(3, 104);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(68, 13);
            this.label11.TabIndex = 26;
            this.label11.Text = "WGS Format";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 78);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(45, 13);
            this.label10.TabIndex = 27;
            this.label10.Text = "WGS84";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 26);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 13);
            this.label8.TabIndex = 28;
            this.label8.Text = "ETRSFIN35";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.cbArchived);
            this.tabPage3.Controls.Add(this.cbAvailable);
            this.tabPage3.Controls.Add(this.label19);
            this.tabPage3.Controls.Add(this.tbTerrain);
            this.tabPage3.Controls.Add(this.tbDifficulty);
            this.tabPage3.Controls.Add(this.label18);
            this.tabPage3.Controls.Add(this.tbState);
            this.tabPage3.Controls.Add(this.label21);
            this.tabPage3.Controls.Add(this.tbCountry);
            this.tabPage3.Controls.Add(this.label20);
            this.tabPage3.Controls.Add(this.tbContainer);
            this.tabPage3.Controls.Add(this.label17);
            this.tabPage3.Controls.Add(this.tbGeoType);
            this.tabPage3.Controls.Add(this.label16);
            this.tabPage3.Controls.Add(this.tbOwnerId);
            this.tabPage3.Controls.Add(this.tbOwnerName);
            this.tabPage3.Controls.Add(this.label15);
            this.tabPage3.Controls.Add(this.tbPlacedBy);
            this.tabPage3.Controls.Add(this.label14);
            this.tabPage3.Controls.Add(this.tbGeoName);
            this.tabPage3.Controls.Add(this.label13);
            this.tabPage3.Controls.Add(this.tbGeoId);
            this.tabPage3.Controls.Add(this.label4);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(295, 295);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Geocache 1";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // cbArchived
            // 
            this.cbArchived.AutoSize = true;
            this.cbArchived.Location = new System.Drawing.Point(220, 14);
            this.cbArchived.Name = "cbArchived";
            this.cbArchived.Size = new System.Drawing.Size(68, 17);
            this.cbArchived.TabIndex = 2;
            this.cbArchived.Text = "Archived";
            this.cbArchived.UseVisualStyleBackColor = true;
            // 
            // cbAvailable
            // 
            this.cbAvailable.AutoSize = true;
            this.cbAvailable.Location = new System.Drawing.Point(145, 14);
            this.cbAvailable.Name = "cbAvailable";
            this.cbAvailable.Size = new System.Drawing.Size(69, 17);
            this.cbAvailable.TabIndex = 2;
            this.cbAvailable.Text = "Available";
            this.cbAvailable.UseVisualStyleBackColor = true;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(125, 171);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(40, 13);
            this.label19.TabIndex = 0;
            this.label19.Text = "Terrain";
            // 
            // tbTerrain
            // 
            this.tbTerrain.Location = new System.Drawing.Point(178, 168);
            this.tbTerrain.Name = "tbTerrain";
            this.tbTerrain.Size = new System.Drawing.Size(36, 20);
            this.tbTerrain.TabIndex = 1;
            // 
            // tbDifficulty
            // 
            this.tbDifficulty.Location = new System.Drawing.Point(64, 168);
            this.tbDifficulty.Name = "tbDifficulty";
            this.tbDifficulty.Size = new System.Drawing.Size(36, 20);
            this.tbDifficulty.TabIndex = 1;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(6, 171);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(47, 13);
            this.label18.TabIndex = 0;
            this.label18.Text = "Difficulty";
            // 
            // tbState
            // 
            this.tbState.Location = new System.Drawing.Point(64, 220);
            this.tbState.Name = "tbState";
            this.tbState.Size = new System.Drawing.Size(150, 20);
            this.tbState.TabIndex = 1;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(6, 223);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(32, 13);
            this.label21.TabIndex = 0;
            this.label21.Text = "State";
            // 
            // tbCountry
            // 
            this.tbCountry.Location = new System.Drawing.Point(64, 194);
            this.tbCountry.Name = "tbCountry";
            this.tbCountry.Size = new System.Drawing.Size(150, 20);
            this.tbCountry.TabIndex = 1;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(6, 197);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(43, 13);
            this.label20.TabIndex = 0;
            this.label20.Text = "Country";
            // 
            // tbContainer
            // 
            this.tbContainer.Location = new System.Drawing.Point(64, 142);
            this.tbContainer.Name = "tbContainer";
            this.tbContainer.Size = new System.Drawing.Size(150, 20);
            this.tbContainer.TabIndex = 1;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 145);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(52, 13);
            this.label17.TabIndex = 0;
            this.label17.Text = "Container";
            // 
            // tbGeoType
            // 
            this.tbGeoType.Location = new System.Drawing.Point(64, 116);
            this.tbGeoType.Name = "tbGeoType";
            this.tbGeoType.Size = new System.Drawing.Size(150, 20);
            this.tbGeoType.TabIndex = 1;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 119);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(31, 13);
            this.label16.TabIndex = 0;
            this.label16.Text = "Type";
            // 
            // tbOwnerId
            // 
            this.tbOwnerId.Location = new System.Drawing.Point(64, 90);
            this.tbOwnerId.Name = "tbOwnerId";
            this.tbOwnerId.Size = new System.Drawing.Size(69, 20);
            this.tbOwnerId.TabIndex = 1;
            // 
            // tbOwnerName
            // 
            this.tbOwnerName.Location = new System.Drawing.Point(145, 90);
            this.tbOwnerName.Name = "tbOwnerName";
            this.tbOwnerName.Size = new System.Drawing.Size(69, 20);
            this.tbOwnerName.TabIndex = 1;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 93);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(38, 13);
            this.label15.TabIndex = 0;
            this.label15.Text = "Owner";
            // 
            // tbPlacedBy
            // 
            this.tbPlacedBy.Location = new System.Drawing.Point(64, 64);
            this.tbPlacedBy.Name = "tbPlacedBy";
            this.tbPlacedBy.Size = new System.Drawing.Size(150, 20);
            this.tbPlacedBy.TabIndex = 1;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 67);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(55, 13);
            this.label14.TabIndex = 0;
            this.label14.Text = "Placed By";
            // 
            // tbGeoName
            // 
            this.tbGeoName.Location = new System.Drawing.Point(64, 38);
            this.tbGeoName.Name = "tbGeoName";
            this.tbGeoName.Size = new System.Drawing.Size(150, 20);
            this.tbGeoName.TabIndex = 1;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 41);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(35, 13);
            this.label13.TabIndex = 0;
            this.label13.Text = "Name";
            // 
            // tbGeoId
            // 
            this.tbGeoId.Location = new System.Drawing.Point(64, 11);
            this.tbGeoId.Name = "tbGeoId";
            this.tbGeoId.Size = new System.Drawing.Size(69, 20);
            this.tbGeoId.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(18, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "ID";
            this.label4.Click += new System.EventHandler(this.OnGotoGeocacheHome);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.btnFetchDesc);
            this.tabPage4.Controls.Add(this.cbShortDescIsHtml);
            this.tabPage4.Controls.Add(this.cbLongDescIsHtml);
            this.tabPage4.Controls.Add(this.cbEncypted);
            this.tabPage4.Controls.Add(this.tbLongDesc);
            this.tabPage4.Controls.Add(this.label23);
            this.tabPage4.Controls.Add(this.tbHints);
            this.tabPage4.Controls.Add(this.label24);
            this.tabPage4.Controls.Add(this.tbShortDesc);
            this.tabPage4.Controls.Add(this.label22);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(295, 295);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Geocache 2";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // btnFetchDesc
            // 
            this.btnFetchDesc.Location = new System.Drawing.Point(12, 260);
            this.btnFetchDesc.Name = "btnFetchDesc";
            this.btnFetchDesc.Size = new System.Drawing.Size(206, 29);
            this.btnFetchDesc.TabIndex = 4;
            this.btnFetchDesc.Text = "Fetch this data from Geocaching";
            this.btnFetchDesc.UseVisualStyleBackColor = true;
            this.btnFetchDesc.Click += new System.EventHandler(this.OnFetchGeoData);
            // 
            // cbShortDescIsHtml
            // 
            this.cbShortDescIsHtml.AutoSize = true;
            this.cbShortDescIsHtml.Location = new System.Drawing.Point(100, 3);
            this.cbShortDescIsHtml.Name = "cbShortDescIsHtml";
            this.cbShortDescIsHtml.Size = new System.Drawing.Size(58, 17);
            this.cbShortDescIsHtml.TabIndex = 3;
            this.cbShortDescIsHtml.Text = "Is Html";
            this.cbShortDescIsHtml.UseVisualStyleBackColor = true;
            // 
            // cbLongDescIsHtml
            // 
            this.cbLongDescIsHtml.AutoSize = true;
            this.cbLongDescIsHtml.Location = new System.Drawing.Point(100, 78);
            this.cbLongDescIsHtml.Name = "cbLongDescIsHtml";
            this.cbLongDescIsHtml.Size = new System.Drawing.Size(58, 17);
            this.cbLongDescIsHtml.TabIndex = 3;
            this.cbLongDescIsHtml.Text = "Is Html";
            this.cbLongDescIsHtml.UseVisualStyleBackColor = true;
            // 
            // cbEncypted
            // 
            this.cbEncypted.AutoSize = true;
            this.cbEncypted.Checked = true;
            this.cbEncypted.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbEncypted.Location = new System.Drawing.Point(100, 182);
            this.cbEncypted.Name = "cbEncypted";
            this.cbEncypted.Size = new System.Drawing.Size(74, 17);
            this.cbEncypted.TabIndex = 2;
            this.cbEncypted.Text = "Encrypted";
            this.cbEncypted.UseVisualStyleBackColor = true;
            this.cbEncypted.CheckedChanged += new System.EventHandler(this.OnROT13);
            // 
            // tbLongDesc
            // 
            this.tbLongDesc.Location = new System.Drawing.Point(9, 101);
            this.tbLongDesc.Multiline = true;
            this.tbLongDesc.Name = "tbLongDesc";
            this.tbLongDesc.Size = new System.Drawing.Size(280, 75);
            this.tbLongDesc.TabIndex = 1;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(6, 79);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(87, 13);
            this.label23.TabIndex = 0;
            this.label23.Text = "Long Description";
            // 
            // tbHints
            // 
            this.tbHints.Location = new System.Drawing.Point(9, 205);
            this.tbHints.Multiline = true;
            this.tbHints.Name = "tbHints";
            this.tbHints.Size = new System.Drawing.Size(280, 49);
            this.tbHints.TabIndex = 1;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(9, 182);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(31, 13);
            this.label24.TabIndex = 0;
            this.label24.Text = "Hints";
            // 
            // tbShortDesc
            // 
            this.tbShortDesc.Location = new System.Drawing.Point(9, 23);
            this.tbShortDesc.Multiline = true;
            this.tbShortDesc.Name = "tbShortDesc";
            this.tbShortDesc.Size = new System.Drawing.Size(280, 49);
            this.tbShortDesc.TabIndex = 1;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(6, 3);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(88, 13);
            this.label22.TabIndex = 0;
            this.label22.Text = "Short Description";
            // 
            // PointEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "PointEditor";
            this.Size = new System.Drawing.Size(306, 325);
            this.Load += new System.EventHandler(this.OnLoad);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSymbol)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.ResumeLayout(false);

        }
    }

}
