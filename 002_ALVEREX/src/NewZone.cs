namespace ALVEREX
{
    /// <summary>
    /// Asks for the name of a new zone.
    /// </summary>
    public class NewZone : NameEntryForm
    {
        public void SetData(string[] innames, int innumber)
        {
            SetNames(innames, innumber, -1, "Enter the name for the new zone:", "New Zone", "");
        }
    }
}
