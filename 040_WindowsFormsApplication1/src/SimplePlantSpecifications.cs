using ALVEREX;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Plant specifications of simple mode: the same dialog and calls as the plant list's
    /// PlantSpecifications.
    /// </summary>
    public class SimplePlantSpecifications : PlantSpecifications
    {
    }
}
