// Replacement for AirXDLL.AHRI, the energy-recovery wheel rating engine (outside code that can't
// be had): the inputs, outputs and WheelCalc that 048's EnergyRecoveryVentilator_AirX calls.
// The wheel is rated with the counterflow effectiveness-NTU relation; the matrix conductance
// (NTU) falls with face velocity, the face area comes from the diameter in the model size.
using System;
using System.Collections.Generic;
using TelbeNex.CommonCode;

namespace AirXDLL.AHRI
{
    public enum SupplySPLocation { DXIN }
    public enum ExhaustSPLocation { Exhaust1 }
    public enum WheelType { ERV, HRV }
    public enum WheelNumber { Number_1, Number_2 }
    public enum FrostControl { NONE }
    public enum PurgeValue { NO, YES }

    public class SupplySideStaticPressure { public double PressValue; public SupplySPLocation Location; }
    public class ExhaustSideStaticPressure { public double PressValue; public ExhaustSPLocation Location; }

    public class EnteringValues
    {
        public double ReturnAirDryBulb, ReturnAirWetBulb, OutsideAirDryBulb, OutsideAirWetBulb;
    }

    public class AHRIInputs
    {
        public string ConfigFileLocation;
        public SupplySideStaticPressure SupplySideStaticPressure = new SupplySideStaticPressure();
        public ExhaustSideStaticPressure ExhaustSideStaticPressure = new ExhaustSideStaticPressure();
        public EnteringValues SummerEnteringValues = new EnteringValues();
        public EnteringValues WinterEnteringValues = new EnteringValues();
        public bool IsNetFlowInput;
        public WheelType WheelType;
        public double SupplyAirFlow, ReturnAirFlow, Elevation, FanEff, PurgeAngle;
        public WheelNumber NoOfWheels;
        public string ModelSize;
        public FrostControl FrostControl;
        public PurgeValue Purge;
    }

    public class LeavingValues { public double SupplyAirDryBulb, SupplyAirHumidityRatio, ExhaustAirDryBulb, ExhaustAirHumidityRatio; }
    public class Effectiveness { public double Sensible, Latent, Total; }
    public class RecoveryRatio { public double Sensible, Enthalpy; }
    public class EnergyResult { public double RecoveredSensible, RecoveredLatent; }

    public class AHRIOutputs
    {
        public double SupplyAirFlow, ReturnAirFlow, OutdoorAirFlow, ExhaustAirFlow, NetOutdoorAirFlow, NetExhaustAirFlow;
        public double SupplySidePressureLoss, ExhaustSidePressureLoss, EATR, OACF;
        public LeavingValues LeavingValues = new LeavingValues();
        public Effectiveness Effectiveness = new Effectiveness();
        public RecoveryRatio RecoveryRatio = new RecoveryRatio();
        public EnergyResult EnergyResult = new EnergyResult();
        public string DesignConsiderationText = "";
    }

    public class AHRIDesignPointOutputs
    {
        public AHRIOutputs SummerOutputs = new AHRIOutputs();
        public AHRIOutputs WinterOutputs = new AHRIOutputs();
        public List<string> ErrorMessages = new List<string>();
        public List<int> ErrorCodes = new List<int>();
    }

    public class AHRICalc
    {
        /// <summary> Rates the wheel at the summer and winter entering values of the inputs. </summary>
        public void WheelCalc(AHRIInputs i, ref AHRIDesignPointOutputs o)
        {
            o ??= new AHRIDesignPointOutputs();
            o.ErrorCodes.Clear(); o.ErrorMessages.Clear();
            if (i.SupplyAirFlow <= 0 || i.ReturnAirFlow <= 0)
            {
                o.ErrorCodes.Add(1); o.ErrorMessages.Add("Supply and return airflow must be positive.");
                return;
            }
            o.SummerOutputs = Rate(i, i.SummerEnteringValues, o);
            o.WinterOutputs = Rate(i, i.WinterEnteringValues, o);
        }

        private static AHRIOutputs Rate(AHRIInputs i, EnteringValues e, AHRIDesignPointOutputs o)
        {
            var psy = new Psychrometrics();
            double z = i.Elevation, wheels = i.NoOfWheels == WheelNumber.Number_2 ? 2 : 1;
            // Carry-over of exhaust into supply (EATR, %) shrinks as the purge sector opens; the
            // outdoor air the purge returns to exhaust is the correction factor OACF.
            double eatr = Math.Max(0, 2.0 * (1 - (i.Purge == PurgeValue.YES ? i.PurgeAngle : 0) / 5.0));
            double oacf = 1 + (i.Purge == PurgeValue.YES ? i.PurgeAngle / 100.0 : 0);
            double supply = i.IsNetFlowInput ? i.SupplyAirFlow / (1 - eatr / 100) : i.SupplyAirFlow;
            double ret = i.ReturnAirFlow;

            // Half the face of a wheel of the model's diameter (inches, first two digits) serves
            // each stream; NTU of the laminar matrix varies inversely with face velocity.
            string digits = new string(Array.FindAll((i.ModelSize ?? "").ToCharArray(), char.IsDigit));
            double d_in = digits.Length >= 2 ? double.Parse(digits.Substring(0, 2)) : 0;
            double area = d_in > 0 ? Math.PI / 4 * Math.Pow(d_in / 12, 2) * 0.45 : Math.Max(supply, ret) / wheels / 600;
            double vs = supply / wheels / area, vr = ret / wheels / area;
            double cmin = Math.Min(supply, ret), cmax = Math.Max(supply, ret), cr = cmin / cmax;
            double ntu = 2.0 * 2 * 600 / (vs + vr) * 2.5;
            double es = cr < 1 ? (1 - Math.Exp(-ntu * (1 - cr))) / (1 - cr * Math.Exp(-ntu * (1 - cr))) : ntu / (1 + ntu);
            double el = i.WheelType == WheelType.ERV ? 0.9 * es : 0;

            double toa = e.OutsideAirDryBulb, tra = e.ReturnAirDryBulb;
            double woa = psy.WetBulbHR(toa, e.OutsideAirWetBulb, z), wra = psy.WetBulbHR(tra, e.ReturnAirWetBulb, z);
            double tsa = toa - es * cmin / supply * (toa - tra), wsa = woa - el * cmin / supply * (woa - wra);
            double tex = tra + supply / ret * (toa - tsa), wex = wra + supply / ret * (woa - wsa);
            double hoa = psy.Enthalpy(toa, woa), hra = psy.Enthalpy(tra, wra), hsa = psy.Enthalpy(tsa, wsa);
            if (psy.RelHumHR(tsa, wsa, z) > 100 || psy.RelHumHR(tex, wex, z) > 100)
            { o.ErrorCodes.Add(6); o.ErrorMessages.Add("Leaving air is supersaturated."); }

            var r = new AHRIOutputs
            {
                SupplyAirFlow = supply, ReturnAirFlow = ret, OutdoorAirFlow = supply * oacf,
                NetOutdoorAirFlow = supply * (1 - eatr / 100),
                ExhaustAirFlow = ret + supply * (oacf - 1), NetExhaustAirFlow = ret - supply * eatr / 100,
                // Laminar channels: pressure loss proportional to face velocity, 0.9 in. w.g. at 600 fpm.
                SupplySidePressureLoss = 0.9 * vs / 600, ExhaustSidePressureLoss = 0.9 * vr / 600,
                EATR = eatr, OACF = oacf,
            };
            r.LeavingValues = new LeavingValues { SupplyAirDryBulb = tsa, SupplyAirHumidityRatio = wsa, ExhaustAirDryBulb = tex, ExhaustAirHumidityRatio = wex };
            double dh = hoa - hra;
            r.Effectiveness = new Effectiveness { Sensible = es, Latent = el, Total = Math.Abs(dh) > 1e-9 ? (hoa - hsa) / dh * supply / cmin : es };
            r.RecoveryRatio = new RecoveryRatio { Sensible = toa != tra ? (toa - tsa) / (toa - tra) : 0, Enthalpy = Math.Abs(dh) > 1e-9 ? (hoa - hsa) / dh : 0 };
            r.EnergyResult = new EnergyResult { RecoveredSensible = 1.08 * supply * (toa - tsa), RecoveredLatent = 4840 * supply * (woa - wsa) };
            return r;
        }
    }
}
