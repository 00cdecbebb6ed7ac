/*
 * A user control that pairs a "Color" label with a drop-down list of sixteen fixed color names and
 * reports the chosen color. The constructor fills the list, and OnLoad picks a default when
 * nothing is selected. Each change of the selected index, whether made by the user or by SetColor,
 * runs OnColorChanged, which turns the selected name into a Color with Color.FromName and passes
 * it to ColorChanged subscribers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MapTo
{
    public delegate void ColorChangedEventHandler(object sender, ColorChangedEventArgs e);
    public partial class ColorControl : UserControl
    {
        #region Constructors

        public ColorControl()
        {
            InitializeComponent();
            // The list is cleared first so that the order set here decides the indices; index 10
            // is "Green", which OnLoad and SetColor both use as the default.
            cbColor.Items.Clear();
            cbColor.Items.Add("Black");
            cbColor.Items.Add("DarkRed");
            cbColor.Items.Add("DarkGreen");
            cbColor.Items.Add("Orange");
            cbColor.Items.Add("DarkBlue");
            cbColor.Items.Add("DarkMagenta");
            cbColor.Items.Add("DarkCyan");
            cbColor.Items.Add("LightGray");
            cbColor.Items.Add("DarkGray");
            cbColor.Items.Add("Red");
            cbColor.Items.Add("Green");
            cbColor.Items.Add("Yellow");
            cbColor.Items.Add("Blue");
            cbColor.Items.Add("Magenta");
            cbColor.Items.Add("Cyan");
            cbColor.Items.Add("White");
        }

        #endregion

        #region Events

        public event ColorChangedEventHandler ColorChanged;

        #endregion

        #region Event Implementations

        private void OnLoad(object sender, EventArgs e)
        {
            // Only an empty selection is replaced, so a color chosen by SetColor before the
            // control loads is kept.
            if (cbColor.SelectedIndex == -1 && cbColor.Items.Count > 10)
                cbColor.SelectedIndex = 10;
        }

        #endregion

        #region Public Methods

        public Color GetColor()
        {
            return Color.FromName((string)cbColor.SelectedItem);
        }

        public string GetColorName()
        {
            return (string)cbColor.SelectedItem;
        }

        /// <summary>
        /// This falls back to index 10 when no entry matches. Matching uses Color.Name, so a color
        /// built from ARGB values (its name is hex text) or one not in the list selects "Green".
        /// The index is set once, so ColorChanged tells only the color that is set.
        /// </summary>
        public void SetColor(Color c)
        {
            int index = 0;
            string name = c.Name;
            foreach (string n in cbColor.Items)
            {
                if (n == name)
                {
                    break;
                }
                index++;
            }
            // Worked example: Color.Red has the Name "Red" and stops the loop at index 9, while an
            // unmatched name leaves index at Items.Count, which is 16, so 10 is used instead.
            cbColor.SelectedIndex = index < cbColor.Items.Count ? index : 10;
        }

        #endregion

        #region UI Events

        private void OnColorChanged(object sender, EventArgs e)
        {
            ColorChangedEventArgs args = new ColorChangedEventArgs();
            args.newColor = GetColor();
            if (ColorChanged != null)
                ColorChanged.Invoke(this, args);
        }

        #endregion
    }
    public class ColorChangedEventArgs : EventArgs
    {
        public Color newColor = Color.Empty;
    }
}
