namespace MapTo
{
    partial class SettingsForm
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
            this.tbCacheDir = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cbMapService = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.clbLayers = new System.Windows.Forms.CheckedListBox();
            this.cbAutoFetch = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.nudTrackWidth = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.nudOpacity = new System.Windows.Forms.NumericUpDown();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudTrackWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOpacity)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Map cache folder";
            // 
            // tbCacheDir
            // 
            this.tbCacheDir.Location = new System.Drawing.Point(120, 12);
            this.tbCacheDir.Name = "tbCacheDir";
            this.tbCacheDir.Size = new System.Drawing.Size(220, 20);
            this.tbCacheDir.TabIndex = 1;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(346, 10);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "Browse..";
            this.btnBrowse.Click += new System.EventHandler(this.OnBrowse);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Map service";
            // 
            // cbMapService
            // 
            this.cbMapService.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMapService.Location = new System.Drawing.Point(120, 41);
            this.cbMapService.Name = "cbMapService";
            this.cbMapService.Size = new System.Drawing.Size(220, 21);
            this.cbMapService.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Layers";
            // 
            // clbLayers
            // 
            this.clbLayers.CheckOnClick = true;
            this.clbLayers.Location = new System.Drawing.Point(120, 70);
            this.clbLayers.Name = "clbLayers";
            this.clbLayers.Size = new System.Drawing.Size(220, 154);
            this.clbLayers.TabIndex = 6;
            // 
            // cbAutoFetch
            // 
            this.cbAutoFetch.AutoSize = true;
            this.cbAutoFetch.Location = new System.Drawing.Point(120, 234);
            this.cbAutoFetch.Name = "cbAutoFetch";
            this.cbAutoFetch.Size = new System.Drawing.Size(76, 17);
            this.cbAutoFetch.TabIndex = 7;
            this.cbAutoFetch.Text = "Auto Fetch";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 263);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Track width";
            // 
            // nudTrackWidth
            // 
            this.nudTrackWidth.Location = new System.Drawing.Point(120, 261);
            this.nudTrackWidth.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.nudTrackWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudTrackWidth.Name = "nudTrackWidth";
            this.nudTrackWidth.Size = new System.Drawing.Size(60, 20);
            this.nudTrackWidth.TabIndex = 9;
            this.nudTrackWidth.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 291);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(76, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Track opacity";
            // 
            // nudOpacity
            // 
            this.nudOpacity.Location = new System.Drawing.Point(120, 289);
            this.nudOpacity.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudOpacity.Name = "nudOpacity";
            this.nudOpacity.Size = new System.Drawing.Size(60, 20);
            this.nudOpacity.TabIndex = 11;
            this.nudOpacity.Value = new decimal(new int[] { 128, 0, 0, 0 });
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(265, 325);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 12;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.OnOk);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(346, 325);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.OnCancel);
            // 
            // SettingsForm
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(433, 360);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbCacheDir);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbMapService);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.clbLayers);
            this.Controls.Add(this.cbAutoFetch);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.nudTrackWidth);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.nudOpacity);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            ((System.ComponentModel.ISupportInitialize)(this.nudTrackWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOpacity)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbCacheDir;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbMapService;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckedListBox clbLayers;
        private System.Windows.Forms.CheckBox cbAutoFetch;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown nudTrackWidth;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown nudOpacity;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
