using System;
using System.Windows.Forms;

namespace RoadrunnerIFApp
{
    public partial class NewEventSetDlg : Form
    {
        /// <summary>
        /// Holds the text box's text once OK is pressed.
        /// </summary>
        public string name = "";

        public NewEventSetDlg()
        {
            InitializeComponent();
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            name = nameTB.Text;
        }
    }
}
