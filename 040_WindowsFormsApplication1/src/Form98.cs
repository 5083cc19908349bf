using ALVEREX;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Asks whether the project file handed to SetData is to be deleted; OKtoggle holds the answer.
    /// </summary>
    public class Form98 : DeleteConfirm
    {
        public Form98()
        {
            Name = "Form98";
        }

        public new void SetData(string filename)
        {
            base.SetData("Delete the project file " + filename + "?");
        }
    }
}
