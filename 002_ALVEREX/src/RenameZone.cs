namespace ALVEREX
{
    /// <summary>
    /// Asks for a new name for the zone at index which.
    /// </summary>
    public class RenameZone : NameEntryForm
    {
        public void SetData(string[] innames, int which, int innumber)
        {
            SetNames(innames, innumber, which, "Enter the new name for this zone:", "Rename Zone", innames[which]);
        }
    }
}
