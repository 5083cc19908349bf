// Replacement for TelbeNex.CommonCode's calculators, validation and shared functions (outside
// code that can't be had). Leaving states, loads and effectiveness follow from the
// effectiveness values the callers pass, with the ASHRAE psychrometric relations.
using System;
using System.Collections.Generic;

namespace TelbeNex.CommonCode
{
    public static class Calculators
    {
        /// <summary>
        /// Standard flows (SCFM) of the four streams from the actual flows in CalcOutputs at the
        /// unit's elevation; net flows take off the transferred exhaust (EATR) and the outdoor
        /// air carried back to exhaust (OACF).
        /// </summary>
        public static void CalculateFlows(FunctionDLLInputs inputs)
        {
            var o = inputs.CalcOutputs;
            var psy = new Psychrometrics();
            psy.SetAirProperties(inputs.Location.Elevation);
            double k = psy.AirDensity / 0.075;
            o.OutdoorFlow_SCFM = k * o.OutdoorFlow;
            o.SupplyFlow_SCFM = k * o.SupplyFlow;
            o.ReturnFlow_SCFM = k * o.ReturnFlow;
            o.ExhaustFlow_SCFM = k * o.ExhaustFlow;
            o.NetOutdoorFlow_SCFM = o.SupplyFlow_SCFM * (1 - o.EATR / 100.0);
            o.NetExhaustFlow_SCFM = o.ExhaustFlow_SCFM - (o.OutdoorFlow_SCFM - o.NetOutdoorFlow_SCFM);
        }
    }

    public static class Validation
    {
        /// <summary>
        /// Whether a plate rating lies inside the AHRI 1060 certification range: a certified
        /// model, balanced flows within 20%, face velocity up to 1000 fpm, entering air from -20 to
        /// 120 °F below saturation. showLogo follows the result.
        /// </summary>
        public static string AHRITest_Plate(double db, double wb, double rh, bool ahri, double freshFlow, double outFlow, double faceArea, ref bool showLogo)
        {
            double ratio = outFlow != 0 ? freshFlow / outFlow : double.PositiveInfinity;
            double velocity = faceArea > 0 ? Math.Max(freshFlow, outFlow) / faceArea : double.PositiveInfinity;
            showLogo = ahri && ratio >= 0.8 && ratio <= 1.25 && velocity <= 1000 && db >= -20 && db <= 120 && wb <= db && rh < 100;
            return showLogo ? "AHRI Certified" : "Not AHRI Certified";
        }
    }

    public static class SharedFunctions
    {
        /// <summary>
        /// Leaving supply and exhaust states, loads, recovery, total and net effectiveness for the
        /// summer and winter design points from the supply-side effectiveness values; the winter
        /// outdoor air enters at the preheat temperature when preheat (OptFrost) is on.
        /// </summary>
        public static void EffectivenessCorrections_pub(Inputs i, ref Outputs o, ref List<ErrFlags> errors,
            double latentEff, double sensibleEff, double winterLatentEff, double winterSensibleEff)
        {
            var psy = new Psychrometrics();
            double z = i.Elevation;
            double fresh = i.FreshSCFM, exhaust = i.ExhaustSCFM;
            double netFactor = 1 - i.EATR / 100.0;

            // Summer
            double outW = psy.WetBulbHR(i.OutDBSum, i.OutWBSum, z), inW = psy.WetBulbHR(i.InDBSum, i.InWBSum, z);
            Season(psy, z, fresh, exhaust, i.OutDBSum, outW, i.InDBSum, inW, sensibleEff, latentEff,
                out double supDB, out double supW, out double exhDB, out double exhW);
            o.DBSupS_SA2 = supDB; o.HRSupS_SA2 = supW;
            o.WBSupS_SA2 = psy.WetBulb(supDB, supW, z); o.RHSupS_SA2 = psy.RelHumHR(supDB, supW, z); o.EnthSupS_SA2 = psy.Enthalpy(supDB, supW);
            o.Dbexhs_EA4 = exhDB; o.Hrexhs_EA4 = exhW;
            o.Wbexhs_EA4 = psy.WetBulb(exhDB, exhW, z); o.Rhexhs_EA4 = psy.RelHumHR(exhDB, exhW, z); o.Enthexhs_EA4 = psy.Enthalpy(exhDB, exhW);
            o.SupDBSum = supDB; o.SupWBSum = o.WBSupS_SA2; o.ExhDBSum = exhDB; o.ExhWBSum = o.Wbexhs_EA4;
            double hOut = psy.Enthalpy(i.OutDBSum, outW), hIn = psy.Enthalpy(i.InDBSum, inW);
            o.ESSM = sensibleEff; o.ELSM = latentEff;
            o.ETSM = hOut != hIn ? (hOut - o.EnthSupS_SA2) / (hOut - hIn) : 0.0;
            o.ESSN = Net(o.ESSM, netFactor); o.ELSN = Net(o.ELSM, netFactor); o.ETSN = Net(o.ETSM, netFactor);
            o.OASensSum = 1.08 * fresh * (i.OutDBSum - i.InDBSum);
            o.OATotalSum = 4.5 * fresh * (hOut - hIn);
            o.OALatentSum = o.OATotalSum - o.OASensSum;
            o.OARecoveredSensibleSum = 1.08 * fresh * (i.OutDBSum - supDB);
            o.OARecoveredSum = 4.5 * fresh * (hOut - o.EnthSupS_SA2);
            o.OARecoveredLatentSum = o.OARecoveredSum - o.OARecoveredSensibleSum;
            o.OANetSum = o.OATotalSum - o.OARecoveredSum;
            o.SensibleRecoveryRatioSum = o.OASensSum != 0 ? o.OARecoveredSensibleSum / o.OASensSum : 0.0;
            o.EnthalpyRecoveryRatioSum = o.OATotalSum != 0 ? o.OARecoveredSum / o.OATotalSum : 0.0;
            o.CLGSav = o.OARecoveredSum / 12000.0;

            // Winter
            double outDBWin = i.OptFrost == 1 ? i.OutDBWin + i.Capacity : i.OutDBWin;
            double outWWin = psy.WetBulbHR(i.OutDBWin, i.OutWBWin, z), inWWin = psy.WetBulbHR(i.InDBWin, i.InWBWin, z);
            double freshWin = i.FreshSCFMWinter != 0 ? i.FreshSCFMWinter : fresh, exhaustWin = i.ExhaustSCFMWinter != 0 ? i.ExhaustSCFMWinter : exhaust;
            Season(psy, z, freshWin, exhaustWin, outDBWin, outWWin, i.InDBWin, inWWin, winterSensibleEff, winterLatentEff,
                out supDB, out supW, out exhDB, out exhW);
            o.Dbsupw_SA2 = supDB; o.HRsupw_SA2 = supW;
            o.WBsupw_SA2 = psy.WetBulb(supDB, supW, z); o.RHsupw_SA2 = psy.RelHumHR(supDB, supW, z); o.Enthsupw_SA2 = psy.Enthalpy(supDB, supW);
            o.Dbexhw_EA4 = exhDB; o.Hrexhw_EA4 = exhW;
            o.Wbexhw_EA4 = psy.WetBulb(exhDB, exhW, z); o.Rhexhw_EA4 = psy.RelHumHR(exhDB, exhW, z); o.Enthexhw_EA4 = psy.Enthalpy(exhDB, exhW);
            o.SupDBWin = supDB; o.SupWBWin = o.WBsupw_SA2; o.ExhDBWin = exhDB; o.ExhWBWin = o.Wbexhw_EA4;
            o.Condensation = o.Rhexhw_EA4 >= 100.0;
            double hOutW = psy.Enthalpy(i.OutDBWin, outWWin), hInW = psy.Enthalpy(i.InDBWin, inWWin);
            o.ESWM = winterSensibleEff; o.ELWM = winterLatentEff;
            o.ETWM = hOutW != hInW ? (hOutW - o.Enthsupw_SA2) / (hOutW - hInW) : 0.0;
            o.ESWN = Net(o.ESWM, netFactor); o.ELWN = Net(o.ELWM, netFactor); o.ETwN = Net(o.ETWM, netFactor);
            o.OASensibleWin = 1.08 * freshWin * (i.OutDBWin - i.InDBWin);
            o.OATotalWin = 4.5 * freshWin * (hOutW - hInW);
            o.OALatentWin = o.OATotalWin - o.OASensibleWin;
            o.OARecoveredSensibleWin = 1.08 * freshWin * (i.OutDBWin - supDB);
            o.OARecoveredWin = 4.5 * freshWin * (hOutW - o.Enthsupw_SA2);
            o.OARecoveredLatentWin = o.OARecoveredWin - o.OARecoveredSensibleWin;
            o.OANetWin = o.OATotalWin - o.OARecoveredWin;
            o.SensibleRecoveryRatioWin = o.OASensibleWin != 0 ? o.OARecoveredSensibleWin / o.OASensibleWin : 0.0;
            o.EnthalpyRecoveryRatioWin = o.OATotalWin != 0 ? o.OARecoveredWin / o.OATotalWin : 0.0;
            o.HTGSav = -o.OARecoveredWin / 1000.0;
        }

        /// <summary>Net effectiveness after exhaust air transfer (AHRI 1060): (ε − EATR)/(1 − EATR).</summary>
        static double Net(double eff, double netFactor) => netFactor > 0 ? (eff - (1 - netFactor)) / netFactor : eff;

        /// <summary>
        /// Supply leaves at ε of the way from outdoor to return; the exhaust side closes the
        /// energy and moisture balance on the standard flows. A supply state above saturation is
        /// held at saturation.
        /// </summary>
        internal static void Season(Psychrometrics psy, double z, double fresh, double exhaust, double outDB, double outW,
            double inDB, double inW, double sensEff, double latEff, out double supDB, out double supW, out double exhDB, out double exhW)
        {
            supDB = outDB - sensEff * (outDB - inDB);
            supW = Math.Min(outW - latEff * (outW - inW), psy.HumidityRatio(100, supDB, z));
            double r = exhaust != 0 ? fresh / exhaust : 0.0;
            exhDB = inDB + r * (outDB - supDB);
            exhW = Math.Max(0.0, inW + r * (outW - supW));
        }
    }
}
