namespace MapTo
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class FrmMeasure
    {
        private IContainer components;
        private Label lblInfo;
        private Label label2;
        private Label label3;
        private Button btnClose;
        private Button btnNew;
        public TextBox txtLength;
        private CheckBox cbSaveToMap;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(FrmMeasure));
            this.lblInfo = new Label();
            this.label2 = new Label();
            this.txtLength = new TextBox();
            this.label3 = new Label();
            this.btnClose = new Button();
            this.btnNew = new Button();
            this.cbSaveToMap = new CheckBox();
            base.SuspendLayout();
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new Point(12, 9);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(0x4b, 13);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "Click first point";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 0x22);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x3b, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Distance is";
            this.txtLength.Location = new Point(0x4d, 0x1f);
            this.txtLength.Name = "txtLength";
            this.txtLength.ReadOnly = true;
            this.txtLength.Size = new Size(0x54, 20);
            this.txtLength.TabIndex = 1;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(0xa7, 0x22);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x15, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "km";
            this.btnClose.Location = new Point(0x71, 0x5f);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(0x4b, 0x17);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.button1_Click);
            this.btnNew.Location = new Point(0x71, 0x42);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new Size(0x4b, 0x17);
            this.btnNew.TabIndex = 4;
            this.btnNew.Text = "New";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.button2_Click);
            this.cbSaveToMap.AutoSize = true;
            this.cbSaveToMap.Location = new Point(15, 70);
            this.cbSaveToMap.Name = "cbSaveToMap";
            this.cbSaveToMap.Size = new Size(0x5b, 0x11);
            this.cbSaveToMap.TabIndex = 5;
            this.cbSaveToMap.Text = "Save To Map";
            this.cbSaveToMap.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0xcd, 0x85);
            base.Controls.Add(this.cbSaveToMap);
            base.Controls.Add(this.btnNew);
            base.Controls.Add(this.btnClose);
            base.Controls.Add(this.txtLength);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.lblInfo);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Icon = (System.Drawing.Icon) manager.GetObject("$this.Icon");
            base.Name = "FrmMeasure";
            this.Text = "Measure";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
