/*
 * Internal psychrometric engine contract: the IPsychrometricProperties values, plus recalculation
 * from two inputs and an integer altitude in feet, and copying.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Calculation
{
    internal interface IPsychrometricEngine : IPsychrometricProperties
    {
        void UpdateConditions(Domain.Enum.PsychrometricInputOption selectedInputs, double input1, double input2, int altitude_ft);
        IPsychrometricEngine CopyOf();
    }
}
