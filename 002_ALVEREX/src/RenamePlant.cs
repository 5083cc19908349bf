namespace ALVEREX
{
    /// <summary>
    /// Asks for a new name for the plant at index which.
    /// </summary>
    public class RenamePlant : NameEntryForm
    {
        public void SetData(string[] innames, int which, int innumber)
        {
            SetNames(innames, innumber, which, "Enter the new name for this plant:", "Rename Plant", innames[which]);
        }
    }
}
