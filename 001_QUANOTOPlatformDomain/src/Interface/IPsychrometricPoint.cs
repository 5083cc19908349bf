/*
 * Adds to the psychrometric properties a way to recompute them from two inputs.
 */
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Interface
{
    public interface IPsychrometricPoint:IPsychrometricProperties
    {
        void UpdateConditions(PsychrometricInputOption selectedInputs, double input1, double input2, int alt);
    }
}
