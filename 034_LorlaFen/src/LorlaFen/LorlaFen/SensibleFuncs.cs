/*
 * Computes two effectiveness values, handed back through EFFSs and EFFSl, from outdoor and return
 * air states using the Psychrometrics helper. When frostControl is 1 the outdoor temperature is
 * first raised by a preheat amount from SharedFunctions.Preheat2_pub. Two stepping searches then
 * find where constant-enthalpy states meet the HumidityRatio curve at 97. Nothing is kept between
 * calls.
 */
using System;
using System.Linq;

namespace LorlaFen.LorlaFen
{
    public class SensibleFuncs
    {
        public SensibleFuncs()
        {
        }

        public void GetSensibleWheelEFF(double OATdb, double OAW, double RATdb, double RAW, double RATwb, ref double SupplyFlow, ref double ExhaustFlow, double Alt, int frostControl, double TFrost, double frostControlCapacity,  ref double EFFSs, ref double EFFSl)
        {
            // calculate EFFs
            double EFFs = EFFSs * ExhaustFlow / SupplyFlow;
            // EFFs scales the incoming EFFSs by ExhaustFlow/SupplyFlow: 0.7 with flows 900 and
            // 1000 gives 0.63, and with RATdb 70 and OATdb 0 the first tpSi is 70 - 0.63 * 70 =
            // 25.9. A SupplyFlow of 0 makes EFFs infinite or NaN.
            AirX.CommonCode.Psychrometrics psy = new AirX.CommonCode.Psychrometrics();
            // calculate Es
            double Es = psy.Enthalpy(RATdb, RAW);
            // calculate tpSi
            double tpSi = RATdb - EFFs * (RATdb - OATdb);
            // When saturation at this tpSi reaches RAW, EFFSl becomes 0 and EFFSs keeps its input;
            // this test runs before any frost preheat.
            if (psy.SaturationHR(tpSi, Alt) >= RAW)
            {
                EFFSl = 0.0;
                return;
            }
            double tpSl, enGl, enL, frostSensCapacity = 0.0, prcntFracValue = 0.0;
            // add frost control
            if (frostControl == 1)
            {
                // Preheat2_pub fills prcntFracValue, and OATdb rises by the smaller of it and
                // frostControlCapacity; the raised OATdb is also the reference in the final EFFSs
                // formula.
                AirX.CommonCode.SharedFunctions.Preheat2_pub(RATdb, RATwb, OATdb, Alt, ref frostSensCapacity, ref prcntFracValue);
                OATdb += Math.Min(frostControlCapacity, prcntFracValue);
            }
            // recalculate tpSi with the preheated outdoor temperature
            tpSi = RATdb - EFFs * (RATdb - OATdb);
            // calculate enL
            enL = RAW - EFFs * (RAW - OAW);
            // calculate enGl
            enGl = psy.Enthalpy(tpSi, enL);

            // The searches run only when enL exceeds HumidityRatio at 97 for tpSi; otherwise EFFSl
            // is 0 and EFFSs keeps its input.
            if (psy.HumidityRatio(97, tpSi, Alt) < enL)
            {
                bool trackIt = true;
                double diffTpSi = 1.0;
                // tpSl is the moisture that keeps enthalpy enGl at temperature t, from solving h =
                // 0.24 t + W (1061 + 0.444 t) / 7000 for W.
                double tempTpSi = tpSi; tpSl = 7000.0 * ((enGl - 0.24 * tempTpSi) / (1061.0 + 0.444 * tempTpSi));
                while (trackIt)
                {
                    // Temperature climbs by diffTpSi; when tpSl drops below the curve the step is
                    // undone and cut tenfold (1, 0.1, 0.01 ...), and the loop stops once tpSl is
                    // within 0.001 of the curve.
                    tempTpSi += diffTpSi; tpSl = 7000.0 * ((enGl - 0.24 * tempTpSi) / (1061.0 + 0.444 * tempTpSi));
                    if (tpSl < psy.HumidityRatio(97, tempTpSi, Alt))
                    {
                        tempTpSi -= diffTpSi; diffTpSi *= 0.1;
                    }
                    if (Math.Abs(tpSl - psy.HumidityRatio(97, tempTpSi, Alt)) <= 0.001) { trackIt = false; }
                }
                tpSi = tempTpSi;
                double enAdj = RAW - tpSl;
                double enm = psy.Enthalpy(OATdb, OAW);
                double enn = psy.Enthalpy(tpSi, tpSl);
                // em and ema add the return side's enthalpy and moisture change, scaled by
                // ExhaustFlow/SupplyFlow, to the outdoor state; enOj is that state's temperature
                // from the same relation solved for t.
                double em = enm + (Es - enn) * ExhaustFlow / SupplyFlow;
                double ema = OAW + enAdj * ExhaustFlow / SupplyFlow;
                double enOj = (em - 1061.0 * ema / 7000.0) / (0.24 + 0.444 * (ema) / 7000.0);
                if (psy.HumidityRatio(97, enOj, Alt) < ema)
                {
                    // The second search starts at enOj with diffTpSi as the first loop left it, so
                    // its steps start small.
                    enGl = em; tempTpSi = enOj; tpSl = ema; trackIt = true;
                    while (trackIt)
                    {
                        tempTpSi += diffTpSi;
                        tpSl = 7000.0 * ((enGl - 0.24 * tempTpSi) / (1061.0 + 0.444 * tempTpSi));
                        if (tpSl < psy.HumidityRatio(97, tempTpSi, Alt)) { tempTpSi -= diffTpSi; diffTpSi *= 0.1; }
                        if (Math.Abs(tpSl - psy.HumidityRatio(97, tempTpSi, Alt)) <= 0.001) { trackIt = false; }
                    }
                    enOj = tempTpSi; ema = tpSl;
                }
                // Both results divide by an indoor-outdoor difference, so RATdb equal to the
                // possibly preheated OATdb, or RAW equal to OAW, yields an infinite or NaN value.
                EFFSs = (enOj - OATdb) / (RATdb - OATdb);
                EFFSl = (ema - OAW) / (RAW - OAW);
            }
            else
            {
                EFFSl = 0.0;
            }
        }
    }
}
