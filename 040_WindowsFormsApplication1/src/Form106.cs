using ALVEREX;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Asks, before a new project is started, whether the current one is to be saved; OKtoggle
    /// holds the answer.
    /// </summary>
    public class Form106 : DeleteConfirm
    {
        public Form106()
        {
            Name = "Form106";
            SetData("Save the current project before starting a new one?");
        }
    }
}
