using ALVEREX;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Asks for a new name for the entry at index which of names (a tariff or a schedule table);
    /// the name must be new and 1 to 40 letters long. GetData gives the name after OKtoggle.
    /// </summary>
    public class Form16 : NameEntryForm
    {
        public Form16()
        {
            Name = "Form16";
        }

        public void SetData(string[] names, int which, int number)
        {
            SetNames(names, number, which, "Enter the new name:", "Rename", names[which]);
        }
    }
}
