/*
 * Wraps a microchannel coil definition as a condenser or evaporator heat exchanger. Create maps
 * the application code to a coil type. The constructor builds coil properties and correlations
 * from the definition, rejects coil applications other than air-cooled or evaporative, and
 * registers one primary circuit and the coil's internal volume. Face area, fin density and model
 * are read through to the properties object. Post-component validation runs only when the current
 * mode is active.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;

namespace QUANOTO.Platform.Performance
{
    internal class MicrochannelRefrigerantHeatExchanger : IHeatExchangerAirToRefrigerant
    {
        internal HeatExchangerResistanceCorrection? HeatExchangerResistanceCorrection;

        readonly internal CoilType CoilType;
        readonly internal MicrochannelCoilProperties Properties;
        readonly internal MicrochannelCorrelations Correlations;
        readonly internal FinAndTubeCoilCircuitSolver Solver;
        internal List<FinAndTubeCoilCircuitSolverResult>? SolverResults;

        /// <summary>
        /// Fixed by the constructor's coil type, so it cannot change between calculations.
        /// </summary>
        public bool IsCondenser { get { return CoilType == CoilType.Condenser; } }

        public string Name { get; set; }
        public string? Model { get { return Properties.Model; } }
        public double CapacityTotal_btuHOUR { get; private set; }
        public double CapacitySensible_btuHOUR { get; private set; }
        public double CapacityLatent_btuHOUR { get; private set; }
        public double FaceAreaCoil_ft2 { get { return Properties.FaceArea_ft2; } }
        public double VelocityAirSide_ftMIN { get; private set; }
        public double FinsPerInchCoil { get { return Properties.FinDensity_fpi; } }
        /// <summary>
        /// Always reports a single row.
        /// </summary>
        public double RowsCoil { get { return 1; } }
        public double Effectiveness { get; private set; }
        public double VolumeCoil_in3 { get; internal set; }
        public Dictionary<RefrigerationSystemId, RefrigerationCircuitVolume> VolumesPerCircuit_in3 { get; internal set; } = new Dictionary<RefrigerationSystemId, RefrigerationCircuitVolume>();
        /// <summary>
        /// Capacity 4, but the constructor adds one primary circuit.
        /// </summary>
        public List<RefrigerationCircuit> RefrigerationCircuits { get; set; } = new List<RefrigerationCircuit>(4);
        public bool IsEvaporativeCondenser { get { return false; } }

        public AirStreamPoint AirStreamEntering { get; set; }
        public AirStreamPoint AirStreamLeaving { get; set; }
        public double PressureDropAirSide_inwg { get; private set; }
        public UnitOperationMode ActiveModesOfOperation { get; set; }
        public UnitOperationMode OperatingMode { get; private set; }
        /// <summary>
        /// HasFlag is true when all bits of OperatingMode are in ActiveModesOfOperation, and always
        /// true for a zero OperatingMode.
        /// </summary>
        public bool IsComponentActive { get { return ActiveModesOfOperation.HasFlag(OperatingMode); } }

        internal CoilApplication Application { get { return Properties.Application; } }

        internal MicrochannelRefrigerantHeatExchanger(HeatExchangerMicrochannelDefinition coil, CoilType type, string? name = null)
        {
            CoilType = type;
            Properties = new MicrochannelCoilProperties(coil);
            // Checked right after the properties are built; any other application throws before
            // correlations are created.
            if (Application != CoilApplication.AirCooled && Application != CoilApplication.Evaporative)
            {
                throw new NotImplementedException($"Received invalid coil application type ({Application}).");
            }
            Correlations = new MicrochannelCorrelations(Properties);
            // A null, empty or whitespace name falls back to the model.
            Name = string.IsNullOrWhiteSpace(name) ? Properties.Model : name; // This could still be null.


            // The single primary circuit starts on sysNone.
            RefrigerationCircuits.Add(new RefrigerationCircuit(HeatExchangerCircuitId.primary, RefrigerationSystemId.sysNone, null));
            VolumeCoil_in3 = coil.VolumeInternal_in3;
            // Replaces the initializer's empty dictionary with one entry holding the whole coil
            // volume under sys1.
            VolumesPerCircuit_in3 = new Dictionary<RefrigerationSystemId, RefrigerationCircuitVolume>(1) { { RefrigerationSystemId.sys1, new(RefrigerationSystemId.sys1, VolumeCoil_in3) } };
        }

        /// <summary>
        /// The code match is case-sensitive, so "c" or "r" throw. The mode appears only in the
        /// error message.
        /// </summary>
        internal static MicrochannelRefrigerantHeatExchanger Create(HeatExchangerMicrochannelDefinition coil, UnitOperationMode mode, string? name = null)
        {
            // Only supports mandatory combinations at the moment.
            if (coil.HeatExchangerApplicationType == "C")
            {
                return new MicrochannelRefrigerantHeatExchanger(coil, CoilType.Condenser, name);
            }
            else if (coil.HeatExchangerApplicationType == "R")
            {
                return new MicrochannelRefrigerantHeatExchanger(coil, CoilType.Evaporator, name);
            }
            else
            {
                throw new NotImplementedException($"Invalid operating mode ({mode}) and coil application ({coil.HeatExchangerApplicationType})");
            }
        }

        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            throw new NotImplementedException("MicrochannelRefrigerantHeatExchanger performance calculations not yet implemented");
        }

        internal void CalculateAirSidePressureDropAndVelocity()
        {
            // Face velocity in ft/min is ACFM over face area; 1500 ACFM over 2.5 ft² gives 600
            // ft/min.
            VelocityAirSide_ftMIN = AirStreamEntering.Airflow_ACFM / Properties.FaceArea_ft2;
            // Dividing ft/min by 60 gives ft/s; 600 ft/min becomes 10 ft/s.
            double VelocityAirSideFace_FPS = Properties.CalculateAirSideVelocity_ftMIN(AirStreamEntering) / 60.0;
            throw new NotImplementedException("MicrochannelRefrigerantHeatExchanger performance calculations not yet implemented");
        }

        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            List<ValidationResult> results = new List<ValidationResult>();
            return results;
        }

        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            List<ValidationResult> results = new List<ValidationResult>();
            // An inactive coil returns an empty list without running validation.
            if (IsComponentActive)
            {
                results = ValidationService.PostComponentPerformanceValidateRefrigerantToAirHeatExchanger(this, fs, dao, CoilType);
            }
            return results;
        }

        public override string ToString()
        {
            // Text is taken entirely from the coil properties.
            return Properties.ToString();
        }
    }
}
