/*
 * Confirmation dialog: Quit returns DialogResult.OK and Cancel returns DialogResult.Cancel.
 */
using System.Windows.Forms;

namespace RoadrunnerIFApp
{
    public partial class ClosingDlg : Form
    {
        public ClosingDlg()
        {
            InitializeComponent();
        }

      
    }
}
