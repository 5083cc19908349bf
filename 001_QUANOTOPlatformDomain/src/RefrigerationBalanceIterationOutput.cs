/*
 * Records one refrigeration balance iteration for a system: saturated temperatures, compressor,
 * evaporator, condenser and subcooler results, convergence measures and validity flags. The
 * constructor sets most numeric results to -1, including the nullable CondenserConvergence.
 * ToString picks its layout from EvaporatorConvergence. When it is set, convergence is shown in
 * degrees. When it is null, convergence is shown as percentages from the convergence fractions.
 */
namespace QUANOTO.Platform.Domain
{
  internal class RefrigerationBalanceIterationOutput
  {
    internal RefrigerationSystemId SystemID;
    internal int LoopID;

    internal bool IsMassFlowBalance;

    /// <summary>
    /// The initial guesses are not touched by the constructor and stay 0 until assigned.
    /// </summary>
    internal double InitialGuessSET_F;
    internal double InitialGuessSCT_F;

    internal double SCT_F;
    internal double SDT_F;
    internal double SET_F;
    internal double SST_F;

    internal double CompressorHeatOfRejection;
    internal double CompressorCapacity;
    internal double CompressorPower_W;
    internal double CompressorPower_btuHOUR;
    internal double CompressorInletMassFlow;
    internal double CompressorOutletMassFlow;
    internal double CompressorSuctionSuperheat;
    internal double CompressorDischargeSH_F;

    internal double EvaporatorCapacity;
    internal double EvaporatorInletQuality;
    internal double EvaporatorSuperheat;
    internal double EvaporatorMassFlow;

    /// <summary>
    /// When this is non-null, ToString uses the heat exchanger layout. The constructor leaves it
    /// null, so a new instance prints the compressor layout.
    /// </summary>
    internal double? EvaporatorConvergence;
    /// <summary>
    /// ToString shows this as a percentage when EvaporatorConvergence is null. For example, 0.953
    /// prints as 95.3%, and the constructor's -1 prints as -100.0%.
    /// </summary>
    internal double EvaporatorConvergenceFraction;

    internal double? EvaporatorMassFlowPerTube_lbmHOUR;

    internal double? EvaporatorAverageFluidTwoPhaseHTC_btuHOURFT2R;
    internal double? EvaporatorAverageFluidLiquidHTC_btuHOURFT2R;
    internal double? EvaporatorAverageFluidVaporHTC_btuHOURFT2R;
    internal double? EvaporatorAverageAirSideHTC_btuHOURFT2R;

    internal double CondenserCapacity;
    internal double CondenserSubcooling;
    internal double CondenserMassFlow;

    /// <summary>
    /// Unlike EvaporatorConvergence, the constructor sets this to -1 rather than null, and ToString
    /// does not use it to choose a layout.
    /// </summary>
    internal double? CondenserConvergence;
    internal double CondenserConvergenceFraction;

    internal double? CondenserMassFlowPerTube_lbmHOUR;

    internal double? CondenserAverageFluidTwoPhaseHTC_btuHOURFT2R;
    internal double? CondenserAverageFluidLiquidHTC_btuHOURFT2R;
    internal double? CondenserAverageFluidVaporHTC_btuHOURFT2R;
    internal double? CondenserAverageAirSideHTC_btuHOURFT2R;

    /// <summary>
    /// The subcooler values stay null unless assigned. A null SubcoolerSubcooling_dF prints as
    /// empty text in the heat exchanger layout's Total SC entry.
    /// </summary>
    internal double? SubcoolerSaturationTemperature_F;
    internal double? SubcoolerMassFlow_lbmHOUR;
    internal double? SubcoolerCapacity_btuHOUR;
    internal double? SubcoolerSubcooling_dF;

    internal double TotalHeatOfRejection_btuHOUR;
    internal double IndoorCapacity_btuHOUR;

    /// <summary>
    /// Both flags start false, because the constructor does not set them.
    /// </summary>
    internal bool IsConverged;
    internal bool IsCompressorEnvelopeValid;

    public RefrigerationBalanceIterationOutput(RefrigerationSystemId id)
    {
      SystemID = id;

      // From here on each assigned field becomes -1. The initial guesses, EvaporatorConvergence,
      // the per-tube and HTC values, the subcooler values and both flags keep their defaults.
      LoopID = -1;

      SCT_F = -1;
      SDT_F = -1;
      SET_F = -1;
      SST_F = -1;

      CompressorHeatOfRejection = -1;
      CompressorCapacity = -1;
      CompressorPower_W = -1;
      CompressorPower_btuHOUR = -1;
      CompressorInletMassFlow = -1;
      CompressorOutletMassFlow = -1;
      CompressorSuctionSuperheat = -1;
      CompressorDischargeSH_F = -1;

      EvaporatorCapacity = -1;
      EvaporatorInletQuality = -1;
      EvaporatorSuperheat = -1;
      EvaporatorMassFlow = -1;
      EvaporatorConvergenceFraction = -1;

      CondenserCapacity = -1;
      CondenserSubcooling = -1;
      CondenserMassFlow = -1;
      CondenserConvergence = -1;
      CondenserConvergenceFraction = -1;

      TotalHeatOfRejection_btuHOUR = -1;
      IndoorCapacity_btuHOUR = -1;
    }

    public override string ToString()
    {
      // heat exchanger assembly convergence
      if (EvaporatorConvergence != null)
      {
        // This is the heat exchanger layout, with seven entries. Convergence is in degrees F, and
        // the Total SC entry reads SubcoolerSubcooling_dF.
        const string SEPARATOR = ", ";

        ReadOnlySpan<string> array_w_hx = [
          $"SCT: {SCT_F:f1} °F",
          $"SET: {SET_F:f1} °F",
          $"Cond SC: {CondenserSubcooling:f1} d°F",
          $"Total SC: {SubcoolerSubcooling_dF:f1} d°F",
          $"SH: {EvaporatorSuperheat:f1} d°F",
          $"Cond Converg.: {CondenserConvergence:f1} d°F",
          $"Evap Converg.: {EvaporatorConvergence:f1} d°F"
        ];
        return string.Join(SEPARATOR, array_w_hx);
      }
      // compressor convergence
      else
      {
        const string SEPARATOR = ", ";

        // This is the compressor layout, with six entries. It has no subcooler entry and shows
        // convergence as the fractions times 100.
        ReadOnlySpan<string> array_wo_hx = [
          $"SCT: {SCT_F:f1} °F",
          $"SET: {SET_F:f1} °F",
          $"SC: {CondenserSubcooling:f1} d°F",
          $"SH: {EvaporatorSuperheat:f1} d°F",
          $"Cond Converg.: {CondenserConvergenceFraction * 100:f1}%",
          $"Evap Converg.: {EvaporatorConvergenceFraction * 100:f1}%"
        ];
        return string.Join(SEPARATOR, array_wo_hx);
      }
    }
  }
}
