namespace MapTo
{
    partial class GotoFrm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tbNorth = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbEast = new System.Windows.Forms.TextBox();
            this.btnGotoCoordinates = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.tbStreet = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbCity = new System.Windows.Forms.TextBox();
            this.btnGotoAddress = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "North";
            // 
            // tbNorth
            // 
            this.tbNorth.Location = new System.Drawing.Point(60, 12);
            this.tbNorth.Name = "tbNorth";
            this.tbNorth.Size = new System.Drawing.Size(90, 20);
            this.tbNorth.TabIndex = 1;
            this.tbNorth.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(160, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(28, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "East";
            // 
            // tbEast
            // 
            this.tbEast.Location = new System.Drawing.Point(195, 12);
            this.tbEast.Name = "tbEast";
            this.tbEast.Size = new System.Drawing.Size(90, 20);
            this.tbEast.TabIndex = 3;
            this.tbEast.Text = "";
            // 
            // btnGotoCoordinates
            // 
            this.btnGotoCoordinates.Location = new System.Drawing.Point(291, 10);
            this.btnGotoCoordinates.Name = "btnGotoCoordinates";
            this.btnGotoCoordinates.Size = new System.Drawing.Size(75, 23);
            this.btnGotoCoordinates.TabIndex = 4;
            this.btnGotoCoordinates.Text = "Goto";
            this.btnGotoCoordinates.Click += new System.EventHandler(this.OnGotoCoordinates);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Street";
            // 
            // tbStreet
            // 
            this.tbStreet.Location = new System.Drawing.Point(60, 44);
            this.tbStreet.Name = "tbStreet";
            this.tbStreet.Size = new System.Drawing.Size(90, 20);
            this.tbStreet.TabIndex = 6;
            this.tbStreet.Text = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(160, 47);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(24, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "City";
            // 
            // tbCity
            // 
            this.tbCity.Location = new System.Drawing.Point(195, 44);
            this.tbCity.Name = "tbCity";
            this.tbCity.Size = new System.Drawing.Size(90, 20);
            this.tbCity.TabIndex = 8;
            this.tbCity.Text = "";
            // 
            // btnGotoAddress
            // 
            this.btnGotoAddress.Location = new System.Drawing.Point(291, 42);
            this.btnGotoAddress.Name = "btnGotoAddress";
            this.btnGotoAddress.Size = new System.Drawing.Size(75, 23);
            this.btnGotoAddress.TabIndex = 9;
            this.btnGotoAddress.Text = "Find";
            this.btnGotoAddress.Click += new System.EventHandler(this.OnGotoAddress);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(291, 76);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 10;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.OnClose);
            // 
            // GotoFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(378, 110);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbNorth);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbEast);
            this.Controls.Add(this.btnGotoCoordinates);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbStreet);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbCity);
            this.Controls.Add(this.btnGotoAddress);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "GotoFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Goto";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbNorth;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbEast;
        private System.Windows.Forms.Button btnGotoCoordinates;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbStreet;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbCity;
        private System.Windows.Forms.Button btnGotoAddress;
        private System.Windows.Forms.Button btnClose;
    }
}
