/*
 * A tool window that shows one map point in an embedded PointEditor, with a Close button. The
 * constructor builds the controls and passes the map form to the editor; SetPoint then loads a
 * point and fills all three coordinate views.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MapTo {
  public class PointEditFrm : System.Windows.Forms.Form {
    private Button button2;
    public PointEditor pointEditor;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    public PointEditFrm(MapForm mapForm) {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      // This must follow InitializeComponent, because that call creates pointEditor.
      pointEditor.Init(mapForm);
    }
    public void SetPoint(MapPoint p) {
      // FillCoordinates takes no point, so it runs after FillData has loaded p into the editor.
      pointEditor.FillData(p);
      pointEditor.FillCoordinates(true,true,true);
    }

    private void button2_Click(object sender, EventArgs e) {
      // Only closes the window; nothing is written back into the point here.
      Close();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing) {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }
    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PointEditFrm));
            this.button2 = new System.Windows.Forms.Button();
            this.pointEditor = new MapTo.PointEditor();
            this.SuspendLayout();
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(253, 298);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "Close";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // pointEditor
            // 
            this.pointEditor.Location = new System.Drawing.Point(12, 12);
            this.pointEditor.Name = "pe";
            this.pointEditor.Size = new System.Drawing.Size(316, 280);
            this.pointEditor.TabIndex = 0;
            // 
            // PointEditFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(337, 331);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.pointEditor);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PointEditFrm";
            this.Text = "PointEditFrm";
            this.ResumeLayout(false);

    }
    #endregion
  }
}
