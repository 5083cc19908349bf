/*
 * Models a reheat coil that adds a requested heat load to an air stream, using either a
 * microchannel model or a fin-and-tube model, which Create chooses from the coil data.
 * CalculatePerformance records the operating mode, then takes the on path or the off path
 * depending on whether that mode is among ActiveModesOfOperation. Both paths first compute face
 * velocity and air-side pressure drop, copy the entering air to the leaving air and subtract the
 * drop from its relative pressure. The on path also raises enthalpy by TargetCapacity per pound of
 * air at constant moisture. AirStreamEntering and TargetCapacity must be set before
 * CalculatePerformance runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform;
using QUANOTO.Platform.Calculation;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;

using static System.Math;


namespace QUANOTO.Platform.Performance
{
	class HeatExchangerReheat
	{
		/// <summary>
		/// Set only by the microchannel constructor; it stays null when the coil is fin-and-tube.
		/// </summary>
		internal readonly MicrochannelDetailedModel Microchannel;

		/// <summary>
		/// Set only by the fin-and-tube constructor; it stays null when the coil is microchannel.
		/// </summary>
		internal readonly FinAndTubeRefrigerantHeatExchanger_Edt FinTube;

		public double FaceAreaCoil_ft2 { get; private set; }
		public double FaceVelocity_ftMIN { get; private set; } = 0.0;
		public double Effectiveness { get; } = 0.90;

		public double VolumeCoil_in3 { get; private set; } = 0.0;
        /// <summary>
        /// Holds one entry, keyed by the primary system, that carries the whole coil's internal
        /// volume.
        /// </summary>
        public Dictionary<RefrigerationSystemId, RefrigerationCircuitVolume> VolumesPerCircuit_in3 { get; private set; } = null;

        public string Model { get; set; }

		public double CapacityTotal_btuHOUR { get; private set; } = 0.0;

		public double CapacitySensible_btuHOUR { get; private set; } = 0.0;
		public double CapacityLatent_btuHOUR { get; private set; } = 0.0;

		public AirStreamPoint AirStreamEntering { get; set; } = null;
		public AirStreamPoint AirStreamLeaving { get; set; } = null;
		public double PressureDropAirSide_inwg { get; private set; } = 0.0;

		public UnitOperationMode ActiveModesOfOperation { get; set; } = UnitOperationMode.HeatingOrCoolingCoil;
		public UnitOperationMode OperatingMode { get; private set; } = UnitOperationMode.None;
		/// <summary>
		/// HasFlag returns true for a zero flag, so an OperatingMode of None counts as active.
		/// </summary>
		public bool IsComponentActive => ActiveModesOfOperation.HasFlag(OperatingMode);

		public List<RefrigerationCircuit> RefrigerationCircuits { get; set; } = null;

		public string Name { get; set; } = null;

		/// <summary>The target capacity for the heat exchanger, presumably from a climate control.</summary>
		public double TargetCapacity { get; set; }

		/// <summary>The maximum capacity factor of the reheat coils to modulate, typical from 0 to 1.</summary>
		public double MaxReheatCapacityFactor { get; set; }

		internal bool UseActualCoilInformationForPressureDrop { get; set; } = true;

		/// <summary>
		/// Gives the inner model fresh air points so it can be evaluated before outside air is
		/// assigned; Model takes the given name, or the data's model when name is null.
		/// </summary>
		internal HeatExchangerReheat(HeatExchangerMicrochannelDefinition data, string name)
		{
			Microchannel = new MicrochannelDetailedModel(data, name)
			{
				AirStreamEntering = new AirStreamPoint(),
				AirStreamLeaving = new AirStreamPoint(),
			};
			FaceAreaCoil_ft2 = Microchannel.FaceAreaCoil_ft2;
			VolumeCoil_in3 = data.VolumeInternal_in3;
			VolumesPerCircuit_in3 = new Dictionary<RefrigerationSystemId, RefrigerationCircuitVolume>() { { RefrigerationSystemId.OnlyOrPrimary, new RefrigerationCircuitVolume(RefrigerationSystemId.OnlyOrPrimary, VolumeCoil_in3) } };
			Model = name ?? data.Model;
			RefrigerationCircuits = [ new RefrigerationCircuit(HeatExchangerCircuitId.OnlyOrPrimary) ];
		}
		/// <summary>
		/// Private, so fin-and-tube reheat coils can only be built through Create.
		/// </summary>
		private HeatExchangerReheat(HeatExchangerFinTubeCoil data, string name)
		{
			FinTube = FinAndTubeRefrigerantHeatExchanger_Edt.Create(data, UnitOperationMode.HeatingOrCoolingCoil, name);
			FinTube.AirStreamEntering = new AirStreamPoint();
            FinTube.AirStreamLeaving = new AirStreamPoint();
            FinTube.RefrigerationCircuits = [new RefrigerationCircuit(HeatExchangerCircuitId.OnlyOrPrimary, RefrigerationSystemId.OnlyOrPrimary)];
            FaceAreaCoil_ft2 = FinTube.CalculateFaceArea_ft2();
			VolumeCoil_in3 = data.VolumeInternal_in3;
			VolumesPerCircuit_in3 = new Dictionary<RefrigerationSystemId, RefrigerationCircuitVolume>() { { RefrigerationSystemId.OnlyOrPrimary, new RefrigerationCircuitVolume(RefrigerationSystemId.OnlyOrPrimary, VolumeCoil_in3) } };
			Model = data.Model;
			RefrigerationCircuits = [ new RefrigerationCircuit(HeatExchangerCircuitId.OnlyOrPrimary) ];
		}

		/// <summary>
		/// When the data has both coil kinds, fin-and-tube wins because it is checked first.
		/// </summary>
		internal static HeatExchangerReheat Create(HeatExchangerData data, string name)
		{
			if (data.HasFinTube)
			{
				return new HeatExchangerReheat(data.FinTube, name);
			}
			else if (data.HasMicrochannel)
			{
				return new HeatExchangerReheat(data.Microchannel, name);
			}
			else
			{
				throw new NotImplementedException("Received unknown/invalid coil type.");
			}
		}

		public void CalculatePerformance(UnitOperationMode operatingMode) 
		{
			OperatingMode = operatingMode;
			if (IsComponentActive)
			{
				CalculatePerformanceComponentOn();
			}
			else
			{
				CalculatePerformanceComponentOff();
			}
		}

		#region Component On

		/// <summary>
		/// Either asks the wrapped coil model for its air-side drop or, when that option is off,
		/// uses a fixed one-row correlation of face velocity.
		/// </summary>
		internal double CalculatePressureDropAirSide()
		{
			if (UseActualCoilInformationForPressureDrop)
			{
				if (Microchannel is not null)
				{
					Microchannel.AirStreamEntering = new AirStreamPoint(AirStreamEntering);
					// Runs the microchannel in its off state only to obtain the air-side pressure
					// drop.
					Microchannel.CalculateMicrochannelOff();
					return Microchannel.PressureDropAirSide_inwg;
				}
                else if (FinTube is not null)
                {
					FinTube.AirStreamEntering = new AirStreamPoint(AirStreamEntering);
					FinTube.CalculateAirSidePressureDropAndVelocity();
					return FinTube.PressureDropAirSide_inwg;
                }
				else
				{
					throw new NotImplementedException("Encountered unknown/invalid heat exchanger type.");
				}
			}
			else
			{
				// Example: cmu = 1 + (14 − 12) × 0.0625 = 1.125; at 500 ft/min, 5^1.658 ≈ 14.42,
				// so the drop ≈ 0.006 × 14.42 × 1.125 ≈ 0.097 inwg.
				double dynamicViscosityRatio = 14;
				double cva = 1; // 1 row

				double cmu = 1.0 + (dynamicViscosityRatio - 12) * 0.0625; // from E-CAT
				double airFlowFactor = (FaceVelocity_ftMIN / 100.0);
				double pressureDrop_inwg = 0.006 * Pow(airFlowFactor, 1.658) * cva * cmu;
				return pressureDrop_inwg; 
			}
		}
		private void CalculatePerformanceComponentOn()
		{
			// Must come before the pressure-drop call, because the correlation branch reads
			// FaceVelocity_ftMIN.
			FaceVelocity_ftMIN = this.AirStreamEntering.Airflow_ACFM / FaceAreaCoil_ft2;
			PressureDropAirSide_inwg = CalculatePressureDropAirSide();

			// Dividing Btu/h by lbm/h gives Btu per pound of air; for example, 10,000 Btu/h over
			// 5,000 lbm/h adds 2 Btu/lbm.
			double capacityPer_btuHOURlbAIR = TargetCapacity / AirStreamEntering.MassFlow_lbmHOUR;

			AirStreamLeaving = new AirStreamPoint(AirStreamEntering);

			// Holding grains fixed while raising enthalpy makes all the added heat sensible, which
			// is why latent capacity is set to zero below.
			AirStreamLeaving.UpdateConditions(PsychrometricInputs.HA_GR, AirStreamEntering.Grains_grainsLBM, AirStreamEntering.Enthalpy_btuLBM + capacityPer_btuHOURlbAIR, AirStreamEntering.Altitude_ft);
			AirStreamLeaving.RelativePressure_inwg -= PressureDropAirSide_inwg;

			// Save performance data.
			CapacityTotal_btuHOUR = TargetCapacity;
			CapacitySensible_btuHOUR = TargetCapacity;
			CapacityLatent_btuHOUR = 0.0;
		}
		#endregion

		#region Component Off

		/// <summary>
		/// The coil still sits in the airstream when off, so the pressure drop is applied but no
		/// heat is added.
		/// </summary>
		private void CalculatePerformanceComponentOff()
		{
			// Calculate air-side pressure drop
			FaceVelocity_ftMIN = this.AirStreamEntering.Airflow_ACFM / FaceAreaCoil_ft2;
			PressureDropAirSide_inwg = CalculatePressureDropAirSide();

			AirStreamLeaving = new AirStreamPoint(AirStreamEntering);
			AirStreamLeaving.RelativePressure_inwg -= PressureDropAirSide_inwg;

			// Save performance data.
			CapacityTotal_btuHOUR = 0.0;
			CapacitySensible_btuHOUR = 0.0;
			CapacityLatent_btuHOUR = 0.0;
		}
		#endregion
	}

}
