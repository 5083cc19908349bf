using ALVEREX;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Asks, in detailed mode, whether new default systems and plants are to be generated for the
    /// changed building; GetData gives the answer.
    /// </summary>
    public class Form160 : DeleteConfirm
    {
        public Form160()
        {
            Name = "Form160";
            SetData("Generate new default systems and plants for this building?");
        }

        public bool GetData()
        {
            return OKtoggle;
        }
    }
}
