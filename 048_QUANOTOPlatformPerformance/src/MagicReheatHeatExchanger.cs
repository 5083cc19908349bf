/*
 * Models a reheat coil whose performance is not simulated from the coil. When active, it raises
 * the entering air's enthalpy by TargetCapacity divided by mass flow, keeps grains constant and
 * reports the whole capacity as sensible. When inactive, it passes the air through with zero
 * capacity. Both paths lower the leaving relative pressure by an empirical air-side pressure drop
 * built from face velocity, a fixed row count and a fixed fin density, which Load sets from a
 * microchannel definition. AirStreamEntering must be set before CalculatePerformance, which
 * records the mode, marks the coil as a condenser and branches on IsComponentActive.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Fluid;

namespace QUANOTO.Platform.Performance
{
    internal class MagicReheatHeatExchanger : IHeatExchangerDxReheat, IComponent
    {

        #region Internal Properties

        public MicrochannelDetailedModel DetailedPerformanceModel { get; set; }
        public MicrochannelDetailedModelGeometry HeatExchangerGeometry { get; set; }

        #region Air Properties

        public AirStreamPoint AirStreamEntering { get; set; }
        public AirStreamPoint AirStreamLeaving { get; set; }
        /// <summary>
        /// Air Pressure drop across the indoor coil [in.wg]
        /// </summary>
        public double PressureDropAirSide_inwg { get; private set; }
        public double FaceAreaCoil_ft2 { get; private set; }
        public double VelocityAirSide_ftMIN { get; private set; }
        public double FinsPerInchCoil { get; private set; }
        public double RowsCoil { get; private set; }
        public double Effectiveness { get; }
        #endregion

        #region Refrigerant Properties

        public double VolumeCoil_in3 { get; private set; }

        public Dictionary<RefrigerationSystemId, RefrigerationCircuitVolume> VolumesPerCircuit_in3 { get; private set; }
        #endregion
        public bool IsEvaporativeCondenser => false;
        public string Model { get; set; }
        #endregion

        #region IComponent Interface Implementation
        public double CapacityTotal_btuHOUR { get; private set; }
        public double CapacitySensible_btuHOUR { get; private set; }
        public double CapacityLatent_btuHOUR { get; private set; }
        /// <summary>
        /// The allowable modes of operation for this component.
        /// </summary>
        public UnitOperationMode ActiveModesOfOperation { get; set; }
        /// <summary>
        /// The current operating mode for the component.
        /// </summary>
        public UnitOperationMode OperatingMode { get; private set; }
        /// <summary>
        /// Returns True if OperatingMode is an activeModeOfOperation
        /// </summary>
        public bool IsComponentActive => ActiveModesOfOperation.HasFlag(OperatingMode);
        #endregion

        #region IComponentRefrigeration Interface Implementation
        public List<RefrigerationCircuit> RefrigerationCircuits { get; set; }
        #endregion

        #region IHeatExchangerRefrigerant Interface Implementation
        public bool IsCondenser { get; private set; }
        #endregion

        #region MagicReheat Specific Properties
        public string Name { get; set; }
        /// <summary>
        /// Heat added to the air when active. It is copied straight into CapacityTotal_btuHOUR and
        /// CapacitySensible_btuHOUR, so it is in btu/hr.
        /// </summary>
        public double TargetCapacity { get; set; }
        public double MaxReheatCapacityFactor { get; set; }
        #endregion

        #region Public Methods
        public MagicReheatHeatExchanger()
        {
            RefrigerationCircuits = new List<RefrigerationCircuit>();
            HeatExchangerGeometry = new MicrochannelDetailedModelGeometry();
        }

        /// <summary>
        /// The parameterless constructor runs first, so RefrigerationCircuits exists before Load
        /// adds its circuit.
        /// </summary>
        public MagicReheatHeatExchanger(HeatExchangerMicrochannelDefinition input) : this()
        {
            Load(input);
            DetailedPerformanceModel = new MicrochannelDetailedModel(input, null);
        }

        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            OperatingMode = operatingMode;

            // Set on every call, in both on and off modes, because this coil only ever adds heat
            // to the air.
            IsCondenser = true;

            if (IsComponentActive)
            {
                CalculatePerformanceComponentOn();
            }
            else
            {
                CalculatePerformanceComponentOff();
            }
        }

        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            throw new NotImplementedException();
        }

        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region Private Methods
        private double CalculatePressureDropAirSide()
        {
            // This factor is 1 at 12 fins per inch, and each fin per inch above or below shifts it
            // by 6.25%. With the 14 FPI fixed in Load it is 1.125.
            double finCorrectionFactors = (FinsPerInchCoil - 12d) * 0.0625d + 1d;

            // Result in in.wg. For example, at 500 ft/min with 1 row and 14 FPI: 0.006 × 5^1.658
            // (about 14.42) × 1 × 1.125 gives about 0.097.
            return 0.006 * Math.Pow(VelocityAirSide_ftMIN / 100d, 1.658) * RowsCoil * finCorrectionFactors;
        }

        private void CalculatePerformanceComponentOn()
        {
            // Enthalpy rise per unit of air mass. For example, a TargetCapacity of 9000 with a
            // mass flow of 4500 gives a rise of 2. A zero mass flow gives an infinite result,
            // since this is double division.
            double deltaEnthalpyTarget = TargetCapacity / AirStreamEntering.MassFlowRate;
            // Face velocity is actual volumetric flow over face area; a zero face area yields
            // infinity.
            VelocityAirSide_ftMIN = AirStreamEntering.ActualVolumetricFlowRate / FaceAreaCoil_ft2;
            PressureDropAirSide_inwg = CalculatePressureDropAirSide();
            // The entering stream is copied so that it is left unchanged. Only grains and enthalpy
            // are then re-specified, so no moisture is removed, which is why latent capacity is
            // zero.
            AirStreamLeaving = AirStreamEntering.CopyOf();
            AirStreamLeaving.UpdateConditions(PsychrometricInputOption.GrainsEnthalpy, AirStreamEntering.Grains, AirStreamEntering.Enthalpy + deltaEnthalpyTarget, AirStreamEntering.Altitude);
            // Applied after UpdateConditions so that the state recalculation does not overwrite
            // the reduced pressure.
            AirStreamLeaving.RelativePressure -= PressureDropAirSide_inwg;
            CapacityTotal_btuHOUR = TargetCapacity;
            CapacitySensible_btuHOUR = TargetCapacity;
            CapacityLatent_btuHOUR = 0;
        }

        private void CalculatePerformanceComponentOff()
        {
            // Air still crosses the idle coil, so its pressure drop is still charged even though
            // no heat is added.
            VelocityAirSide_ftMIN = AirStreamEntering.ActualVolumetricFlowRate / FaceAreaCoil_ft2;
            PressureDropAirSide_inwg = CalculatePressureDropAirSide();
            AirStreamLeaving = AirStreamEntering.CopyOf();
            AirStreamLeaving.RelativePressure -= PressureDropAirSide_inwg;
            CapacityTotal_btuHOUR = 0;
            CapacitySensible_btuHOUR = 0;
            CapacityLatent_btuHOUR = 0;

        }

        private void Load(HeatExchangerMicrochannelDefinition input)
        {
            MicrochannelDetailedModel performanceModel = new MicrochannelDetailedModel(input, null);

            FaceAreaCoil_ft2 = performanceModel.FaceAreaCoil_ft2;
            // The row count and fin density are fixed here rather than read from the definition,
            // and they only feed the pressure drop formula.
            RowsCoil = 1;
            FinsPerInchCoil = 14;
            VolumeCoil_in3 = input.VolumeInternal_in3;
            HeatExchangerGeometry = performanceModel.HeatExchangerGeometry;
            Model = input.Model;
            // A single circuit on system Zero.
            RefrigerationCircuits.Add(new RefrigerationCircuit(HeatExchangerCircuitId.One, RefrigerationSystemId.Zero, null));
        }
        #endregion
    }
}
