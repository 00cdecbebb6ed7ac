using System.Windows.Forms;

namespace MapTo
{
    public partial class FetchAdvanced : Form
    {
        public bool CancelPending { get; set; }

        public FetchAdvanced(MapForm form)
        {
        }

        public void SetLevelProgress(int current, int total)
        {
        }

        public void UpdateLevelProgress(int current)
        {
        }
    }
}
