/*
 * Edits the names of events 1 to 250 within the currently selected event set and lets the user
 * create, rename, remove and switch event sets. All data lives in the static EventSets, and each
 * change reloads the combo box and grid from it. The combo box's item order matches
 * EventSets.eventSets, so its selected index is used directly as the set index.
 */
using System;
using System.Windows.Forms;

namespace RoadrunnerIFApp
{
    public partial class EditEventsDlg : Form
    {
        public EditEventsDlg()
        {
            InitializeComponent();

            populateEventSetCB();

            // Fills the grid width minus the 70-pixel number column and a further 24 pixels.
            eventsDGV.Columns[1].Width = eventsDGV.Width - 70 - 24;
            fillDataGridView();
            // With no event sets at all, the New dialog opens straight away.
            if (eventSetCB.Items.Count == 0)
                newBtn_Click(null, null);
        }

        /// <summary>
        /// Rebuilds all 250 rows, so row index + 1 is always the event number.
        /// </summary>
        private void fillDataGridView()
        {
            eventsDGV.Rows.Clear();
            for (int index = 1; index <= 250; index++)
            {
                eventsDGV.Rows.Add(new object[] { index, EventSets.getEventName(index) });
            }
        }

        /// <summary>
        /// An empty name or a cancelled dialog adds nothing. A new set is appended, becomes current
        /// as the last index, and re-enables the grid that removing the last set disables.
        /// </summary>
        private void newBtn_Click(object sender, EventArgs e)
        {
            NewEventSetDlg dlg = new NewEventSetDlg();
            dlg.ShowDialog();
            if (dlg.DialogResult == DialogResult.OK)
            {
                string name = dlg.name;
                if (name.Length == 0)
                {
                    dlg.Dispose();
                    return;
                }
                EventSets.addEventSet(new EventSet(name));
                EventSets.currentEventSetIndex = EventSets.eventSets.Count - 1;
                populateEventSetCB();
                fillDataGridView();
                eventsDGV.Enabled = true;
            }
            dlg.Dispose();
        }

        private void renameBtn_Click(object sender, EventArgs e)
        {
            if (eventSetCB.SelectedIndex < 0)
                return;
            RenameEventSetDlg dlg = new RenameEventSetDlg();
            dlg.ShowDialog();
            if (dlg.DialogResult == DialogResult.OK)
            {
                string name = dlg.name;
                if (name.Length == 0)
                {
                    dlg.Dispose();
                    return;
                }
                // The combo index works as the set index because populateEventSetCB adds names in
                // EventSets order.
                EventSets.renameEventSet(eventSetCB.SelectedIndex, name);
                populateEventSetCB();
            }
            dlg.Dispose();
        }

        private void populateEventSetCB()
        {
            eventSetCB.Items.Clear();
            foreach (EventSet set in EventSets.eventSets)
                eventSetCB.Items.Add(set.name);
            // Selection follows EventSets.currentEventSetIndex rather than the user's previous
            // choice.
            eventSetCB.SelectedIndex = EventSets.currentEventSetIndex;
        }

        private void removeBtn_Click(object sender, EventArgs e)
        {
            if (EventSets.eventSets.Count == 0)
            {
                MessageBox.Show("There are no event sets to be removed.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult res = MessageBox.Show("Are you sure you would like to remove this event set? This action cannot be undone!", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (res != DialogResult.OK)
                return;

            // Do the removal.
            EventSets.removeEventSet(eventSetCB.SelectedIndex);
            // After a removal the first set becomes current before the combo box and grid reload.
            EventSets.setCurrentEventSetIndexToFirst();
            populateEventSetCB();
            fillDataGridView();
            if (EventSets.eventSets.Count < 1)
                eventsDGV.Enabled = false;
        }

        private void eventSetCB_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Reselecting the current set skips the grid reload.
            if (eventSetCB.SelectedIndex == EventSets.currentEventSetIndex)
                return;
            
            EventSets.setCurrentEventSetIndex(eventSetCB.SelectedIndex);
            fillDataGridView();
        }

        private void eventsDGV_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A cleared cell has a null or empty value and removes the name instead of storing an
            // empty one. Row index + 1 is the event number.
            if (String.IsNullOrEmpty(Convert.ToString(eventsDGV.Rows[e.RowIndex].Cells[1].Value)))
            {
                EventSets.removeEventName(e.RowIndex + 1);
                return;
            }
            EventSets.setEventName(e.RowIndex + 1, eventsDGV.Rows[e.RowIndex].Cells[1].Value.ToString());
        }

        private void EditEventsDlg_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click within 5 pixels of the form's top-left corner shows the working
            // directory.
            if (e.X < 5 && e.Y < 5)
            {
                label2.Text = Environment.CurrentDirectory;
            }
        }
    }
}
