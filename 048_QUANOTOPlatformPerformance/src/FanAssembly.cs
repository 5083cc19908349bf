using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance {
	/// <summary>
	/// Fan and motor pair inside the unit. Owns the fan heat, electrical power, temperature rise,
	/// leaving air state and pressure, and the fan energy index computed under both rating
	/// standards.
	/// </summary>
	internal sealed class FanAssembly :
		ComponentOneAirStream {
		#region INTERNAL PROPERTIES

		/// <summary>Fan object containing fan data and performance information</summary>
		internal Fan Fan;

		/// <summary>
		/// Fan motor object containing motor data and performance information
		/// </summary>
		internal Motor Motor {
			get => motor;
			// Any motor assigned here takes on the assembly's current VFD, EC and configuration
			// settings. A motor built elsewhere therefore never keeps its own values for these.
			set {
				motor = value;

				if(motor != null) {
					motor.HasVfd = HasMotorVfd;
					motor.IsEcMotor = HasEcMotor;
					motor.Config = Config;
				}
			}
		}

		/// <summary>
		/// Configuration object containing Part Load settings
		/// </summary>
		internal PerformanceConfiguration Config {
			get => config;
			// Config is forwarded to the motor so the part-load efficiency mode both objects read
			// stays the same.
			set {
				config = value;

				if(Motor == null)
					return;

				Motor.Config = value;
			}
		}

		/// <summary>Fan drive type</summary>
		internal FanDriveType FanDrive;

		/// <summary>
		/// Fan Scope (supply, exhaust, return, relief) to determine heat from motor correctly
		/// </summary>
		internal FanScopeEnum FanScope;

		/// <summary>
		/// Fan air temperature rise based on fan power inputs and total airflow in dF
		/// </summary>
		internal double FanTemperatureRise_dF;

		/// <summary>
		/// Fan heat due to heater in BTUH, positve number in cooling and negative number in heating
		/// </summary>
		internal double FanHeat_btuHOUR;

		/// <summary>
		/// Fan electrical power input in W, positive number in cooling and negative number in heating
		/// </summary>
		internal double FanPowerInput_W;

		/// <summary>
		/// Blocked air maximum static pressure from the fan datapoint used when calculating the FEI for VFD with bypass
		/// </summary>
		internal double BlockedAirMaxStaticWithVfdBypass { get; private set; }

		/// <summary>
		/// Standard used to report the Fan Energy Index
		/// </summary>
		internal FanEnergyIndexCalculationStandard? FanEnergyIndexCalculationStandard;

		/// <summary>
		/// Method to calculate the motor efficiency using AMCA 214 FEI standard
		/// </summary>
		internal FanEnergyIndexMotorEfficiencyCalculation? FanEnergyIndexMotorEfficiencyCalculation;

		/// <summary>
		/// Calculation information for AMCA 208 calculated FEI
		/// </summary>
		internal FanEnergyIndexCalculation FanEnergyIndexCalculation_AMCA208;

		/// <summary>
		/// Calculation information for AMCA 214 calculated FEI
		/// </summary>
		internal FanEnergyIndexCalculation FanEnergyIndexCalculation_AMCA214;

		/// <summary>
		/// Used internally for Jcon server, true if DF-installed vfd is present and has bypass, false otherwise.
		/// </summary>
		internal bool HasVfdBypass;

		/// <summary>
		/// Relief damper pressure drop, in. wg
		/// </summary>
		internal double? ReliefDamperPressureDrop_inwg;

		/// <summary>
		/// Belt drive loss, bhp
		/// </summary>
		internal double BeltLossPower_bhp;

		/// <summary>
		/// The VFD flag is mirrored onto the motor. Setting it before a motor exists still takes
		/// effect later, because the Motor setter copies it in.
		/// </summary>
		internal bool HasMotorVfd {
			get => hasMotorVfd;
			set {
				hasMotorVfd = value;

				if(Motor == null)
					return;

				Motor.HasVfd = value;
			}
		}

		internal bool HasEcMotor {
			get => hasEcMotor;
			set {
				hasEcMotor = value;

				if(Motor == null)
					return;

				Motor.IsEcMotor = value;
			}
		}

		/// <summary>
		/// Used for showing the efficiency at design in the UI, only to be used on server, not in selection.
		/// </summary>
		internal FanPoint FakeDesignPoint;

		/// <summary>
		/// Fan energy index per the selected calculation standard
		/// </summary>
		internal double FanEnergyIndex = double.NaN;

		#endregion INTERNAL PROPERTIES

		#region PRIVATE VARIABLES

		private Motor motor;
		private PerformanceConfiguration config;
		private bool hasMotorVfd;
		private bool hasEcMotor;

		#endregion PRIVATE VARIABLES

		#region INTERNAL METHODS

		internal FanAssembly(
			PerformanceConfiguration config = null
		) : base() {
			AirStreamEntering = new AirStreamPoint();
			AirStreamLeaving = new AirStreamPoint();
			Fan = new Fan();
			// Motor is assigned before Config. The Config setter then pushes config into this
			// motor, and the Motor setter has already copied the VFD and EC flags.
			Motor = new Motor();
			Config = config;
			FanDrive = FanDriveType.NONE;
			FanScope = FanScopeEnum.SUPPLY;
			ActiveModesOfOperation = UnitOperationMode.IDLE;
			OperatingMode = UnitOperationMode.IDLE;
		}

		internal FanAssembly(
			FanDefinition fan,
			List<FanDataDefinition> curve,
			List<FanSoundDefinition> sound,
			MotorDefinition motor,
			double minimumOperatingFanEfficiency
		) : this() {
			// The chained constructor has already set the defaults. This replaces them with
			// catalog-built objects, and the Motor setter copies the current flags onto the new
			// motor.
			Fan = new Fan(
				fan,
				curve,
				sound,
				minimumOperatingFanEfficiency
			);
			Motor = new Motor(motor);
		}

		internal void CalculatePerformance(
			UnitOperationMode mode
		) {
			// Config is re-pushed on every run because Config may have been replaced after the
			// motor was assigned.
			Motor.Config = Config;
			OperatingMode = mode;

			if(IsComponentActive)
				CalculatePerformanceOn();
			else
				CalculatePerformanceOff();
		}

		internal override List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
			=> ValidationService.PostComponentPerformanceValidateFanAssembly();

		internal new FanAssemblyOutput ConvertToOutput() {
			FanAssemblyOutput output = new() {
				Fan = Fan.ConvertToOutput(),
				FanDrive = FanDrive,
				FanHeat_btuHOUR = FanHeat_btuHOUR,
				FanPowerInput_W = FanPowerInput_W,
				FanScope = FanScope,
				FanTemperatureRise_dF = FanTemperatureRise_dF,
				ReliefDamperPressureDrop_inwg = ReliefDamperPressureDrop_inwg,
				Motor = Motor.ConvertToOutput(),
				FanEnergyIndex = FanEnergyIndex,
				FanEnergyIndexCalculationStandard = FanEnergyIndexCalculationStandard,
				FanEnergyIndexMotorEfficiencyCalculation = FanEnergyIndexMotorEfficiencyCalculation,
				FanEnergyIndexCalculation_AMCA208 = FanEnergyIndexCalculation_AMCA208?.CopyOf(),
				FanEnergyIndexCalculation_AMCA214 = FanEnergyIndexCalculation_AMCA214?.CopyOf()
			};
			return output;
		}

		#endregion INTERNAL METHODS

		#region PRIVATE METHODS

		/// <summary>
		/// Stores a copy of the fan's actual operating point as the design point.
		/// </summary>
		internal void StoreFakeDataPoint()
			=> FakeDesignPoint = Fan.OperatingPointActual == null ? null : new FanPoint(Fan.OperatingPointActual);

		/// <summary>
		/// Calculates the motor heat and power, converts to SI units.
		/// </summary>
		void CalculateFanHeatAndPower() {
			FanHeat_btuHOUR = 0;

			// Part-load scaling needs a stored design point. Without one, part-load mode leaves
			// heat and power at zero.
			if(Config.MotorEfficiency != MotorEfficiencyPartLoad.PartLoad || FakeDesignPoint != null) {
				if(Fan != null && !double.IsNaN(Fan.OperatingPointActual.Power_bhp)) {
					switch(Config.MotorEfficiency) {
						case MotorEfficiencyPartLoad.PartLoad: {
								// The fan law is scaled with exponent 2.2, then converted from bhp
								// to BTU/h at 2544.43 per hp. Example: at 80% of design airflow,
								// 0.8^2.2 ≈ 0.612, so 10 bhp at design gives about 6.12 bhp, or
								// 15,570 BTU/h, before belt loss and motor efficiency.
								double fanheat = Math.Pow(Fan.OperatingPointActual.Airflow_cfm / FakeDesignPoint.Airflow_cfm, 2.2) * FakeDesignPoint.Power_bhp * 2544.433318680246;
								FanHeat_btuHOUR = (fanheat + BeltLossPower_bhp * 2544.433318680246) / Motor.EfficiencyOperating();
								break;
							}
						case MotorEfficiencyPartLoad.FullLoad:
						case MotorEfficiencyPartLoad.Operating: {
								FanHeat_btuHOUR = (Fan.OperatingPointActual.Power_bhp + BeltLossPower_bhp) * 2544.433318680246;
								// Motor efficiency is only applied when the motor has a positive
								// available power. Otherwise the shaft power is reported as heat
								// without it.
								if(Motor != null && Motor.PowerAvailable_hp > 0)
									FanHeat_btuHOUR /= Motor.EfficiencyOperating();
								break;
							}
					}
				}
			}

			// Electrical power is derived from heat, so it takes the same sign and is zero
			// whenever heat is zero. Example: 25,444 BTU/h gives about 7,457 W.
			FanPowerInput_W = FanHeat_btuHOUR * 0.2930711; // 1 BTU/hr = 0.2930711 Watts
		}

		/// <summary>
		/// Calculations for when the fan is active
		/// </summary>
		void CalculatePerformanceOn() {
			// A fan adds pressure, so its air-side pressure drop is stored as the negative of its
			// static pressure.
			PressureDropAirSide_inwg = -Fan.OperatingPointActual.StaticPressure_inwg;
			BlockedAirMaxStaticWithVfdBypass = 0.0;

			if(HasVfdBypass)
				BlockedAirMaxStaticWithVfdBypass = Fan.BlockedAirMaxStatic_inwg * Math.Pow(Motor.RpmNameplate / Fan.OperatingPointActual.RPM.Value, 2);

			// Heat must be known before the leaving enthalpy is computed. The enthalpy rise equals
			// heat divided by mass flow.
			CalculateFanHeatAndPower();

			double lLeavingEnthalpy_btuLBM = FanHeat_btuHOUR / AirStreamEntering.MassFlow_lbmHOUR + AirStreamEntering.Enthalpy_btuLBM;

			AirStreamLeaving = new AirStreamPoint(AirStreamEntering);
			// Below half a BTU/h the leaving state stays an exact copy of the entering air. This
			// avoids a psychrometric update for a negligible change, and the temperature rise is
			// then exactly zero.
			if(Math.Round(FanHeat_btuHOUR) != 0d)
				AirStreamLeaving.UpdateConditions(
					PsychrometricInputs.ENTH_GRAIN_AL_MBAR,
					AirStreamEntering.Grains_grainsLBM,
					lLeavingEnthalpy_btuLBM,
					AirStreamEntering.Altitude_ft
				);
			FanTemperatureRise_dF = AirStreamLeaving.DryBulb_F - AirStreamEntering.DryBulb_F;

			// Leaving pressure is only set when static pressure is known. The fan's own internal
			// pressure drop is subtracted from the gain.
			if(!double.IsNaN(Fan.OperatingPointActual.StaticPressure_inwg))
				AirStreamLeaving.RelativePressure_inwg = AirStreamEntering.RelativePressure_inwg + Fan.OperatingPointActual.StaticPressure_inwg - Fan.PressureDropInternalFan_inwg;

			// An invalid fan clears both rating results, so no earlier FEI is left behind in the
			// output.
			if(!Fan.IsValid()) {
				FanEnergyIndex = double.NaN;
				FanEnergyIndexCalculation_AMCA208 = null;
				FanEnergyIndexCalculation_AMCA214 = null;
				return;
			}
			CalculateFanEnergyIndex();
		}

		/// <summary>
		/// Calculations for when the fan is inactive
		/// </summary>
		void CalculatePerformanceOff() {
			// Heat and power are still computed so that power input is refreshed. Heat is then
			// forced to zero below, but FanPowerInput_W keeps the computed value.
			CalculateFanHeatAndPower();

			AirStreamLeaving = new AirStreamPoint(AirStreamEntering);
			FanTemperatureRise_dF = 0;

			FanHeat_btuHOUR = 0;
			BlockedAirMaxStaticWithVfdBypass = 0;

			FanEnergyIndex = double.NaN;
			FanEnergyIndexCalculation_AMCA208 = null;
			FanEnergyIndexCalculation_AMCA214 = null;
		}

		internal void CalculateFanEnergyIndex() {
			double speedRatio = Motor.SpeedRatio_fraction;
			// FEI is only rated for speed ratios from 0 to 1.5 and for a known drive type. Outside
			// that range, every FEI result is cleared.
			if(speedRatio < 0 || speedRatio > 1.5 || FanDrive == FanDriveType.NONE) {
				FanEnergyIndex = double.NaN;
				FanEnergyIndexCalculation_AMCA208 = null;
				FanEnergyIndexCalculation_AMCA214 = null;
				return;
			}
			FanEnergyIndexCalculator feiCalculator = new(this);

			// Both standards are always computed, so both can be reported. Only the one selected
			// below becomes FanEnergyIndex.
			FanEnergyIndexCalculation_AMCA208 = feiCalculator.Calculate(
				QUANOTO.Platform.Domain.FanEnergyIndexCalculationStandard.AMCA_208_18,
				// Original selection utilized the default motor efficiency method, so retain that
				QUANOTO.Platform.Domain.FanEnergyIndexMotorEfficiencyCalculation.Default
			);
			FanEnergyIndexCalculation_AMCA214 = feiCalculator.Calculate(
				QUANOTO.Platform.Domain.FanEnergyIndexCalculationStandard.AMCA_214_21,
				FanEnergyIndexMotorEfficiencyCalculation
			);

			// A null or unrecognised standard throws, after both calculations have already been
			// stored.
			FanEnergyIndex = FanEnergyIndexCalculationStandard switch {
				QUANOTO.Platform.Domain.FanEnergyIndexCalculationStandard.AMCA_208_18 => FanEnergyIndexCalculation_AMCA208.FanEnergyIndex,
				QUANOTO.Platform.Domain.FanEnergyIndexCalculationStandard.AMCA_214_21 => FanEnergyIndexCalculation_AMCA214.FanEnergyIndex,
				_ => throw new NotImplementedException($"Received unknown/invalid FEI calculation standard ({FanEnergyIndexCalculationStandard}).")
			};
		}

		/// <summary>
		/// Calculate fan energy index (FEI) per AMCA 208-18.
		/// </summary>
		/// <param name="totalAirflowDutyPoint_cfm">
		/// Total amount of airflow to be provided across all of the fans at the reference point in
		/// SCFM.
		/// </param>
		/// <param name="pressureStaticFanDutyPoint_inwg">
		/// Static pressure at the actual fan reference point.
		/// </param>
		/// <param name="powerShaftFanDutyPoint_hp">
		/// Brake horsepower of an individual fan at the fan's reference point.
		/// </param>
		/// <param name="densityAir_lbmFT3">
		/// Density of the air across the fan at the actual fan reference point.
		/// </param>
		/// <param name="fanDriveType">
		/// Type of drive between the motor and the fan's shaft.
		/// </param>
		/// <param name="calculationBasis">
		/// Whether to calculate FEI on total fan pressure or air pressure change. A value of
		/// <c>TotalFanPressure</c> will use a register of <c>0.66</c> while a value of
		/// <c>StaticAirPressureChange</c> will use a register of <c>0.6</c>.
		/// </param>
		/// <param name="fanQuantity">
		/// Number of fans present in the fan assembly.
		/// </param>
		/// <param name="efficiencyMotorActual">
		/// Electric motor efficiency. When the motor efficiency is explicitly given, the motor 
		/// efficiency will be used. Otherwise, it is estimated from the motor output power.
		/// </param>
		/// <param name="efficiencyVfdActual">
		/// VFD (variable frequency drive) efficiency. When the VFD efficiency is explicitly given, 
		/// the VFD efficiency will be used. Otherwise, it is ignored.
		/// </param>
		internal static double CalculateFanEnergyIndex_AMCA208_18(
			double totalAirflowDutyPoint_cfm,
			double pressureStaticFanDutyPoint_inwg,
			double powerShaftFanDutyPoint_hp,
			double densityAir_lbmFT3,
			FanDriveType fanDriveType,
			FanEnergyIndexAirPressureBasis calculationBasis,
			int fanQuantity,
			double efficiencyMotorActual = double.NaN,
			double efficiencyVfdActual = double.NaN
		) {
			// With no drive, FEI is 0 here. The 214 method instead returns an invalid result.
			if(fanDriveType == FanDriveType.NONE)
				return 0.0;

			// For ease of typing equations below, assign easily dealt with constants for custom models.
			double AIRFLOW_ADDER = 250.0;
			double AREA_DUCT_DRIVE = 0.40;
			double GRAV_MATCH = 0.075;

			// Shared input variables
			// Velocity factor
			double e;
			switch(calculationBasis) {
				case FanEnergyIndexAirPressureBasis.TotalFanPressure: e = 0.66; break;
				case FanEnergyIndexAirPressureBasis.StaticAirPressureChange: e = 0.60; break;
				default: throw new NotImplementedException($"Received unknown/invalid FEI calculation basis ({calculationBasis}) while calculating FEI.");
			}

			// Step 1: Find Reference Fan Shaft Power
			double powerShaftFanReference_hp = (totalAirflowDutyPoint_cfm + AIRFLOW_ADDER) * (pressureStaticFanDutyPoint_inwg + AREA_DUCT_DRIVE * densityAir_lbmFT3 / GRAV_MATCH) / (6343.0 * e);

			// Step 2: Find Reference Transmission Efficiency
			double transmissionEfficiencyReference_fraction = 0.96 * Math.Pow(powerShaftFanReference_hp / (powerShaftFanReference_hp + 2.2), 0.05);
			double powerMotorOutputReference_hp = powerShaftFanReference_hp / transmissionEfficiencyReference_fraction;

			// Step 3: Find Reference Motor Efficiency
			double c = -0.003812;
			double m = 0.025834;
			double d = -0.072577;
			double v = 0.125559;
			double r = 0.850274;
			// At 250 hp or more, the polynomial is replaced by a flat 0.962 efficiency.
			if(powerMotorOutputReference_hp >= 250.0) {
				c = 0;
				m = 0;
				d = 0;
				v = 0;
				r = 0.962;
			}
			// This is a quartic in log10 of motor output power in kW, where 1 hp = 0.7457 kW.
			double efficiencyMotorReference_fraction = c * Math.Pow(Math.Log10(powerMotorOutputReference_hp * 0.7457), 4.0) + m * Math.Pow(Math.Log10(powerMotorOutputReference_hp * 0.7457), 3.0) + d * Math.Pow(Math.Log10(powerMotorOutputReference_hp * 0.7457), 2.0) + v * Math.Pow(Math.Log10(powerMotorOutputReference_hp * 0.7457), 1.0) + r;

			// Step 4: Find Reference Fan Input Power
			double s = 1.0;
			double fanElectricalPowerReferenceSingle_kW = powerShaftFanReference_hp / transmissionEfficiencyReference_fraction / efficiencyMotorReference_fraction / s * 0.7457;
			// Only the reference power is divided by fan quantity here. The actual power below is
			// already for a single fan.
			fanElectricalPowerReferenceSingle_kW /= fanQuantity;

			// Step 5: Find Actual Motor Output Power
			double transmissionEfficiencyActual_fraction;
			switch(fanDriveType) {
				case FanDriveType.DIRECT_DRIVE:
					transmissionEfficiencyActual_fraction = 1.0;
					break;
				case FanDriveType.BELT_DRIVE:
					transmissionEfficiencyActual_fraction = 0.96 * Math.Pow(powerShaftFanDutyPoint_hp / (powerShaftFanDutyPoint_hp + 2.2), 0.05);
					break;
				default: throw new NotImplementedException($"Received unknown/invalid fan drive type ({fanDriveType}) while calculating FEI.");
			}
			double powerMotorOutputActual_hp = powerShaftFanDutyPoint_hp / transmissionEfficiencyActual_fraction;

			if(double.IsNaN(efficiencyMotorActual)) {
				c = -0.003812;
				m = 0.025834;
				d = -0.072577;
				v = 0.125559;
				r = 0.850274;
				if(powerMotorOutputActual_hp >= 250.0) {
					c = 0;
					m = 0;
					d = 0;
					v = 0;
					r = 0.962;
				}
				efficiencyMotorActual = c * Math.Pow(Math.Log10(powerMotorOutputActual_hp * 0.7457), 4.0) + m * Math.Pow(Math.Log10(powerMotorOutputActual_hp * 0.7457), 3.0) + d * Math.Pow(Math.Log10(powerMotorOutputActual_hp * 0.7457), 2.0) + v * Math.Pow(Math.Log10(powerMotorOutputActual_hp * 0.7457), 1.0) + r;
			}

			if(!double.IsNaN(efficiencyVfdActual))
				efficiencyMotorActual *= efficiencyVfdActual;

			double fanElectricalPowerActualSingle_kW = powerShaftFanDutyPoint_hp / transmissionEfficiencyActual_fraction / efficiencyMotorActual * 0.7457;
			double fanElectricalPowerRatio = fanElectricalPowerReferenceSingle_kW / fanElectricalPowerActualSingle_kW;
			return fanElectricalPowerRatio;
		}

		/// <summary>
		/// Calculate fan energy index (FEI) per AMCA 214-21.
		/// </summary>
		internal static FanEnergyIndexCalculation CalculateFanEnergyIndex_AMCA214_21(
			double totalAirflowDutyPoint_cfm,
			double pressureStaticFanDutyPoint_inwg,
			double powerShaftFanDutyPoint_hp,
			double densityAir_lbmFT3,
			FanDriveType fanDriveType,
			FanEnergyIndexAirPressureBasis calculationBasis,
			int fanQuantity,
			double efficiencyMotorActual = double.NaN,
			double efficiencyVfdActual = double.NaN
		) {
			//Initialize return object
			FanEnergyIndexCalculation calculation = new() {
				IsValid = false,
				AirflowSingleFan_SCFM = totalAirflowDutyPoint_cfm,
				StaticPressureFanOperating_inwg = pressureStaticFanDutyPoint_inwg,
				FanQuantity = fanQuantity,
				FanDriveType = fanDriveType,
				PowerFanShaftActual_bhp = powerShaftFanDutyPoint_hp,
				AirDensityFanOperating_lbmFT3 = densityAir_lbmFT3,
				AirPressureBasis = calculationBasis,
				EfficiencyMotorActual_fraction = efficiencyMotorActual,
				EfficiencyVfdActual_fraction = efficiencyVfdActual
			};

			if(fanDriveType == FanDriveType.NONE)
				return calculation;

			// Step 1-5: Find Reference Fan Electrical Power
			double fanElectricalPowerReferenceArray_kW
				= CalculateFeiFanElectricalPowerReference_AMCA214_21(
					calculation,
					totalAirflowDutyPoint_cfm,
					pressureStaticFanDutyPoint_inwg,
					densityAir_lbmFT3,
					fanQuantity,
					calculationBasis
				);

			// Step 6: Find Actual Fan Electrical Power
			double fanElectricalPowerActualArray_kW
				= CalculateFeiFanElectricalPowerActual_AMCA214_21(
					calculation,
					powerShaftFanDutyPoint_hp,
					fanDriveType,
					fanQuantity,
					efficiencyMotorActual,
					efficiencyVfdActual
				);

			// Step 7: Calculate AMCA 214A-21
			calculation.FanEnergyIndex = fanElectricalPowerReferenceArray_kW / fanElectricalPowerActualArray_kW;

			calculation.IsValid = !double.IsNaN(calculation.FanEnergyIndex);
			return calculation;
		}

		internal static double CalculateFeiFanElectricalPowerReference_AMCA214_21(
			FanEnergyIndexCalculation calculation,
			double totalAirflowDutyPoint_cfm,
			double pressureStaticFanDutyPoint_inwg,
			double densityAir_lbmFT3,
			int fanQuantity,
			FanEnergyIndexAirPressureBasis calculationBasis
		) {
			// For ease of typing equations below, assign easily dealt with constants for custom models.
			double AIRFLOW_ADDER = 250.0;
			double AREA_DUCT_DRIVE = 0.40;
			double GRAV_MATCH = 0.075;

			// Shared input variables
			// Velocity factor
			double e;
			switch(calculationBasis) {
				case FanEnergyIndexAirPressureBasis.TotalFanPressure: e = 0.66; break;
				case FanEnergyIndexAirPressureBasis.StaticAirPressureChange: e = 0.60; break;
				default: throw new NotImplementedException($"Received unknown/invalid FEI calculation basis ({calculationBasis}) while calculating FEI.");
			}

			// Step 1: Find Reference Fan Shaft Power
			double powerShaftFanReference_hp = (totalAirflowDutyPoint_cfm * fanQuantity + AIRFLOW_ADDER) * (pressureStaticFanDutyPoint_inwg + AREA_DUCT_DRIVE * (densityAir_lbmFT3 / GRAV_MATCH)) / (6343.3 * e);
			// Step 2-5: Find Efficiencies
			double efficiencyTransmissionReference_fraction = 0.96 * Math.Pow(powerShaftFanReference_hp / (powerShaftFanReference_hp + 2.2), 0.05);
			double powerMotorOutputReference_hp = powerShaftFanReference_hp / efficiencyTransmissionReference_fraction;
			double c = -0.003812;
			double m = 0.025834;
			double d = -0.072577;
			double v = 0.125559;
			double r = 0.850274;
			if(powerMotorOutputReference_hp >= 250.0) {
				c = 0;
				m = 0;
				d = 0;
				v = 0;
				r = 0.962;
			}
			double efficiencyMotorReference_fraction = c * Math.Pow(Math.Log10(powerMotorOutputReference_hp * 0.7457), 4.0) + m * Math.Pow(Math.Log10(powerMotorOutputReference_hp * 0.7457), 3.0) + d * Math.Pow(Math.Log10(powerMotorOutputReference_hp * 0.7457), 2.0) + v * Math.Pow(Math.Log10(powerMotorOutputReference_hp * 0.7457), 1.0) + r;
			double fanElectricalPowerReferenceArray_kW = powerShaftFanReference_hp / efficiencyTransmissionReference_fraction / efficiencyMotorReference_fraction * 0.7457;

			calculation.EfficiencyMotorReference_fraction = efficiencyMotorReference_fraction;
			calculation.EfficiencyTransmissionReference_fraction = efficiencyTransmissionReference_fraction;
			calculation.PowerFanShaftReference_hp = powerShaftFanReference_hp;
			calculation.PowerMotorOutputReference_hp = powerMotorOutputReference_hp;
			calculation.FanElectricalPowerReferenceArray_kW = fanElectricalPowerReferenceArray_kW;
			// The single-fan reference is the array value split evenly across all fans. A zero
			// quantity gives infinity or NaN.
			calculation.FanElectricalPowerReferenceSingle_kW = fanElectricalPowerReferenceArray_kW / fanQuantity;

			return fanElectricalPowerReferenceArray_kW;
		}

		internal static double CalculateFeiFanElectricalPowerActual_AMCA214_21(
			FanEnergyIndexCalculation calculation,
			double powerShaftFanDutyPoint_hp,
			FanDriveType fanDriveType,
			int fanQuantity,
			double efficiencyMotorActual = double.NaN,
			double efficiencyVfdActual = double.NaN
		) {
			// Step 6: Find Actual Fan Electrical Power
			double transmissionEfficiencyActual;
			double powerShaftFan_hp = powerShaftFanDutyPoint_hp;
			switch(fanDriveType) {
				case FanDriveType.DIRECT_DRIVE:
					transmissionEfficiencyActual = 1.0;
					break;
				case FanDriveType.BELT_DRIVE:
					transmissionEfficiencyActual = 0.96 * Math.Pow(powerShaftFan_hp / (powerShaftFan_hp + 2.2), 0.05);
					break;
				default: throw new NotImplementedException($"Received unknown/invalid fan drive type ({fanDriveType}) while calculating FEI.");
			}
			double powerMotorOutputActual_hp = powerShaftFanDutyPoint_hp / transmissionEfficiencyActual;

			// Step 9: Estimate Motor Efficiency
			double efficiencyMotorActual_fraction;
			// A given motor efficiency is used as is. The estimate curve is only used when the
			// caller passes NaN.
			if(!double.IsNaN(efficiencyMotorActual)) {
				efficiencyMotorActual_fraction = efficiencyMotorActual;
			} else {
				double c = -0.003812;
				double m = 0.025834;
				double d = -0.072577;
				double v = 0.125559;
				double r = 0.850274;
				if(powerMotorOutputActual_hp >= 250.0) {
					c = 0;
					m = 0;
					d = 0;
					v = 0;
					r = 0.962;
				}
				efficiencyMotorActual_fraction = c * Math.Pow(Math.Log10(powerMotorOutputActual_hp * 0.7457), 4.0) + m * Math.Pow(Math.Log10(powerMotorOutputActual_hp * 0.7457), 3.0) + d * Math.Pow(Math.Log10(powerMotorOutputActual_hp * 0.7457), 2.0) + v * Math.Pow(Math.Log10(powerMotorOutputActual_hp * 0.7457), 1.0) + r;
			}

			if(!double.IsNaN(efficiencyVfdActual)) {
				efficiencyMotorActual_fraction *= efficiencyVfdActual;
			}

			// Array power scales with fan quantity, so the final ratio compares whole arrays on
			// both sides.
			double fanElectricalPowerActualArray_kW = powerShaftFanDutyPoint_hp * fanQuantity / transmissionEfficiencyActual / efficiencyMotorActual_fraction * 0.7457;

			double fanElectricalPowerActualSingle_kW = fanElectricalPowerActualArray_kW / fanQuantity;

			calculation.FanElectricalPowerActualArray_kW = fanElectricalPowerActualArray_kW;
			calculation.FanElectricalPowerActualSingle_kW = fanElectricalPowerActualSingle_kW;

			return fanElectricalPowerActualArray_kW;
		}

		/// <summary>
		/// Ratio of the motor output power needed by the fan to the nominal motor power.
		/// </summary>
		/// <param name="motor">Motor driving the fan.</param>
		/// <param name="powerFanActualDutyPoint_hp">Single fan actual fan shaft power in BHP.</param>
		/// <param name="efficiencyTransmissionActual">Actual transmission efficiency as a fraction.</param>
		internal static double CalculateFeiMotorLoadRatio_AMCA214_21(
			Motor motor,
			double powerFanActualDutyPoint_hp,
			double efficiencyTransmissionActual
		)
			=> powerFanActualDutyPoint_hp / efficiencyTransmissionActual / motor.PowerNominal_hp;

		internal double CalculateFeiMotorEfficiency() {
			double speedRatio = Motor.SpeedRatio_fraction;
			// This cubic in speed ratio gives an efficiency as a fraction. Example: a ratio of 1.0
			// gives (51.033 + 96.17 − 85.492 + 23.763) / 100 ≈ 0.855.
			double ef1 = (51.033 + 96.17 * speedRatio - 85.492 * Math.Pow(speedRatio, 2.0) + 23.763 * Math.Pow(speedRatio, 3.0)) / 100.0;
			return ef1;
		}

		internal (double Load, double Efficiency) CalculateFeiMotorEfficiency_new() {
			double efRated = double.NaN;
			double fanElectricalPowerReferenceArray_kW;
			// Five motor coefficients take priority over four. Without either, the speed-ratio
			// cubic is used and Load stays NaN.
			if(Motor.HasFanEnergyIndexEfficiency5Coefficients) {
				double efficiencyTransmissionReference_fraction = this.CalculateFeiTransmissionEfficiency_AMCA214_21();
				// Load is shaft power divided by transmission efficiency, then by nominal motor
				// power. Example: 8 bhp through 0.95 on a 10 hp motor gives 0.842.
				efRated = FanAssembly.CalculateFeiMotorLoadRatio_AMCA214_21(Motor, Fan.OperatingPointActualSingleFan.Power_bhp, efficiencyTransmissionReference_fraction);
				fanElectricalPowerReferenceArray_kW = Motor.FanEnergyIndexEfficiencyC0
					+ Motor.FanEnergyIndexEfficiencyC1 * efRated
					+ Motor.FanEnergyIndexEfficiencyC2 * Math.Pow(efRated, 2.0)
					+ Motor.FanEnergyIndexEfficiencyC3 * Math.Pow(efRated, 3.0)
					+ Motor.FanEnergyIndexEfficiencyC4 * Math.Pow(efRated, 4.0);
			} else if(Motor.HasFanEnergyIndexEfficiency4Coefficients) {
				double efficiencyTransmissionReference_fraction = this.CalculateFeiTransmissionEfficiency_AMCA214_21();
				efRated = FanAssembly.CalculateFeiMotorLoadRatio_AMCA214_21(Motor, Fan.OperatingPointActualSingleFan.Power_bhp, efficiencyTransmissionReference_fraction);
				fanElectricalPowerReferenceArray_kW = Motor.FanEnergyIndexEfficiencyC0
					+ Motor.FanEnergyIndexEfficiencyC1 * efRated
					+ Motor.FanEnergyIndexEfficiencyC2 * Math.Pow(efRated, 2.0)
					+ Motor.FanEnergyIndexEfficiencyC3 * Math.Pow(efRated, 3.0);
			} else
				fanElectricalPowerReferenceArray_kW = this.CalculateFeiMotorEfficiency();
			return (Load: efRated, Efficiency: fanElectricalPowerReferenceArray_kW);
		}

		internal double CalculateFeiTransmissionEfficiency_AMCA214_21()
			=> FanAssembly.CalculateFeiTransmissionEfficiency_AMCA214_21(Fan.OperatingPointActualSingleFan.Power_bhp, FanDrive);

		/// <param name="powerActualFanShaft_hp"><i>Single</i> fan actual fan shaft power in BHP.</param>
		internal static double CalculateFeiTransmissionEfficiency_AMCA214_21(
			double powerActualFanShaft_hp,
			FanDriveType drive
		) {
			double transmissionEfficiencyReference_fraction_alt;
			// Direct drive has no transmission loss. Belt drive uses the same curve as the
			// reference transmission, evaluated at single-fan shaft power.
			switch(drive) {
				case FanDriveType.DIRECT_DRIVE:
					transmissionEfficiencyReference_fraction_alt = 1.0;
					break;
				case FanDriveType.BELT_DRIVE:
					transmissionEfficiencyReference_fraction_alt = 0.96 * Math.Pow(powerActualFanShaft_hp / (powerActualFanShaft_hp + 2.2), 0.05);
					break;
				default: throw new NotImplementedException($"Received unknown/invalid fan drive type ({drive}) while calculating FEI transmission efficiency.");
			}
			return transmissionEfficiencyReference_fraction_alt;
		}

		#endregion PRIVATE METHODS

		public override string ToString()
			=> $"{Fan}, {Motor}";
	}
}
