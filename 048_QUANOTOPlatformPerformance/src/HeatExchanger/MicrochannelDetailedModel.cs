/*
 * Models a single-circuit microchannel coil between an air stream and a refrigerant stream by
 * filling a CoilMain solver's inputs from stored geometry and the two entering streams, then
 * copying the solver's results onto this coil, its one circuit and the leaving air stream.
 * Construction from an input entity copies the geometry, adds circuit "A" tagged SystemA1, records
 * that circuit's internal volume and builds the solver geometry once. CalculatePerformance then
 * picks an on path, which rebuilds the solver geometry before every solve, or an off path, which
 * runs the solver with zero refrigerant flow to get the air-side pressure loss. AirStreamEntering,
 * and on the on path the circuit's entering refrigerant point, must be set before calling it.
 */
using QUANOTO.Platform.Calculation.Fluid;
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
	internal class MicrochannelDetailedModel : IHeatExchangerAirToRefrigerant
	{
		#region Fields

		/// <summary>
		/// Solver instance. InitializeMicrochannelGeometry replaces it with a new object, so any
		/// inputs must be set after that call. Load builds it first, and the on path builds it
		/// again on every run.
		/// </summary>
		CoilMain MicroChannelCoil;
		/// <summary>
		/// Result of the latest MainCalc. Both the on and off paths read it right after solving.
		/// </summary>
		CoilOutputs Outputs;

		#endregion

		#region Properties

		public string Model { get; set; }
		public double CapacityTotal_btuHR { get; private set; }
		public double CapacitySensible_btuHR { get; private set; }
		public double CapacityLatent_btuHR { get; private set; }
		public AirStreamPoint AirStreamEntering { get; set; }
		public AirStreamPoint AirStreamLeaving { get; set; }
		public double PressureDropAirSide_inwg { get; set; }
		public double FaceAreaCoil_ft2 { get; private set; }
		public double VelocityAirSide_ftMIN { get; private set; }
		public double FinsPerInchCoil { get; }
		public double RowsCoil { get; }
		public double Effectiveness { get; }

		/// <summary>
		/// Is this coil running as an evaporative condenser?
		/// </summary>
		public bool IsEvaporativeCondenser => false; // currently this is the only acceptable option for all microchannel coils, in this application. 

		public double VolumeCoil_in3 { get; private set; }
		/// <summary>
		/// Keyed by refrigeration system. Load writes a single SystemA1 entry that holds the
		/// input's internal volume.
		/// </summary>
		public Dictionary<RefrigerationSystemID, RefrigerationCircuitVolume> VolumesPerCircuit_in3 { get; private set; } = new Dictionary<RefrigerationSystemID, RefrigerationCircuitVolume>();
		public List<RefrigerationCircuit> RefrigerationCircuits { get; set; }

		/// <summary>
		/// Whether or not the heat exchanger is running as a condenser.
		/// </summary>
		public bool IsCondenser { get; private set; }

		/// <summary>
		/// Friendly user-defined name of the coil
		/// </summary>
		public string Name { get; set; }
		public MicrochannelDetailedModelGeometry HeatExchangerGeometry { get; set; }
		public UnitOperationMode ActiveModesOfOperation { get; set; }
		public UnitOperationMode OperatingMode { get; private set; }
		/// <summary>
		/// HasFlag is true when every flag of OperatingMode is also set in ActiveModesOfOperation,
		/// so an OperatingMode of zero always counts as active.
		/// </summary>
		public bool IsComponentActive => ActiveModesOfOperation.HasFlag(OperatingMode);

		#endregion

		#region Constructors

		public MicrochannelDetailedModel()
		{
			RefrigerationCircuits = new List<RefrigerationCircuit>();
			HeatExchangerGeometry = new MicrochannelDetailedModelGeometry();
		}

		/// <summary>
		/// Chaining to the parameterless constructor creates RefrigerationCircuits before Load adds
		/// circuit "A" to it.
		/// </summary>
		public MicrochannelDetailedModel(HeatExchangerMicrochannelDetailedModel input) : this()
		{
			Load(input);
		}

		#endregion

		#region Methods

		public void CalculatePerformance(UnitOperationMode	 operatingMode)
		{
			OperatingMode = operatingMode;
			// Reset on every call. Air warmer than the entering refrigerant means the coil takes
			// heat from the air, so it is treated as an evaporator. Example: 80°F air over 45°F
			// refrigerant gives false.
			IsCondenser = true;
			// Single() throws unless exactly one circuit exists. The && means it is evaluated only
			// when the component is active; the off path calls it again.
			if (IsComponentActive && RefrigerationCircuits.Single().IsSystemOn)
			{
				if (AirStreamEntering.DryBulb > RefrigerationCircuits[0].RefrigerantEnteringConnection.RefrigerationStreamPoint.Temperature)
				{
					IsCondenser = false;
				}
				CalculatePerformanceComponentOn();
			}
			else
			{
				CalculatePerformanceComponentOff();
			}
		}

		private void CalculatePerformanceComponentOn()
		{
			// Geometry is rebuilt first because CalculateMicrochannel writes into the new solver
			// object and needs the face area for velocity.
			InitializeMicrochannel();
			CalculateMicrochannel();
		}

		private void CalculatePerformanceComponentOff()
		{
			// Uses the solver built in Load or by an earlier on-path run. Only its air-side
			// pressure loss is kept.
			CalculateMicrochannelOff();
			RefrigerationCircuit ResultCircuit = RefrigerationCircuits.Single();
			CapacityTotal_btuHR = 0;
			CapacitySensible_btuHR = 0;
			CapacityLatent_btuHR = 0;

			ResultCircuit.CapacityTotal = 0;
			ResultCircuit.CapacitySensible = 0;
			ResultCircuit.CapacityLatent = 0;
			ResultCircuit.Airflow = AirStreamEntering.ActualVolumetricFlowRate;
			// The null-conditional leaves the leaving point null when no entering point was set,
			// instead of throwing.
			ResultCircuit.RefrigerantLeavingConnection.RefrigerationStreamPoint = ResultCircuit.RefrigerantEnteringConnection.RefrigerationStreamPoint?.CopyOf();
			AirStreamLeaving = AirStreamEntering.CopyOf();
		}

		public void CalculateMicrochannel()
		{
			// Initial guess for the solver's final temperature. Example: a saturation temperature
			// of 120°F gives 95°F.
			double saturationTemperatureMinusDegF = 25;
			RefrigerationCircuit ResultCircuit;

			ResultCircuit = RefrigerationCircuits[0];

			MicroChannelCoil.Inputs.FluidFlowVolumetric = AirStreamEntering.ActualVolumetricFlowRate;
			MicroChannelCoil.Inputs.TubeMaterial = "aluminum";
			MicroChannelCoil.Inputs.FinalTemp_guess[0] = ResultCircuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.SaturationTemperature - saturationTemperatureMinusDegF;
			// An existing inlet point is updated in place; a new one is created only when the slot
			// is empty.
			if (MicroChannelCoil.Inputs.RefrigerantInlet[0] == null)
			{
				MicroChannelCoil.Inputs.RefrigerantInlet[0] =
					new FluidPoint(
						ResultCircuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.FluidName,
						FluidPointInputOption.T_dew_2014ASHRAERefrigeration,
						ResultCircuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.Temperature,
						ResultCircuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.SaturationTemperature);
			}
			else
			{
				MicroChannelCoil.Inputs.RefrigerantInlet[0].UpdateConditions(
					FluidPointInputOption.T_dew_2014ASHRAERefrigeration,
					ResultCircuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.Temperature,
					ResultCircuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.SaturationTemperature);
			}
			// In lb/hr. Zero or negative flow skips the refrigerant energy balance further down.
			MicroChannelCoil.Inputs.MassFlowRef_LBMhour[0] = ResultCircuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.MassFlowRatePoundsPerHour;
			
			if (MicroChannelCoil.Inputs.AirInlet == null)
			{
				MicroChannelCoil.Inputs.AirInlet = new PsychrometricPoint(
				PsychrometricInputOption.DB_WB,
				AirStreamEntering.DryBulb,
				AirStreamEntering.WetBulb,
				AirStreamEntering.Altitude);
			}
			else
			{
				MicroChannelCoil.Inputs.AirInlet.UpdateConditions(
					PsychrometricInputOption.DB_WB,
					AirStreamEntering.DryBulb,
					AirStreamEntering.WetBulb,
					AirStreamEntering.Altitude);
			}
			// The solver's "fluid" here is the air, since FluidFlowVolumetric holds the airflow.
			// LeavingFluidTemp therefore serves as the leaving air dry bulb.
			Outputs = MicroChannelCoil.MainCalc();

			double TempCoilLeavingDB = Outputs.LeavingFluidTemp;

			//Setting the fluid point.
			for (int i = 0; i < 1; i++)
			{
				// Outlet state is pressure = inlet pressure minus refrigerant loss, and enthalpy =
				// inlet enthalpy minus capacity per unit mass flow. Example: 180 Btu/lb inlet,
				// 12000 Btu/hr over 400 lb/hr gives 150 Btu/lb.
				if (MicroChannelCoil.Inputs.MassFlowRef_LBMhour[i] > 0.0)
				{
					if (Outputs.RefrigerantOutlet[i] == null)
					{
						Outputs.RefrigerantOutlet[i] =
							new FluidPoint(
								ResultCircuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.FluidName,
								FluidPointInputOption.H_p,
								MicroChannelCoil.Inputs.RefrigerantInlet[i].Pressure - Outputs.PressureLoss_ref[i],
								MicroChannelCoil.Inputs.RefrigerantInlet[i].Enthalpy - (Outputs.CapacityPerCircuit[i]) / MicroChannelCoil.Inputs.MassFlowRef_LBMhour[i]);
					}
					else
					{
						Outputs.RefrigerantOutlet[i].UpdateConditions(
							FluidPointInputOption.H_p,
							MicroChannelCoil.Inputs.RefrigerantInlet[i].Pressure - Outputs.PressureLoss_ref[i],
							MicroChannelCoil.Inputs.RefrigerantInlet[i].Enthalpy - (Outputs.CapacityPerCircuit[i]) / MicroChannelCoil.Inputs.MassFlowRef_LBMhour[i]);
					}
				}
				else
				{
					// With no flow the outlet is the same object as the inlet, so later updates to
					// one show in the other.
					Outputs.RefrigerantOutlet[i] = MicroChannelCoil.Inputs.RefrigerantInlet[i];
				}
			}

			CapacityTotal_btuHR = Outputs.Capacity;
			// All capacity is reported as sensible. The latent value is not written here.
			CapacitySensible_btuHR = Outputs.Capacity;

			// Circuit values come from index 0, the only circuit, matching NCircuits = 1.
			ResultCircuit.CapacityTotal = Outputs.CapacityPerCircuit[0];
			ResultCircuit.CapacitySensible = Outputs.CapacityPerCircuit[0];
			ResultCircuit.CapacityLatent = 0;
			ResultCircuit.Airflow = AirStreamEntering.ActualVolumetricFlowRate;
			// The copy keeps the fluid and mass flow of the entering stream, then the energy
			// balance sets its pressure and enthalpy; with zero mass flow the entering state is kept.
			ResultCircuit.RefrigerantLeavingConnection.RefrigerationStreamPoint = ResultCircuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.CopyOf();

			if (MicroChannelCoil.Inputs.MassFlowRef_LBMhour[0] > 0.0)
			{
				ResultCircuit.RefrigerantLeavingConnection.RefrigerationStreamPoint.UpdateConditions(
					FluidPointInputOption.H_p,
					MicroChannelCoil.Inputs.RefrigerantInlet[0].Pressure - Outputs.PressureLoss_ref[0],
					MicroChannelCoil.Inputs.RefrigerantInlet[0].Enthalpy - (Outputs.CapacityPerCircuit[0]) / MicroChannelCoil.Inputs.MassFlowRef_LBMhour[0]);
			}
			
			AirStreamLeaving = AirStreamEntering.CopyOf();
			// The humidity ratio is carried over from the entering air, so the leaving air changes
			// in dry bulb only and no moisture is removed.
			AirStreamLeaving.UpdateConditions(PsychrometricInputOption.DB_HR, TempCoilLeavingDB, MicroChannelCoil.Inputs.AirInlet.HumidityRatio, AirStreamEntering.Altitude);

			// PressureLoss_fluid is the loss on the air side, the solver's fluid.
			PressureDropAirSide_inwg = Outputs.PressureLoss_fluid;
		}

		public void CalculateMicrochannelOff()
		{
			MicroChannelCoil.Inputs.FluidFlowVolumetric = AirStreamEntering.ActualVolumetricFlowRate;
			MicroChannelCoil.Inputs.TubeMaterial = "aluminum";
			// A fixed R454B inlet state with zero mass flow. The capacities are then zeroed, and
			// only the pressure loss from this run is used.
			MicroChannelCoil.Inputs.RefrigerantInlet[0] =
				new FluidPoint(
					FluidType.R454b,
					FluidPointInputOption.T_dew_2014ASHRAERefrigeration, 160, 120);
			MicroChannelCoil.Inputs.MassFlowRef_LBMhour[0] = 0;
			MicroChannelCoil.Inputs.AirInlet = new PsychrometricPoint(
				PsychrometricInputOption.DB_WB, 
				AirStreamEntering.DryBulb, 
				AirStreamEntering.WetBulb, 
				AirStreamEntering.Altitude);
			Outputs = MicroChannelCoil.MainCalc();

			CapacityTotal_btuHR = 0;
			CapacitySensible_btuHR = 0;

			AirStreamLeaving = AirStreamEntering.CopyOf();
			PressureDropAirSide_inwg = Outputs.PressureLoss_fluid;
		}


		public void InitializeMicrochannel()
		{
			InitializeMicrochannelGeometry();
			// Must follow geometry setup, which sets FaceAreaCoil_ft2. Example: 2000 cfm over 4
			// ft² gives 500 ft/min.
			VelocityAirSide_ftMIN = AirStreamEntering.ActualVolumetricFlowRate / FaceAreaCoil_ft2;
		}

		public void InitializeMicrochannelGeometry()
		{
			MicroChannelCoil = new CoilMain();

			MicroChannelCoil.Inputs.Type = HeatExchangerType.MicroChannel;
			MicroChannelCoil.Inputs.NSegments = 4;
			MicroChannelCoil.Inputs.NCircuits = 1;
			MicroChannelCoil.Inputs.TubeLength_inch = HeatExchangerGeometry.TubeLength;
			MicroChannelCoil.Inputs.Angle = HeatExchangerGeometry.LouverAngle;
			MicroChannelCoil.Inputs.TubeType = 2;
			MicroChannelCoil.Inputs.Channel_dim1 = HeatExchangerGeometry.ChannelWidth;
			MicroChannelCoil.Inputs.Channel_dim2 = HeatExchangerGeometry.ChannelHeight;
			MicroChannelCoil.Inputs.NChannelsPerTube = HeatExchangerGeometry.ChannelsPerTube;
			MicroChannelCoil.Inputs.Tubesperpass[0] = HeatExchangerGeometry.TubesPass1;
			MicroChannelCoil.Inputs.Tubesperpass[1] = HeatExchangerGeometry.TubesPass2;
			MicroChannelCoil.Inputs.Tubesperpass[2] = HeatExchangerGeometry.TubesPass3;
			MicroChannelCoil.Inputs.Tubesperpass[3] = HeatExchangerGeometry.TubesPass4;
			// All four pass counts go into Tubesperpass, but NPasses counts only passes with tubes
			// and TotalTubes sums them. Example: 10, 8, 0, 0 gives 2 passes and 18 tubes.
			MicroChannelCoil.Inputs.NPasses = 0;
			int TotalTubes = 0;
			if (HeatExchangerGeometry.TubesPass1 > 0)
			{
				MicroChannelCoil.Inputs.NPasses++;
				TotalTubes += HeatExchangerGeometry.TubesPass1;
			}
			if (HeatExchangerGeometry.TubesPass2 > 0)
			{
				MicroChannelCoil.Inputs.NPasses++;
				TotalTubes += HeatExchangerGeometry.TubesPass2;
			}
			if (HeatExchangerGeometry.TubesPass3 > 0)
			{
				MicroChannelCoil.Inputs.NPasses++;
				TotalTubes += HeatExchangerGeometry.TubesPass3;
			}
			if (HeatExchangerGeometry.TubesPass4 > 0)
			{
				MicroChannelCoil.Inputs.NPasses++;
				TotalTubes += HeatExchangerGeometry.TubesPass4;
			}
			MicroChannelCoil.Inputs.TubeWidth_in = HeatExchangerGeometry.TubeWidth;
			MicroChannelCoil.Inputs.TubeHeight_in = HeatExchangerGeometry.TubeHeight;
			MicroChannelCoil.Inputs.FinsPerInch = HeatExchangerGeometry.FinsPerInch;
			MicroChannelCoil.Inputs.FinHeight_in = HeatExchangerGeometry.FinHeight;
			MicroChannelCoil.Inputs.FinThickness_in = HeatExchangerGeometry.FinThickness;
			MicroChannelCoil.Inputs.LouverPitch_in = HeatExchangerGeometry.LouverPitch;
			MicroChannelCoil.Inputs.LouverHeight_in = HeatExchangerGeometry.LouverHeight;

			// Sizes the per-circuit input arrays to the circuit count, which is one here, so index
			// 0 is the only valid slot.
			Array.Resize(ref MicroChannelCoil.Inputs.RefrigerantInlet, MicroChannelCoil.Inputs.NCircuits_int());
			Array.Resize(ref MicroChannelCoil.Inputs.MassFlowRef_LBMhour, MicroChannelCoil.Inputs.NCircuits_int());

			// Stacks TotalTubes + 1 fin rows with TotalTubes tubes, then converts inches to feet.
			// Example: 18 tubes, 0.3 in fins and 0.08 in tubes give 7.14 in = 0.595 ft. With a 30
			// in tube length (2.5 ft), the face area is 1.4875 ft².
			double FaceHeightCoil_ft = ((TotalTubes + 1) * HeatExchangerGeometry.FinHeight + TotalTubes * HeatExchangerGeometry.TubeHeight) * (1d / 12);
			double FaceLengthCoil_ft = HeatExchangerGeometry.TubeLength * (1d / 12);
			FaceAreaCoil_ft2 = FaceHeightCoil_ft * FaceLengthCoil_ft;
		}

		#endregion

		#region Support Methods
		private void Load(HeatExchangerMicrochannelDetailedModel input)
		{
			// Field-by-field copy, so later changes to the input entity do not reach this
			// geometry.
			HeatExchangerGeometry = new MicrochannelDetailedModelGeometry()
			{
				ChannelHeight = input.ChannelHeight,
				ChannelsPerTube = input.ChannelsPerTube,
				ChannelWidth = input.ChannelWidth,
				FinHeight = input.FinHeight,
				FinsPerInch = input.FinsPerInch,
				FinThickness = input.FinThickness,
				LouverAngle = input.LouverAngle,
				LouverHeight = input.LouverHeight,
				LouverPitch = input.LouverPitch,
				TubeHeight = input.TubeHeight,
				TubeLength = input.TubeLength,
				TubesPass1 = input.TubesPass1,
				TubesPass2 = input.TubesPass2,
				TubesPass3 = input.TubesPass3,
				TubesPass4 = input.TubesPass4,
				TubeWidth = input.TubeWidth,
			};
			Model = input.Model;

			RefrigerationCircuits.Add(new RefrigerationCircuit("A"));
			// Every circuit in the list, including the one just added, is tagged SystemA1.
			foreach (var circuit in RefrigerationCircuits)
			{
				circuit.SystemID = RefrigerationSystemID.SystemA1;
			}

			VolumesPerCircuit_in3[RefrigerationSystemID.SystemA1] =
				new RefrigerationCircuitVolume(RefrigerationSystemID.SystemA1, input.VolumeInternal_in3);

			// Building the solver here makes FaceAreaCoil_ft2 valid right after construction.
			InitializeMicrochannelGeometry();
		}

		public List<ValidationResult> RunPrePerformanceValidation(FeatureStrings.FeatureString fs, PerformanceDAO dAO)
		{
			// No pre-performance checks; the result is always an empty list.
			return new List<ValidationResult>();
		}

		public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureStrings.FeatureString fs, PerformanceDAO dao)
		{
			// The coil type follows IsCondenser from the last CalculatePerformance. Before any
			// call it is false, so validation runs as an evaporator.
			return ValidationService.PostComponentPerformanceValidateRefrigerantToAirHeatExchanger(this,fs,dao, IsCondenser ? CoilType.Condenser : CoilType.Evaporator);
		}
		#endregion
	}
}
