namespace MapTo
{
	partial class TrackEditor
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lvPoints = new System.Windows.Forms.ListView();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.tbName = new System.Windows.Forms.TextBox();
			this.btnUndo = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.tbDist = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.tbNoPoints = new System.Windows.Forms.TextBox();
			this.colorControl1 = new ColorControl();
			this.SuspendLayout();
			// 
			// lvPoints
			// 
			this.lvPoints.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
				| System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.lvPoints.Location = new System.Drawing.Point( 11, 37 );
			this.lvPoints.Name = "lvPoints";
			this.lvPoints.Size = new System.Drawing.Size( 495, 105 );
			this.lvPoints.TabIndex = 1;
			this.lvPoints.UseCompatibleStateImageBehavior = false;
			this.lvPoints.SelectedIndexChanged += new System.EventHandler( this.OnSelChanged );
			this.lvPoints.DoubleClick += new System.EventHandler( this.OnPointDetails );
			this.lvPoints.FullRowSelect = true;
			this.lvPoints.HideSelection = false;
			this.lvPoints.MultiSelect = false;
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.btnOk.Location = new System.Drawing.Point( 355, 177 );
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size( 75, 23 );
			this.btnOk.TabIndex = 7;
			this.btnOk.Text = "Ok";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler( this.OnOk );
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.btnCancel.Location = new System.Drawing.Point( 431, 177 );
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size( 75, 23 );
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler( this.OnCancel );
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point( 14, 17 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 35, 13 );
			this.label1.TabIndex = 2;
			this.label1.Text = "Name";
			// 
			// tbName
			// 
			this.tbName.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.tbName.Location = new System.Drawing.Point( 55, 12 );
			this.tbName.Name = "tbName";
			this.tbName.Size = new System.Drawing.Size( 248, 20 );
			this.tbName.TabIndex = 0;
			// 
			// btnUndo
			// 
			this.btnUndo.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
			this.btnUndo.Location = new System.Drawing.Point( 11, 148 );
			this.btnUndo.Name = "btnUndo";
			this.btnUndo.Size = new System.Drawing.Size( 75, 23 );
			this.btnUndo.TabIndex = 2;
			this.btnUndo.Text = "Undo";
			this.btnUndo.UseVisualStyleBackColor = true;
			this.btnUndo.Click += new System.EventHandler( this.OnUndo );
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
			this.btnDelete.Location = new System.Drawing.Point( 92, 148 );
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size( 75, 23 );
			this.btnDelete.TabIndex = 3;
			this.btnDelete.Text = "Delete";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler( this.OnDeletePoint );
			// 
			// label2
			// 
			this.label2.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point( 8, 182 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 67, 13 );
			this.label2.TabIndex = 7;
			this.label2.Text = "Track length";
			// 
			// tbDist
			// 
			this.tbDist.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
			this.tbDist.Location = new System.Drawing.Point( 81, 179 );
			this.tbDist.Name = "tbDist";
			this.tbDist.ReadOnly = true;
			this.tbDist.Size = new System.Drawing.Size( 63, 20 );
			this.tbDist.TabIndex = 8;
			// 
			// label3
			// 
			this.label3.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point( 150, 182 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 21, 13 );
			this.label3.TabIndex = 9;
			this.label3.Text = "km";
			// 
			// label4
			// 
			this.label4.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point( 207, 182 );
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size( 36, 13 );
			this.label4.TabIndex = 11;
			this.label4.Text = "Points";
			// 
			// tbNoPoints
			// 
			this.tbNoPoints.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.tbNoPoints.Location = new System.Drawing.Point( 249, 179 );
			this.tbNoPoints.Name = "tbNoPoints";
			this.tbNoPoints.ReadOnly = true;
			this.tbNoPoints.Size = new System.Drawing.Size( 63, 20 );
			this.tbNoPoints.TabIndex = 10;
			// 
			// colorControl1
			// 
			this.colorControl1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.colorControl1.Location = new System.Drawing.Point( 379, 4 );
			this.colorControl1.Name = "colorControl1";
			this.colorControl1.Size = new System.Drawing.Size( 127, 28 );
			this.colorControl1.TabIndex = 12;
			this.colorControl1.ColorChanged += new ColorChangedEventHandler( this.OnColorChanged );
			// 
			// TrackEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 518, 206 );
			this.Controls.Add( this.colorControl1 );
			this.Controls.Add( this.label4 );
			this.Controls.Add( this.tbNoPoints );
			this.Controls.Add( this.label3 );
			this.Controls.Add( this.tbDist );
			this.Controls.Add( this.label2 );
			this.Controls.Add( this.btnDelete );
			this.Controls.Add( this.btnUndo );
			this.Controls.Add( this.tbName );
			this.Controls.Add( this.label1 );
			this.Controls.Add( this.btnCancel );
			this.Controls.Add( this.btnOk );
			this.Controls.Add( this.lvPoints );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "TrackEditor";
			this.Text = "Edit Route/Track";
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		private System.Windows.Forms.ListView lvPoints;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tbName;
		private System.Windows.Forms.Button btnUndo;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox tbDist;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox tbNoPoints;
		private ColorControl colorControl1;
	}
}
