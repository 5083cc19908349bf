/*
 * Rejects psychrometric input pairs whose values fall outside a basic range before they reach the
 * property calculations. A single static method switches on the input option and throws
 * InvalidInputsCalculationException when one value of the pair is out of range. It returns
 * nothing, so passing the check just means no exception was raised.
 */
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;

namespace QUANOTO.Platform.Calculation.Psychrometric
{
    using Math = System.Math;
    internal class PsychrometricHelper
    {
        /// <summary>
        /// Only sign and ordering are checked. A value passes if it is zero, positive or NaN,
        /// because every comparison with NaN is false; for example, input2 = NaN with
        /// DryBulb_Grains does not throw.
        /// </summary>
        public static void CheckPsychrometricInputs(PsychrometricInputOption selectedInputs, double input1, double input2, int alt)
        {
            // Options with no case here, such as DryBulb_DewPoint, Enthalpy_Grains or the
            // altitude-paired options other than WetBulb_Altitude, fall through the switch and are
            // accepted without any check.
            switch (selectedInputs)
            {
                case PsychrometricInputOption.DryBulb_Grains:
                    // Zero is allowed; only strictly negative values throw.
                    if (input2 < 0)
                    {
                        throw new InvalidInputsCalculationException($"Grains input value of {input2:F4} is below the minimum of zero.");
                    };
                    break;
                case PsychrometricInputOption.DryBulb_WetBulb:
                    // Both temperatures are rounded to three decimals before comparing, so equal
                    // values (saturated air) pass and tiny excesses are tolerated. DB 70.0001 and
                    // WB 70.0004 both round to 70.000 and pass, while WB 70.0006 rounds to 70.001
                    // and throws.
                    if (Math.Round(input2, 3) > Math.Round(input1, 3))
                    {
                        throw new InvalidInputsCalculationException($"The wet bulb ({ExceptionHelper.FormatValue_F(input2)}) must be less than the dry bulb ({ExceptionHelper.FormatValue_F(input1)}) ");
                    }
                    break;
                case PsychrometricInputOption.DryBulb_RelativeHumidity:
                    if (input2 < 0)
                    {
                        throw new InvalidInputsCalculationException($"Relative humidity input value of {input2:F1} is below the minimum of zero.");
                    }
                    break;
                case PsychrometricInputOption.DryBulb_HumidityRatio:
                    if (input2 < 0)
                    {
                        throw new InvalidInputsCalculationException($"Humidity ratio input value of {input2:F4} is below the minimum of zero.");
                    };
                    break;
                case PsychrometricInputOption.WetBulb_RelativeHumidity:
                    // For the wet-bulb options the first value of the pair is the one checked, and
                    // the second value is not examined.
                    if (input1 < 0)
                    {
                        throw new InvalidInputsCalculationException($"Grains input value of {input1:F4} is below the minimum of zero.");
                    };
                    break;
                case PsychrometricInputOption.WetBulb_HumidityRatio:
                    if (input1 < 0)
                    {
                        throw new InvalidInputsCalculationException($"Grains input value of {input1:F4} is below the minimum of zero.");
                    };
                    break;
                case PsychrometricInputOption.WetBulb_Grains:
                    if (input1 < 0)
                    {
                        throw new InvalidInputsCalculationException($"Grains input value of {input1:F4} is below the minimum of zero.");
                    };
                    break;
                case PsychrometricInputOption.WetBulb_Altitude:
                    if (input1 < 0)
                    {
                        throw new InvalidInputsCalculationException($"Grains input value of {input1:F4} is below the minimum of zero.");
                    };
                    break;
                case PsychrometricInputOption.Enthalpy_RelativeHumidity:
                    if (input2 < 0)
                    {
                        throw new InvalidInputsCalculationException($"Relative humidity input value of {input2:F1} is below the minimum of zero.");
                    };
                    break;
                case PsychrometricInputOption.Enthalpy_HumidityRatio:
                    if (input2 < 0)
                    {
                        throw new InvalidInputsCalculationException($"Relative humidity input value of {input2:F1} is below the minimum of zero.");
                    };
                    break;
                case PsychrometricInputOption.HumidityRatio_RelativeHumidity:
                    if (input2 < 0)
                    {
                        throw new InvalidInputsCalculationException($"Relative humidity input value of {input2:F1} is below the minimum of zero.");
                    }
                    break;
            }
        }
    }
}
