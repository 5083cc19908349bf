using System;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace QUANOTO.Platform;

internal static class HeatTransfer
{
    /// <summary>
    /// Viscosity is per hour here to match conductivity in BTU/hr·ft·R.
    /// </summary>
    internal static double PrandtlNumber(double specificHeat_btuLBMR, double dynamicViscosity_lbmFTHOUR, double thermalConductivity_btuHOURFTR)
        => (specificHeat_btuLBMR * dynamicViscosity_lbmFTHOUR) / thermalConductivity_btuHOURFTR;
    internal static double NusseltNumber(double heatTransferCoefficient_btuHOURFT2R, double characteristicLength_ft, double thermalConductivity_btuHOURFTR)
        => (heatTransferCoefficient_btuHOURFT2R * characteristicLength_ft) / thermalConductivity_btuHOURFTR;

    #region Heat Transfer Equations
    /// <summary>
    /// Calculate the heat exchanger effectiveness using the number of transfer units (NTU) method.
    /// https://en.wikipedia.org/wiki/Effectiveness-NTU_method
    /// </summary>
    /// <param name="ua">The overall heat transfer coefficient-area standard conductance or UA, British thermal units (BTU) per hour-feet (ft) Fahrenheit (°F)</param>
    /// <param name="cMin">The heat capacity rate constant for the side of the heat exchanger with the lowest value of the heat capacity rate constant, British thermal units (BTU) per hour-feet (ft) Fahrenheit (°F)</param>
    /// <param name="cMax">The heat capacity rate constant for the side of the heat exchanger with the highest value of the heat capacity rate constant, British thermal units (BTU) per hour-feet (ft) Fahrenheit (°F)</param>
    /// <param name="isParallelFlow">If true, use the calculation for parallel flow heat exchangers (relatively simple).
    /// If false, the calculation for crossflow or counterflow heat exchangers (more complex) must be used.</param>
    /// <returns>Non-dimensional heat exchanger effectiveness</returns>
    /// <exception cref="ArgumentException">CMax can not be less than CMin</exception>
    internal static double EffectivenessNTU(double ua, double cMin, double cMax, bool isParallelFlow)
    {
        double effectiveness;
        // Zero cMin makes NTU infinite; zero cMax makes the ratio infinite and throws below.
        double cRatio = cMin / cMax;
        double ntu = ua / cMin; // ntu -> the number of transfer units

        // The flow arrangement in a heat exchanger has a significant influence on exchanger performance.
        // The analysis begins with the simplest possible arrangements - the parallel-flow and counterflow heat exchangers.
        // Heat capacity rates provide the primary methods for developing design and performance calculations for heat
        // exchanger applications. Heat capacity rates are also used to discuss flow arrangement and a description of these
        // flow arrangements and their significance are provided below.
        // 
        // Parallel Flow: Parallel flow means that both the hot fluid and cold fluid enter the heat exchanger at the same end
        // and flow in parallel paths in the same direction.
        // 
        // Counterflow: Counterflow means that both the hot fluid and cold fluid enter the heat exchanger at opposite ends
        // and flow in parallel paths in opposite directions.

        // Throw an exception if CMax < CMin since the algorithm is designed around a C_min argument
        if (cRatio > 1.0)
            throw new ArgumentException($"Error in {nameof(EffectivenessNTU)}: Cmax > Cmin");

        // parallel flow
        if (isParallelFlow)
        {
            effectiveness = (1.0 - Math.Exp(-ntu * (1.0 + cRatio))) / (1.0 + cRatio);
        }
        else if (cRatio == 1.0)
        {
            // Closed form for counterflow when the ratio is exactly 1, where the general form
            // below becomes 0/0. Example: NTU 1 gives 0.5.
            effectiveness = ntu / (ntu + 1.0);
        }
        else
        {
            // Counterflow with ratio below 1. Example: NTU 1, ratio 0.5 gives (1 - e^-0.5)/(1 -
            // 0.5e^-0.5) ≈ 0.567.
            effectiveness = (1.0 - Math.Exp(-ntu * (1.0 - cRatio))) / (1.0 - (cRatio * Math.Exp(-ntu * (1.0 - cRatio))));
        }

        return effectiveness;
    }

    /// <summary>
    /// Compute the log-mean temperature difference (LMTD) between two fluid streams
    /// https://en.wikipedia.org/wiki/Log_mean_temperature_difference
    /// </summary>
    /// <param name="delta1">Temperature difference between the fluids at one end</param>
    /// <param name="delta2">Temperature difference between the fluids at the other end</param>
    internal static double LMD(double delta1, double delta2)
    {
        double weightedDelta;

        // Equal deltas make the general form 0/0; the common value is the limit. Deltas of
        // opposite sign, or one of zero, give NaN or zero from the log.
        if (delta1 != delta2)
            weightedDelta = (delta1 - delta2) / Math.Log(delta1 / delta2);
        else
            weightedDelta = delta1;

        return weightedDelta;
    }
    /// <summary>
    /// End differences pair hot inlet with cold inlet for parallel flow and hot inlet with cold
    /// outlet for counterflow.
    /// </summary>
    internal static double LMD(double temperatureColdFluidInlet, double temperatureColdFluidOutlet, double temperatureHotFluidInlet, double temperatureHotFluidOutlet, bool isParallelFlow)
    {
        double d1;
        double d2;
        double weightedDelta;

        if (isParallelFlow)
        {
            // parallel flow
            d1 = temperatureHotFluidInlet - temperatureColdFluidInlet;
            d2 = temperatureHotFluidOutlet - temperatureColdFluidOutlet;
        }
        else
        {
            // counter flow
            d1 = temperatureHotFluidInlet - temperatureColdFluidOutlet;
            d2 = temperatureHotFluidOutlet - temperatureColdFluidInlet;
        }

        weightedDelta = LMD(d1, d2);

        return weightedDelta;
    }
    internal static double HeatTransfer_LMTD(double ua, double temperatureHotFluidInlet, double temperatureHotFluidOutlet, double temperatureColdFluidInlet, double temperatureColdFluidOutlet, bool isParallelFlow)
    {
        double lmtd = HeatTransfer.LMD(
            temperatureHotFluidInlet: temperatureHotFluidInlet,
            temperatureHotFluidOutlet: temperatureHotFluidOutlet,
            temperatureColdFluidInlet: temperatureColdFluidInlet,
            temperatureColdFluidOutlet: temperatureColdFluidOutlet,
            isParallelFlow: isParallelFlow);
        return ua * lmtd;
    }

    internal static double HeatTransfer_EffectivenessNTU(double ua, double C_hot, double C_cold, double temperatureHotFluidInlet, double temperatureColdFluidInlet, bool isParallelFlow)
    {
        double C_star, C_min;
        // Equal rates take the else branch, so the hot rate becomes cMin; the result is the same
        // either way.
        if (C_hot > C_cold)
        {
            C_star = C_hot;
            C_min = C_cold;
        }
        else
        {
            C_star = C_cold;
            C_min = C_hot;
        }

        // Uses the smaller of the two capacity rates as the multiplier.
        double deltaTEqn = C_min * (temperatureHotFluidInlet - temperatureColdFluidInlet);

        // calcuate heat exchanger effectiveness
        double calculatedEffectiveness = HeatTransfer.EffectivenessNTU(ua: ua, cMin: C_min, cMax: C_star, isParallelFlow: isParallelFlow);

        // calculate heat transfer considering heat exchanger effectiveness
        double calculatedHeatTransfer = calculatedEffectiveness * deltaTEqn;

        return calculatedHeatTransfer;
    }
    #endregion Heat Transfer Equations
}
