/*
 * Result containers that PlateCalc fills, with one AHRIOutputs per season inside an
 * AHRIDesignPointOutputs and nested value objects for leaving air and effectiveness. All of them
 * are exposed to COM through dual class interfaces.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;


namespace LorlaFen.AHRI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class AHRIDesignPointOutputs
    {
        /// <summary>
        /// Left unassigned by PlateCalc unless it returns 0, whereas ErrorMessages and ErrorCodes
        /// are set on every return.
        /// </summary>
        public AHRIOutputs SummerOutputs;
        public AHRIOutputs WinterOutputs;
        /// <summary>
        /// Messages and codes are deduplicated separately, so index i of one list does not
        /// necessarily correspond to index i of the other.
        /// </summary>
        public List<string> ErrorMessages;
        public List<int> ErrorCodes;

    }
      
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class AHRIOutputs
    {
        public string PlateParts;
        public double EATR;
        public double OACF;
        public double PurgeAngle;
        public double SupplyAirFlow;
        public double ReturnAirFlow;
        public double OutdoorAirFlow;
        public double ExhaustAirFlow;
        public double NetOutdoorAirFlow;
        public double NetExhaustAirFlow;
        public double SupplySidePressureLoss;
        public double ExhaustSidePressureLoss;
        public double OutdoorPlenumPressure;
        public double SupplyPlenumPressure;
        public double ExhaustPlenumPressure;
        public double ReturnPlenumPressure;
        public Effectiveness Effectiveness;
        public RecoveryRatio RecoveryRatio;
        public string Certification;
        public string DesignConsiderationText;
        public double FrostTemperature;
        public double PreheatCapacityDegrees;
        public double PreheatTemperature;
        /// <summary>
        /// PlateCalc copies the same calculated value into both seasons' results.
        /// </summary>
        public double Preheater;
        public LeavingValues LeavingValues;
        public EnergyResult EnergyResult;

        public double TotalFanPower;
        /// <summary>
        /// Starts empty; PlateCalc writes nothing here and reports errors through ErrorCodes and
        /// ErrorMessages on the design-point object.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, string> Errors;

        public AHRIOutputs()
        {
            Errors = new System.Collections.Generic.Dictionary<int, string>();
        }

    }
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class LeavingValues {
        /// <summary>
        /// Summer and winter each get their own instance, filled from the season's supply-side and
        /// exhaust-side leaving-air results.
        /// </summary>
        public double SupplyAirDryBulb;
        public double SupplyAirWetBulb;
        public double SupplyAirRH;
        public double SupplyAirHumidityRatio;
        public double SupplyAirEnthalpy;
        public double ExhaustAirDryBulb;
        public double ExhaustAirWetBulb;
        public double ExhaustAirRH;
        public double ExhaustAirHumidityRatio;
        public double ExhaustAirEnthalpy;
    }

    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Effectiveness
    {
        public double Sensible;
        public double Latent;
        public double Total;
    }
}
