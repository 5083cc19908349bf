namespace ALVEREX
{
    /// <summary>
    /// Asks for the name of a new plant.
    /// </summary>
    public class NewPlant : NameEntryForm
    {
        public void SetData(string[] innames, int innumber)
        {
            SetNames(innames, innumber, -1, "Enter the name for the new plant:", "New Plant", "");
        }
    }
}
