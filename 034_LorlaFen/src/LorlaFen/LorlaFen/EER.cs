/*
 * Computes the outdoor-air load an energy recovery unit recovers at summer conditions and turns it
 * into efficiency ratios on outputObj. CalculateEERs_pub only forwards to CalculateEnergyRecovery,
 * which expects NeededValues.EnthSumO and the supply effectiveness values to be filled in already.
 */
using System.Collections.Generic;

namespace LorlaFen.LorlaFen
{
	public class EER
	{
		/// <summary>
		/// Calculates the energy efficiency ratios of the unit.
		/// </summary>
		public static void CalculateEERs_pub(TelbeNex.CommonCode.Inputs inputObj, ref TelbeNex.CommonCode.Outputs outputObj, ref List<TelbeNex.CommonCode.ErrFlags> errsList)
		{
            CalculateEnergyRecovery(inputObj, ref outputObj, ref errsList);
        }

        internal static void CalculateEnergyRecovery(TelbeNex.CommonCode.Inputs inputObj, ref TelbeNex.CommonCode.Outputs outputObj, ref List<TelbeNex.CommonCode.ErrFlags> ErrsList)
		{
			// OA Recovered includes Pre-Heat used to prevent frost.
			double EATOutdoorAirDBSum = 0;
			double EATOutdoorAirDBWin = 0;

			var myPsychrometrics = new TelbeNex.CommonCode.Psychrometrics();
			// Both humidity ratios feed the latent blend below. The leaving temperature moves from
			// the outdoor value toward the indoor one by the sensible effectiveness, e.g. 95 - (95
			// - 75) × 0.7 = 81.
			double SumHRInlet = myPsychrometrics.WetBulbHR(inputObj.InDBSum, inputObj.InWBSum, inputObj.Elevation);
			double SumHROutlet = myPsychrometrics.WetBulbHR(inputObj.OutDBSum, inputObj.OutWBSum, inputObj.Elevation);
			// Leaving Air Temperature
			EATOutdoorAirDBSum = inputObj.OutDBSum - (inputObj.OutDBSum - inputObj.InDBSum) * inputObj.EffValues.SupSensibleEffectiveness;
			// Leaving air humidity ratio
			double EATOutdoorAirHRSum = SumHROutlet - (SumHROutlet - SumHRInlet) * inputObj.EffValues.SupLatentEffectiveness;

			// The recovered load is the outdoor enthalpy minus the leaving-air enthalpy, scaled by
			// 4.5 and FreshSCFM.
			outputObj.OARecoveredSum = 4.5 * inputObj.FreshSCFM * (inputObj.NeededValues.EnthSumO - myPsychrometrics.Enthalpy(EATOutdoorAirDBSum, EATOutdoorAirHRSum));

			// With FanPower zero, ErvEER is not assigned and keeps its prior value.
			if (inputObj.FanPower != 0)
			{
				outputObj.ErvEER = outputObj.OARecoveredSum / (1000 * inputObj.FanPower + 100);
			}

			// This is the recovered share of the combined load, e.g. 20000 recovered against an
			// RTUcapacity of 80000 gives 20.
			outputObj.PercentOALoad = 100 * outputObj.OARecoveredSum / (outputObj.OARecoveredSum + inputObj.RTUcapacity);

			outputObj.CombinedEER = (outputObj.OARecoveredSum + inputObj.RTUcapacity) / (1000 * inputObj.FanPower + 100 + inputObj.RTUcapacity / inputObj.RTUeer);
		}
	}
}
