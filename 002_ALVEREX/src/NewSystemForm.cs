namespace ALVEREX
{
    /// <summary>
    /// Asks for the name of a new system.
    /// </summary>
    public class NewSystemForm : NameEntryForm
    {
        public void SetData(string[] innames, int innumber)
        {
            SetNames(innames, innumber, -1, "Enter the name for the new system:", "New System", "");
        }

        /// <summary>
        /// The same dialog for another kind of entry: kind 1 asks for a plant name.
        /// </summary>
        public void SetData(string[] innames, int innumber, int kind)
        {
            string what = kind == 1 ? "plant" : "system";
            SetNames(innames, innumber, -1, "Enter the name for the new " + what + ":", kind == 1 ? "New Plant" : "New System", "");
        }
    }
}
