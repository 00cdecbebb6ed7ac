using System;
using System.Reflection;
using System.Windows.Forms;

namespace MapTo
{
    /// <summary>
    /// The program's title, version and copyright, from its assembly attributes.
    /// </summary>
    public partial class About : System.Windows.Forms.Form
    {
        public About()
        {
            InitializeComponent();
            Assembly assembly = typeof(About).Assembly;
            AssemblyTitleAttribute title = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute));
            AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute));
            lblTitle.Text = title.Title;
            lblVersion.Text = "Version " + assembly.GetName().Version;
            lblCopyright.Text = copyright.Copyright;
            Text = "About " + title.Title;
        }

        private void OnOk(object sender, EventArgs e)
        {
            // Setting DialogResult before Close hands OK back to a ShowDialog caller.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
