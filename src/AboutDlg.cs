/*
 * Shows a fixed, read-only list of release notes and keeps focus on the Close button, whose Cancel
 * dialog result closes the form.
 */
using System;
using System.Windows.Forms;

namespace RoadrunnerIFApp
{
    public partial class AboutDlg : Form
    {
        public AboutDlg()
        {
            InitializeComponent();

            // The first assignment replaces any designer text and each later line appends, so
            // releases appear newest first, separated by a blank line, and the last entry ends
            // with a single newline.
            textBox.Text = "Release 3.0.2.0" + Environment.NewLine;
            textBox.Text += "- Changed click area for programming window" + Environment.NewLine + Environment.NewLine;
            textBox.Text += "Release 3.0.1.9" + Environment.NewLine;
            textBox.Text += "- Fixed repeater connection problem" + Environment.NewLine + Environment.NewLine;
            textBox.Text += "Release 3.0.1.8" + Environment.NewLine;
            textBox.Text += "- Corrected company name" + Environment.NewLine + Environment.NewLine;
            textBox.Text += "Release 3.0.1.7" + Environment.NewLine;
            textBox.Text += "- Changed FIDI chip string for PCIF and Repeater" + Environment.NewLine;
            textBox.Text += "- Change repeater programming functionality" + Environment.NewLine + Environment.NewLine;
            textBox.Text += "Release 3.0.1.6" + Environment.NewLine;
            textBox.Text += "- Made programming bug fix" + Environment.NewLine + Environment.NewLine;
            textBox.Text += "Release 3.0.1.5" + Environment.NewLine;
            textBox.Text += "- Added scoreboard programming" + Environment.NewLine;
            textBox.Text += "- Made some formatting changes" + Environment.NewLine + Environment.NewLine;
            textBox.Text += "Release 3.0.1.4" + Environment.NewLine;
            textBox.Text += "- Initial RoadRunner Release" + Environment.NewLine;
        }

        /// <summary>
        /// Activated fires every time the form becomes active, not only on first show, so focus
        /// returns to Close each time and Enter or Space dismisses it.
        /// </summary>
        private void AboutDlg_Activated(object sender, EventArgs e)
        {
            closeBtn.Focus();
        }

    }
}
