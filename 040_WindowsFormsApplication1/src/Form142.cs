using ALVEREX;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Message window of the report output: shows the text handed to SetData with one OK button.
    /// </summary>
    public class Form142 : RenameWarning
    {
        public Form142()
        {
            Name = "Form142";
        }
    }
}
