/*
 * A two-click distance tool: a map form is supplied through Init and then sets FirstPoint and
 * SecondPoint, and each setter converts the stored map coordinates to screen pixels, updates the
 * prompt and refreshes the map. SecondPoint also writes the straight-line distance, divided by
 * 1000, into txtLength. New and Close first pass the pair to the map when the checkbox is ticked.
 */
namespace MapTo
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class FrmMeasure : Form
    {
        /// <summary>
        /// Init must set this before any point setter or BuildScreenMeasure runs, since they
        /// dereference it.
        /// </summary>
        private MapForm mapFrm;
        private MapPoint firstPoint;
        private MapPoint secondPoint;
        public Point firstScreenPt = Point.Empty;
        public Point secondScreenPt = Point.Empty;

        public FrmMeasure()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Only points that are set are converted, so an unset point keeps its previous screen
        /// value.
        /// </summary>
        public void BuildScreenMeasure()
        {
            if (this.firstPoint != null)
            {
                this.firstScreenPt = this.mapFrm.settings.GetProdScale().ToScreen(this.firstPoint.Pt);
            }
            if (this.secondPoint != null)
            {
                this.secondScreenPt = this.mapFrm.settings.GetProdScale().ToScreen(this.secondPoint.Pt);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (this.cbSaveToMap.Checked)
            {
                this.SaveToMap();
            }
            base.Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            if (this.cbSaveToMap.Checked)
            {
                this.SaveToMap();
            }
            // Saving comes first because SaveToMap needs both points before they are cleared.
            this.firstPoint = null;
            this.secondPoint = null;
            this.firstScreenPt = Point.Empty;
            this.secondScreenPt = Point.Empty;
            this.lblInfo.Text = "Click first point";
        }

        public MapPoint FirstPoint
        {
            get => 
                this.firstPoint;
            set
            {
                // Clearing the second point makes a new first click start a fresh measurement.
                this.secondPoint = null;
                this.firstPoint = value;
                this.BuildScreenMeasure();
                this.lblInfo.Text = "Click second point";
                this.mapFrm.Refresh();
            }
        }

        public void Init(MapForm frm)
        {
            this.mapFrm = frm;
        }

        private void SaveToMap()
        {
            if ((this.firstPoint != null) && (this.secondPoint != null))
            {
                this.mapFrm.AddMeasure(this.firstPoint, this.secondPoint, this.txtLength.Text);
            }
        }

        public MapPoint SecondPoint
        {
            get => 
                this.secondPoint;
            set
            {
                this.secondPoint = value;
                this.BuildScreenMeasure();
                this.lblInfo.Text = "Measure ready";
                // FirstPoint must already be set; e.g. (0,0) to (3000,4000) gives 5000/1000 = 5.
                double d = Math.Sqrt(Math.Pow(this.firstPoint.Pt.X - this.secondPoint.Pt.X, 2.0) + Math.Pow(this.firstPoint.Pt.Y - this.secondPoint.Pt.Y, 2.0)) / 1000.0;
                // "0.##" keeps at most two decimals: 1.234 shows "1.23", 5.0 shows "5".
                this.txtLength.Text = $"{d:0.##}";
                this.mapFrm.Refresh();
            }
        }
    }
}
