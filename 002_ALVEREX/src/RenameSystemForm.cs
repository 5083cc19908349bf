namespace ALVEREX
{
    /// <summary>
    /// Asks for a new name for the system at index which.
    /// </summary>
    public class RenameSystemForm : NameEntryForm
    {
        public void SetData(string[] innames, int which, int innumber)
        {
            SetNames(innames, innumber, which, "Enter the new name for this system:", "Rename System", innames[which]);
        }

        /// <summary>
        /// The same dialog for another kind of entry: kind 1 renames a plant.
        /// </summary>
        public void SetData(string[] innames, int which, int innumber, int kind)
        {
            string what = kind == 1 ? "plant" : "system";
            SetNames(innames, innumber, which, "Enter the new name for this " + what + ":", kind == 1 ? "Rename Plant" : "Rename System", innames[which]);
        }
    }
}
