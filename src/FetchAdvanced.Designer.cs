namespace MapTo
{
    partial class FetchAdvanced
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
            this.cbScale = new System.Windows.Forms.ComboBox();
            this.cbRefetchAll = new System.Windows.Forms.CheckBox();
            this.pbLevel = new System.Windows.Forms.ProgressBar();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnShowStatus = new System.Windows.Forms.Button();
            this.btnClearStatus = new System.Windows.Forms.Button();
            this.btnFetch = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Scale";
            // 
            // cbScale
            // 
            this.cbScale.Location = new System.Drawing.Point(60, 12);
            this.cbScale.Name = "cbScale";
            this.cbScale.Size = new System.Drawing.Size(120, 21);
            this.cbScale.TabIndex = 1;
            // 
            // cbRefetchAll
            // 
            this.cbRefetchAll.Location = new System.Drawing.Point(190, 13);
            this.cbRefetchAll.Name = "cbRefetchAll";
            this.cbRefetchAll.Size = new System.Drawing.Size(90, 17);
            this.cbRefetchAll.TabIndex = 2;
            this.cbRefetchAll.Text = "Refetch all";
            // 
            // pbLevel
            // 
            this.pbLevel.Location = new System.Drawing.Point(12, 44);
            this.pbLevel.Name = "pbLevel";
            this.pbLevel.Size = new System.Drawing.Size(268, 18);
            this.pbLevel.TabIndex = 3;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 70);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(10, 13);
            this.lblStatus.TabIndex = 4;
            this.lblStatus.Text = "";
            // 
            // btnShowStatus
            // 
            this.btnShowStatus.Location = new System.Drawing.Point(12, 94);
            this.btnShowStatus.Name = "btnShowStatus";
            this.btnShowStatus.Size = new System.Drawing.Size(85, 23);
            this.btnShowStatus.TabIndex = 5;
            this.btnShowStatus.Text = "Show status";
            this.btnShowStatus.Click += new System.EventHandler(this.OnShowStatus);
            // 
            // btnClearStatus
            // 
            this.btnClearStatus.Location = new System.Drawing.Point(103, 94);
            this.btnClearStatus.Name = "btnClearStatus";
            this.btnClearStatus.Size = new System.Drawing.Size(85, 23);
            this.btnClearStatus.TabIndex = 6;
            this.btnClearStatus.Text = "Clear status";
            this.btnClearStatus.Click += new System.EventHandler(this.OnClearStatus);
            // 
            // btnFetch
            // 
            this.btnFetch.Location = new System.Drawing.Point(12, 123);
            this.btnFetch.Name = "btnFetch";
            this.btnFetch.Size = new System.Drawing.Size(85, 23);
            this.btnFetch.TabIndex = 7;
            this.btnFetch.Text = "Fetch";
            this.btnFetch.Click += new System.EventHandler(this.OnFetch);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(103, 123);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.OnCancel);
            // 
            // FetchAdvanced
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 158);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbScale);
            this.Controls.Add(this.cbRefetchAll);
            this.Controls.Add(this.pbLevel);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnShowStatus);
            this.Controls.Add(this.btnClearStatus);
            this.Controls.Add(this.btnFetch);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FetchAdvanced";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Multi-Level Fetch";
            this.cbScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbScale;
        private System.Windows.Forms.CheckBox cbRefetchAll;
        private System.Windows.Forms.ProgressBar pbLevel;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnShowStatus;
        private System.Windows.Forms.Button btnClearStatus;
        private System.Windows.Forms.Button btnFetch;
        private System.Windows.Forms.Button btnCancel;
    }
}
