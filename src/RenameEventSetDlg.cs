namespace RoadrunnerIFApp
{
    /// <summary>
    /// The new event set dialog, asking for the selected set's new name.
    /// </summary>
    public class RenameEventSetDlg : NewEventSetDlg
    {
        public RenameEventSetDlg()
        {
            this.Text = "Rename Event Set";
        }
    }
}
