using ALVEREX;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Assigns systems to plants from the plant list: the same dialog and calls as the shared
    /// AssignSystemsForm.
    /// </summary>
    public class AssignSystemsForm1 : ALVEREX.AssignSystemsForm
    {
    }
}
