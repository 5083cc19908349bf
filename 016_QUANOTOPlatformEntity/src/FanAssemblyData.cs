/*
 * Carries the fan selection inputs for an assembly: fan energy index standard settings, minimum
 * efficiency, motor names and definitions, fan quantity and size matrix.
 */
using QUANOTO.Platform.Domain;
using System.Collections.Generic;

namespace QUANOTO.Platform.Entity
{
    public sealed class FanAssemblyData
    {
        internal FanEnergyIndexCalculationStandard FanEnergyIndexCalculationStandard;
        internal FanEnergyIndexMotorEfficiencyCalculation FanEnergyIndexMotorEfficiencyCalculation;
        internal double MinimumOperatingFanEfficiency;
        internal List<string> MotorNames;
        internal FanQuantity Quantity;
        internal FanSizeFeatureMatrix SizeFeatureMatrix;
        internal List<MotorDefinition> Motors;

        /// <summary>
        /// Returns null instead of throwing when Quantity is null.
        /// </summary>
        internal FanDefinition Fan => Quantity?.Fan;
    }
}
