using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Performance.Refrigeration;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.HeatExchanger
{
    /// <summary>
    /// A heat exchanger model that adds its target capacity to its entering air stream as dry-bulb (only) reheat while it is active,
    /// and passes the air stream through unchanged (apart from the air-side pressure drop) while it is off. This is to mimic coil behavior
    /// for dynamic, system-isolated load calculations.
    /// </summary>
    internal partial class MagicReheatHeatExchanger : IHeatExchangerDxReheat
    {
        #region Properties

        public MicrochannelDetailedModel DetailedPerformanceModel { get; set; }

        public MicrochannelDetailedModelGeometry HeatExchangerGeometry { get; set; }

        public bool IsEvaporativeCondenser => false;

        public List<RefrigerationCircuit> RefrigerationCircuits { get; set; }
        /// <summary>
        /// Whether or not the heat exchanger is running as a condenser.
        /// </summary>
        public bool IsCondenser { get; private set; }

        public string Name { get; set; }
        public string Model { get; set; }
        public AirStreamPoint AirStreamEntering { get; set; }
        public AirStreamPoint AirStreamLeaving { get; set; }
        public double PressureDropAirSide_inwg { get; private set; }
        public double FaceAreaCoil_ft2 { get; private set; }
        public double VelocityAirSide_ftMIN { get; private set; }
        public double FinsPerInchCoil { get; private set; }
        public double RowsCoil { get; private set; }

        /// <summary>
        /// Effectiveness is currently uniquely defined at unit creation due to this IHeatExchangerDxReheat behavior.
        /// </summary>
        public double Effectiveness { get; }

        /// <summary>
        /// Total heat exchanger (coil) volume.
        /// </summary>
        public double VolumeCoil_in3 { get; private set; }

        /// <summary>
        /// The total effective refrigerant volumes as they relate to all or respective accumulators.
        /// </summary>
        public Dictionary<RefrigerationSystemID, RefrigerationCircuitVolume> VolumesPerCircuit_in3 { get; private set; }
        public UnitOperationMode ActiveModesOfOperation { get; set; }
        public UnitOperationMode OperatingMode { get; private set; }
        /// <summary>
        /// Active only when the current operating mode's flags are all contained in
        /// ActiveModesOfOperation; a mode of zero (no flags) always counts as active.
        /// </summary>
        public bool IsComponentActive => ActiveModesOfOperation.HasFlag(OperatingMode);
        public double TargetCapacity { get; set; }
        public double CapacityTotal_btuHR { get; private set; }
        public double CapacitySensible_btuHR { get; private set; }
        public double CapacityLatent_btuHR { get; private set; }
        public double MaxReheatCapacityFactor { get; set; }

        #endregion

        public MagicReheatHeatExchanger()
        {
            RefrigerationCircuits = new List<RefrigerationCircuit>();
            HeatExchangerGeometry = new MicrochannelDetailedModelGeometry();
        }

        public MagicReheatHeatExchanger(HeatExchangerMicrochannelDetailedModel input) : this()
        {
            Load(input);
            DetailedPerformanceModel = new MicrochannelDetailedModel(input);
        }

        #region Methods

        /// <summary>
        /// Sets OperatingMode before testing IsComponentActive, because that test reads the mode
        /// just stored; IsCondenser is always true for this model.
        /// </summary>
        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            OperatingMode = operatingMode;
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

        /// <summary>
        /// Empirical air-side drop in inches of water, scaled linearly by rows and by a fin-density
        /// factor referenced to 12 fins per inch. Example: 500 ft/min, 1 row, 14 FPI gives factor
        /// 1.125 and about .006 * 5^1.658 * 1.125, roughly 0.10 in wg.
        /// </summary>
        private double CalculatePressureDropAirSide()
        {
            // Estimate pressure drop based on current num fins/inch and num rows deep
            // expressed as FPI offset from 12
            double fpi_offset = FinsPerInchCoil - 12;
            // Factor each extra or removed fin by 1/16".
            double fin_size_pressure_drop_correction_factor = fpi_offset * ((double)1 / 16) + 1;
            // Relies on VelocityAirSide_ftMIN being set first; both callers compute velocity just
            // before calling this.
            return .006 * Math.Pow(VelocityAirSide_ftMIN / 100, 1.658) * RowsCoil * fin_size_pressure_drop_correction_factor;
        }

        /// <summary>
        /// Enthalpy rise per unit of air mass flow equals the target capacity divided by the mass
        /// flow, so a zero mass flow gives an infinite or undefined rise.
        /// </summary>
        private void CalculatePerformanceComponentOn()
        {
            // Despite the name, this is the enthalpy added per unit mass, not a minimum; the units
            // of TargetCapacity and MassFlowRate must agree for it to be an enthalpy.
            double minCapacity = TargetCapacity / AirStreamEntering.MassFlowRate;

            // A zero face area produces an infinite velocity and pressure drop; Load takes the
            // area from the detailed model's geometry.
            VelocityAirSide_ftMIN = AirStreamEntering.ActualVolumetricFlowRate / FaceAreaCoil_ft2;
            PressureDropAirSide_inwg = CalculatePressureDropAirSide();

            AirStreamLeaving = AirStreamEntering.CopyOf();
            // Holding grains (moisture) constant while raising enthalpy makes the change purely
            // sensible, which is why latent capacity is zero below.
            AirStreamLeaving.UpdateConditions(PsychrometricInputOption.GrainsEnthalpy, AirStreamEntering.Grains, AirStreamEntering.Enthalpy + minCapacity, AirStreamEntering.Altitude);
            // The pressure drop is applied after UpdateConditions so that recomputing the state
            // does not overwrite the reduced pressure.
            AirStreamLeaving.RelativePressure -= PressureDropAirSide_inwg;

            CapacityTotal_btuHR = TargetCapacity;
            CapacitySensible_btuHR = TargetCapacity;
            CapacityLatent_btuHR = 0;
        }

        /// <summary>
        /// Even when off, the coil still obstructs airflow, so velocity and pressure drop are
        /// computed exactly as when on.
        /// </summary>
        private void CalculatePerformanceComponentOff()
        {
            VelocityAirSide_ftMIN = AirStreamEntering.ActualVolumetricFlowRate / FaceAreaCoil_ft2;
            PressureDropAirSide_inwg = CalculatePressureDropAirSide();

            AirStreamLeaving = AirStreamEntering.CopyOf();
            AirStreamLeaving.RelativePressure -= PressureDropAirSide_inwg;

            CapacityTotal_btuHR = 0;
            CapacitySensible_btuHR = 0;
            CapacityLatent_btuHR = 0;
        }
        #endregion

        /// <summary>
        /// Rows and fins per inch are fixed here rather than read from input, so the pressure-drop
        /// estimate does not follow the input FinsPerInch.
        /// </summary>
        private void Load(HeatExchangerMicrochannelDetailedModel input)
        {
            // A second detailed model is built only to obtain the face area and geometry; the
            // constructor builds another one for DetailedPerformanceModel.
            var detailedModel = new MicrochannelDetailedModel(input);
            FaceAreaCoil_ft2 = detailedModel.FaceAreaCoil_ft2;

            RowsCoil = 1;
            FinsPerInchCoil = 14;

            VolumeCoil_in3 = input.VolumeInternal_in3;

            HeatExchangerGeometry = detailedModel.HeatExchangerGeometry;
            Model = input.Model;

            RefrigerationCircuits.Add(new RefrigerationCircuit("A"));
        }
    }
}
