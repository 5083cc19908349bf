/*
 * Holds the results of one brazed-plate model run: total and per-circuit capacity, leaving fluid
 * temperature, fluid-side and per-circuit refrigerant pressure losses, and outlet refrigerant
 * states. The static helpers wrap ConvertUnits for the pressure, enthalpy and temperature
 * conversions.
 */
using System;
using System.Data.SqlTypes;
using static System.Math;

using static QUANOTO.Platform.EngineeringConstants.UnitConversions;
using static QUANOTO.Platform.EngineeringConstants.Units;
using QUANOTO.Platform.EngineeringConstants;
using QUANOTO.Platform.Fluid;

namespace QUANOTO.Platform.Performance
{
    class EconomizerBrazedPlateOutput
    {
        internal double Capacity;
        internal double LeavingFluidTemp_F;
        internal double PressureLoss_fluid;
        /// <summary>
        /// Per-circuit arrays have three slots indexed by circuit; the economizer reads slot 0.
        /// </summary>
        internal double[] CapacityPerCircuit = new double[3];
        internal double[] PressureLoss_ref = new double[3];
        internal FluidPoint[] RefrigerantOutlet = new FluidPoint[3];

        internal double[] mdot_ref = new double[3];

        internal int N_tubes = 0;

        internal double SaturationTemp_F;

        /// <summary>
        /// Each helper passes the source unit, target unit and unit type straight to ConvertUnits.
        /// </summary>
        internal static double Convert_PAtoPSI(double pressure_Pa)
        {
            return ConvertUnits(pressure_Pa, Pa, psi, UnitType.Pressure);
        }

        internal static double Convert_JKGtoBTULBM(double enthalpy_jKG)
        {
            return ConvertUnits(enthalpy_jKG, J_kg, BTU_lbm, UnitType.EnthalpyBTU); // J_kg to btu_lbm
        }

        internal static double Convert_FtoC(double temp_F)
        {
            return ConvertUnits(temp_F, degF, degC, UnitType.Temp);
        }

        internal static double Convert_CtoF(double temp_C)
        {
            return ConvertUnits(temp_C, degC, degF, UnitType.Temp);
        }
    }
}
