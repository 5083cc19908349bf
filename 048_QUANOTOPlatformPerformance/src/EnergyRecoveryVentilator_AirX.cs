using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;
using AirXDLL.AHRI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace QUANOTO.Platform.Performance
{
	internal class EnergyRecoveryVentilator_AirX : EnergyRecoveryVentilator
	{
		private static readonly string                                  StaticSoftwareVersion;
		private const           string                                  SoftwareAssemblyFileName = "AirXDLL.dll";
		internal override       string                                  SoftwareVersion          { get { return StaticSoftwareVersion; } }
		internal                AHRIOutputs                             AirxchangeResults { get; private set; }

		static EnergyRecoveryVentilator_AirX()
		{
			StaticSoftwareVersion = Static.GetAssemblyVersion(SoftwareAssemblyFileName);
		}
		
		public EnergyRecoveryVentilator_AirX(EnergyRecoveryDefinition data,
											 EnergyRecoveryType       type,
											 FeatureString fs = null)
			: base(data, type, fs)
		{

		}

		protected override void CalculatePerformanceComponentOn()
		{
			// Heat flows to the supply stream when outside air is warmer than return air; this
			// sets the sign of latent capacity and whether defrost applies.
			bool blnTransferHeat = AirStream1Entering.DryBulb_F > AirStream2Entering.DryBulb_F;

			AHRIInputs ahriInputs = CreateInputs();
			// Zero bypass here, so the loop matches the library flows directly to the clamped
			// inputs created in CreateInputs.
			AHRIDesignPointOutputs outptus = CalculatePerformance_GrossAirflowInputWorkaround(0, 0, ahriInputs.SupplyAirFlow, ahriInputs.ReturnAirFlow);
			AirxchangeResults = GetSeasonalOutputs(outptus, OperatingMode);
			//Check for errors in summer outputs
			CheckAirXErrors(outptus, true);

			//Airside pressure drop
			PressureDropAirSide1_inwg = AirxchangeResults.SupplySidePressureLoss;
			PressureDropAirSide2_inwg = AirxchangeResults.ExhaustSidePressureLoss;
			EnthalpyRecoveryRatio = AirxchangeResults.RecoveryRatio.Enthalpy;
			SensibleEnergyRecoveryRatio = AirxchangeResults.RecoveryRatio.Sensible;
			EATR = AirxchangeResults.EATR;
			OACF = AirxchangeResults.OACF;

			//Leaving conditions
			AirStream1Entering.UpdateFlowRates(AirStreamPointFlowInput.Gross, AirxchangeResults.OutdoorAirFlow);
			AirStream1Leaving = new AirStreamPoint(AirStreamPointFlowInput.Gross,
												   AirxchangeResults.SupplyAirFlow,
												   PsychrometricInputs.DryBulbAndHumidityRatio,
												   AirxchangeResults.LeavingValues.SupplyAirDryBulb,
												   AirxchangeResults.LeavingValues.SupplyAirHumidityRatio,
												   AirStream1Entering.Altitude_ft) { RelativePressure_inwg = AirStream1Entering.RelativePressure_inwg - PressureDropAirSide1_inwg };
			AirStream2Entering.UpdateFlowRates(AirStreamPointFlowInput.Gross, AirxchangeResults.ReturnAirFlow);
			// The exhaust point uses the supply side's altitude, as the single unit elevation also
			// sent to the library.
			AirStream2Leaving = new AirStreamPoint(AirStreamPointFlowInput.Gross,
												   AirxchangeResults.ExhaustAirFlow,
												   PsychrometricInputs.DryBulbAndHumidityRatio,
												   AirxchangeResults.LeavingValues.ExhaustAirDryBulb,
												   AirxchangeResults.LeavingValues.ExhaustAirHumidityRatio,
												   AirStream1Entering.Altitude_ft) { RelativePressure_inwg = AirStream2Entering.RelativePressure_inwg - PressureDropAirSide2_inwg };

			// Copies keep the gross leaving points unchanged while the net flows are applied only
			// to derive net scfm and acfm.
			AirStreamPoint airStreamNetStation2Air = new AirStreamPoint(AirStream1Leaving);
			AirStreamPoint airStreamNetStation3Air = new AirStreamPoint(AirStream2Leaving);
			airStreamNetStation2Air.UpdateFlowRates(AirStreamPointFlowInput.Gross, AirxchangeResults.NetOutdoorAirFlow);
			airStreamNetStation3Air.UpdateFlowRates(AirStreamPointFlowInput.Gross, AirxchangeResults.NetExhaustAirFlow);
			AirflowAirStream1Net_scfm = airStreamNetStation2Air.Airflow_SCFM;
			AirflowAirStream1Net_acfm = airStreamNetStation2Air.Airflow_ACFM;
			AirflowAirStream2Net_scfm = airStreamNetStation3Air.Airflow_SCFM;
			AirflowAirStream2Net_acfm = airStreamNetStation3Air.Airflow_ACFM;

			//Performance values 
			CapacitySensible_btuHOUR = Math.Abs(AirxchangeResults.EnergyResult.RecoveredSensible);
			CapacityLatent_btuHOUR = Math.Abs(AirxchangeResults.EnergyResult.RecoveredLatent);
			// Latent capacity is made negative when moisture moves against the heat direction, so
			// total capacity can be smaller than sensible; both sign tests use outside against
			// return air.
			if(blnTransferHeat)
			{
				if(AirStream1Entering.HumidityRatio_lbmLBM < AirStream2Entering.HumidityRatio_lbmLBM)
				{
					CapacityLatent_btuHOUR = CapacityLatent_btuHOUR * -1.0;
				}
			}
			else
			{
				if (AirStream1Entering.HumidityRatio_lbmLBM > AirStream2Entering.HumidityRatio_lbmLBM)
				{
					CapacityLatent_btuHOUR = CapacityLatent_btuHOUR * -1.0;
				}
			}
			CapacityTotal_btuHOUR = CapacitySensible_btuHOUR + CapacityLatent_btuHOUR;
			EffectivenessTotal = AirxchangeResults.Effectiveness.Total;
			EffectivenessSensible = AirxchangeResults.Effectiveness.Sensible;
			EffectivenessLatent = AirxchangeResults.Effectiveness.Latent;
			DesignConsiderationText = AirxchangeResults.DesignConsiderationText;

			CapacityTotalDefrost_btuHOUR = 0;
			CapacitySensibleDefrost_btuHOUR = 0;
			CapacityLatentDefrost_btuHOUR = 0;
			AirStream1LeavingDefrost = new AirStreamPoint(AirStream1Leaving);
			AirStream2LeavingDefrost = new AirStreamPoint(AirStream2Leaving);

			// Frost reduction applies only when the supply stream is being heated and the exhaust
			// leaves at or below 15 °F.
			if ( !blnTransferHeat && AirStream2Leaving.DryBulb_F <= 15.0)
			{
				// Only this fraction of each result is kept as bypass; the remaining 1 − 1/15 ≈
				// 0.9333 is mixed with entering conditions.
				double dblEfficiency = 0.06666666666666667;
				double dblBypassFraction = 1.0 - dblEfficiency;

				CapacityTotalDefrost_btuHOUR = CapacityTotal_btuHOUR * dblBypassFraction;
				CapacitySensibleDefrost_btuHOUR = CapacitySensible_btuHOUR * dblBypassFraction;
				CapacityLatentDefrost_btuHOUR = CapacityLatent_btuHOUR * dblBypassFraction;

				// Linear blend of leaving and entering conditions; with leaving 50 °F and entering
				// 5 °F this gives 50×0.9333 + 5×0.0667 = 47 °F.
				double dblAirStream1LeavingDryBulbDefrost_F = AirStream1Leaving.DryBulb_F * dblBypassFraction + AirStream1Entering.DryBulb_F * dblEfficiency;
				double dblAirStream1LeavingHumidityRatioDefrost_lbmLBM = AirStream1Leaving.HumidityRatio_lbmLBM * dblBypassFraction + AirStream1Entering.HumidityRatio_lbmLBM * dblEfficiency;
				AirStream1LeavingDefrost.UpdateConditions(PsychrometricInputs.DryBulbAndHumidityRatio, dblAirStream1LeavingDryBulbDefrost_F, dblAirStream1LeavingHumidityRatioDefrost_lbmLBM, AirStream1Leaving.Altitude_ft);

				double dblAirStream2LeavingDryBulbDefrost_F = AirStream2Leaving.DryBulb_F * dblBypassFraction + AirStream2Entering.DryBulb_F * dblEfficiency;
				double dblAirStream2LeavingHumidityRatioDefrost_lbmLBM = AirStream2Leaving.HumidityRatio_lbmLBM * dblBypassFraction + AirStream2Entering.HumidityRatio_lbmLBM * dblEfficiency;
				AirStream2LeavingDefrost.UpdateConditions(PsychrometricInputs.DryBulbAndHumidityRatio, dblAirStream2LeavingDryBulbDefrost_F, dblAirStream2LeavingHumidityRatioDefrost_lbmLBM, AirStream2Leaving.Altitude_ft);
			}
		}

		protected override void CalculatePerformanceComponentOff()
		{
			//Airxchange doesn't provide outputs when its off. Create inputs and create a ahriOutputs class to use in case we ever need it.
			AHRIInputs ahriInputs = CreateInputs();
			// The calculation still runs while off so that wheel pressure losses are reported; its
			// energy results are discarded and zeros are used.
			AHRIDesignPointOutputs outptus = new AHRIDesignPointOutputs();
			AHRICalc ahriCalc = new AHRICalc();
			ahriCalc.WheelCalc(ahriInputs, ref outptus);
			//Check for errors in summer outputs
			CheckAirXErrors(outptus, false);

			//Airside pressure drop
			PressureDropAirSide1_inwg = outptus.SummerOutputs.SupplySidePressureLoss;
			PressureDropAirSide2_inwg = outptus.SummerOutputs.ExhaustSidePressureLoss;
			EnthalpyRecoveryRatio = 0;
			SensibleEnergyRecoveryRatio = 0;
			EATR = 0;
			OACF = 0;

			//Leaving conditions, always leaving conditions equal entering conditions when off
			AirStream2Leaving = new AirStreamPoint(AirStream2Entering) { RelativePressure_inwg = AirStream2Entering.RelativePressure_inwg - PressureDropAirSide2_inwg };
			AirStream1Leaving = new AirStreamPoint(AirStream1Entering) { RelativePressure_inwg = AirStream1Entering.RelativePressure_inwg - PressureDropAirSide1_inwg };


			//Performance values
			CapacityTotal_btuHOUR = 0;
			CapacityLatent_btuHOUR = 0;
			CapacitySensible_btuHOUR = 0;
			EffectivenessTotal = 0;
			EffectivenessSensible = 0;
			EffectivenessLatent = 0;

			CapacityTotalDefrost_btuHOUR = 0;
			CapacitySensibleDefrost_btuHOUR = 0;
			CapacityLatentDefrost_btuHOUR = 0;
			AirStream1LeavingDefrost = new AirStreamPoint(AirStream1Leaving);
			AirStream2LeavingDefrost = new AirStreamPoint(AirStream2Leaving);
		}

		/// <summary> Creates an AirXDLL.AHRI.AHRIInputs object </summary>
		private AHRIInputs CreateInputs(bool isNetFlowInput = true)
		{
			// When no outside air target is set, the entering supply airflow becomes the target
			// and is remembered for later calls such as CalculateRequiredOutsideAir.
			if (!Station2Target_scfm.HasValue) Station2Target_scfm = AirStream1Entering.Airflow_SCFM;

			AHRIInputs inputs = new AHRIInputs
			{
				//AirX configFile.xml path differs between Aries and Site Manager, currently there is no way to change the name of the folder it looks in through the DLL code
				//we need to know the path to the DLL
				//AirXDLL looks for configFile.xml at "{AssemblyDirectoryPath}\ConfigFile\configFile.xml"
				ConfigFileLocation = AssemblyDirectoryPath,

				SupplySideStaticPressure = new SupplySideStaticPressure
				{
					//directly converted from PSHABase
					PressValue = AirStream1Entering.RelativePressure_inwg,
					//leaving this in for now
					Location = SupplySPLocation.DXIN
				},

				ExhaustSideStaticPressure = new ExhaustSideStaticPressure
				{
					//directly converted from PSHABase
					PressValue = AirStream2Entering.RelativePressure_inwg,
					//the classes for this is in a SupplySPLocation class - which is weird, because there appears to have a EnterWheel value
					//if we need to use it, it's here, but supply 1 for it now since that was the original position
					Location = ExhaustSPLocation.Exhaust1
				},

				SummerEnteringValues = new EnteringValues
				{
					//our return is exhaust air
					ReturnAirDryBulb = AirStream2Entering.DryBulb_F,
					ReturnAirWetBulb = AirStream2Entering.WetBulb_F,
					//our supply is outside air
					OutsideAirDryBulb = AirStream1Entering.DryBulb_F,
					OutsideAirWetBulb = AirStream1Entering.WetBulb_F,
				},

				WinterEnteringValues = new EnteringValues
                {
					//our return is exhaust air
					ReturnAirDryBulb = AirStream2Entering.DryBulb_F,
					ReturnAirWetBulb = AirStream2Entering.WetBulb_F,
					//our supply is outside air
					OutsideAirDryBulb = AirStream1Entering.DryBulb_F,
					OutsideAirWetBulb = AirStream1Entering.WetBulb_F,
				},

				//At a later version, we will set this to false and calculate gross, but for now
				//dealing with net calculations.
				IsNetFlowInput = isNetFlowInput,

				WheelType = Type switch
				{
					//This may need to be re-mapped if Aries maps them the opposite way
					EnergyRecoveryType.EnergyRecoveryWheel => WheelType.ERV,
					EnergyRecoveryType.HeatRecoveryWheel => WheelType.HRV,
					_ => throw new NotSupportedException($"Received unknown/invalid {nameof(EnergyRecoveryType)} ({Type}).")
				},
				SupplyAirFlow = Station2Target_scfm.Value,
				ReturnAirFlow = AirStream2Entering.Airflow_SCFM,
				Elevation = AirStream1Entering.Altitude_ft,
				NoOfWheels = Quantity switch
				{
					1 => WheelNumber.Number_1,
					2 => WheelNumber.Number_2,
					_ => throw new NotSupportedException($"Received unknown/invalid energy recovery quantity ({Quantity}); quantity is expected to be 1 or 2.")
				},
				ModelSize = Model,
				FanEff = 0.4,

				//Frost Control and off coil temp are only used for summer mode and can be changed on the fly in the Calculate functions, set default to off
				FrostControl = FrostControl.NONE
			};

			// Clamping here keeps the first library call inside the wheel's limits; the iteration
			// then adjusts the flows from these starting values.
			inputs.SupplyAirFlow = Calculation.Math.MathFunctions.MinMaxLimits(inputs.SupplyAirFlow, AirflowMin_scfm, AirflowMax_scfm);
			inputs.ReturnAirFlow = Calculation.Math.MathFunctions.MinMaxLimits(inputs.ReturnAirFlow, AirflowMin_scfm, AirflowMax_scfm);

			//Purge
			if (HasPurge && PurgeAngle_deg > 0)
			{
				inputs.Purge = PurgeValue.YES;
				inputs.PurgeAngle = PurgeAngle_deg;
			}
			else
			{
				inputs.Purge = PurgeValue.NO;
				inputs.PurgeAngle = 0;
			}

			return inputs;
		}

		/// <summary> Gets the correct set of AHRIOutputs from AHRIDesignPointOutputs </summary>
		private AHRIOutputs GetSeasonalOutputs(AHRIDesignPointOutputs values, UnitOperationMode mode)
		{
			AHRIOutputs outputs = mode switch
			{
				UnitOperationMode.SummerCooling or UnitOperationMode.SummerPrecooling => values.SummerOutputs,
				UnitOperationMode.WinterHeating or UnitOperationMode.WinterHeatingMin or UnitOperationMode.WinterCooling or UnitOperationMode.OccupiedHeating => values.WinterOutputs,
				_ => throw new PlatformException(FeatureString, "Operating mode not defined for heat wheel calculation.") { OperatingMode = mode },
			};
			return outputs;
		}

		/// <summary> Checks the AirX Outputs object for an error and throws an exception if one is found </summary>
		private void CheckAirXErrors(AHRIDesignPointOutputs outputs, bool checkRH = false)
		{
			//reflect stackframe 1 method to get calling method to temporarily fix exception locations
			string stackFrame1MethodName = new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name;

			List<string> errorMessages = outputs.ErrorMessages;
			List<int> errorCodes = outputs.ErrorCodes;
			string operatingModeText = OperatingMode.ToString().ToLower();

			//AirX methods don't always return error codes, but might have an error message
			if (errorCodes != null)
			{ 
				// A list whose only entry is code 19 is ignored entirely; any other mix walks
				// every code, and the first code other than 19 throws, so later messages are never
				// reported.
				if (!errorCodes.Any(code => code == 19) || errorCodes.Count > 1)
				{
					for (int i = 0; i < errorCodes.Count; i++)
					{
						int errNumber = errorCodes[i];
						// Messages are indexed by the code's position, so the library's two lists
						// must have the same length and order.
						string errText = errorMessages[i];
						// Code 6 gets a guidance message only when checkRH is set; otherwise it
						// falls through to the generic throw below because it is not 19.
						if (checkRH && errNumber == 6)
							throw new InvalidInputsCalculationException(FeatureString, $"The AirX DLL was unable to calculate performance for the input conditions in {operatingModeText} mode." +
																					 $"\nPlease try raising the outside air temperature or decreasing the outside air airflow.");
						//suppress code 19's - re-calc for humidity ratio when entering drybulb is above entering wetbulb
						if (errNumber != 19)
							throw new InvalidInputsCalculationException(FeatureString, $"The AirX DLL raised an error while in '{GetType().Assembly.GetName().Name}' by '{stackFrame1MethodName}': \n{errText}");
					}
				}
			}
		}
		
		

		
		internal override double CalculateRequiredOutsideAir(UnitOperationMode mode)
		{
			OperatingMode = mode;

			//Check against airflow limits
			double airflowOutsideAirBypass_scfm = 0;
			double airflowExhaustAirBypass_scfm = 0;
			// Throws if Station2Target_scfm has no value; it is filled only by CreateInputs, which
			// this method does not call first.
			double airflowStation2Target_scfm = Station2Target_scfm.Value;
			double airflowStation3Target_scfm = AirStream2Entering.Airflow_SCFM;
			//If target airflow is above max airflow, set equal to max and bypass rest, otherwise bypass none
			if (airflowStation2Target_scfm > AirflowMax_scfm) airflowOutsideAirBypass_scfm = airflowStation2Target_scfm - AirflowMax_scfm;
			if (airflowStation3Target_scfm > AirflowMax_scfm) airflowExhaustAirBypass_scfm = airflowStation3Target_scfm - AirflowMax_scfm;
			//throw exceptions if below the minimum to help with debugging
			if (Math.Round(airflowStation2Target_scfm) < AirflowMin_scfm)
				throw new ExceedsOperatingLimitsException(FeatureString, $"The current outside airflow of {airflowStation2Target_scfm.FormatValue_SCFM()} is below the minimum of {AirflowMin_scfm.FormatValue_SCFM()} required by the selected energy recovery wheel."); ;
			if (Math.Round(airflowStation3Target_scfm) < AirflowMin_scfm)
				throw new ExceedsOperatingLimitsException(FeatureString, $"The current exhaust airflow of {airflowStation3Target_scfm.FormatValue_SCFM()} is below the minimum of {AirflowMin_scfm.FormatValue_SCFM()} required by the selected energy recovery wheel."); ;

			AHRIDesignPointOutputs outputs = CalculatePerformance_GrossAirflowInputWorkaround(airflowOutsideAirBypass_scfm, airflowExhaustAirBypass_scfm, airflowStation2Target_scfm, airflowStation3Target_scfm);
			AHRIOutputs seasonalOutputs = GetSeasonalOutputs(outputs, mode);
			// Returns the outdoor airflow the library reports for the converged calculation, not
			// the requested target.
			return seasonalOutputs.OutdoorAirFlow;
		}

		/// <summary> Calculates performance for Airxchange ER wheel that accepts gross airflows </summary>
		private AHRIDesignPointOutputs CalculatePerformance_GrossAirflowInput()
		{
			// Builds the inputs for the gross airflow option with net flow input turned off.
			AHRIInputs ahriInputs = CreateInputs(false);
			AHRIDesignPointOutputs outputs = new AHRIDesignPointOutputs();
			AHRICalc ahriCalc = new AHRICalc();
			ahriCalc.WheelCalc(ahriInputs, ref outputs);
			//Check for errors in the outputs
			CheckAirXErrors(outputs, true);
			return outputs;
		}

		/// <summary> Calculates performance for Airxchange ER wheel by reiteratively calling functions and adjusting the inputs, used until the airflow situation is fixed </summary>
		private AHRIDesignPointOutputs CalculatePerformance_GrossAirflowInputWorkaround(double airflowOutsideAirBypass_scfm, double airflowExhaustAirBypass_scfm, double airflowStation2Target_scfm, double airflowStation3Target_scfm)
		{
			//create inputs and outputs required to make calculations
			AHRIInputs ahriInputs = CreateInputs();
			AHRIDesignPointOutputs outputs = new AHRIDesignPointOutputs();
			AHRICalc ahriCalc = new AHRICalc();
			ahriCalc.WheelCalc(ahriInputs, ref outputs);

			//Flag for end of iterative process
			bool isConverged = false;
			//AirXDLL.dll says it basically doesn't control airflow so we need to do that, we begin by setting up our tolerance
			//this is the minimum flow difference for changing the flow going into the wheel
			double airflowTolerance = 0.001;

			//used for our case where we are below or above the min or max of the wheel
			//these variables act as counters for attempts to get the airflow right
			int countStationLT2_Below = 0;
			int countStationLT2_Above = 0;
			int countStationLT3_Below = 0;
			int countStationLT3_Above = 0;

			//Max iterations to prevent performance hiccups in edge cases where the system may loop.
			int i = 0;
			int maxIterations = 50;

			// The post-increment allows at most 50 passes; if the flows are still outside the
			// 0.001 scfm tolerance after that, the check after the loop throws.
			while (!isConverged && i++ < maxIterations)
			{
				//initially assuming flow convergence is true, will change to false if false
				isConverged = true;

				//Get our outputs for the outside Air coil airflow, these outputs are used for capacity and fan power.
				//Summer and Winter outputs are different because the library calculates them differently, if the wheel runs in both, this is how we get the differences.
				AHRIOutputs seasonalOutputs = GetSeasonalOutputs(outputs, OperatingMode);
				//Check for errors in seasonal outputs and exit right away
				CheckAirXErrors(outputs);

				//Gather outside air supplyFlow
				double currentAHRISupplyFlow = seasonalOutputs.SupplyAirFlow;
				double currentAHRIReturnFlow = seasonalOutputs.ReturnAirFlow;

				//air wheel calcs the flow for the outside air coil (airflowSupply) which = all cfm of the bypass requirements for EC plus the airflow after the outside air goes through the wheel.
				double diffStation2Airflow = currentAHRISupplyFlow + airflowOutsideAirBypass_scfm - airflowStation2Target_scfm;
				if (Math.Abs(diffStation2Airflow) > airflowTolerance && countStationLT2_Below < 3)
				{
					// Only the below-minimum counter gates this retry, so repeated clamps to the
					// maximum still re-enter here until countStationLT2_Above reaches 3 and the
					// throw below fires.
					isConverged = false;// okay we've failed, let's try again, also these are messy ifs, but they are performant.
					if (ahriInputs.SupplyAirFlow < AirflowMin_scfm) //let's be sure we are in bounds
					{
						ahriInputs.SupplyAirFlow = AirflowMin_scfm; //to the lowest min we can go, we'll try one more time, in case it was achievable between the last two attempts, we match such to min
						countStationLT2_Below++;
					}
					else if (ahriInputs.SupplyAirFlow > AirflowMax_scfm)
					{
						ahriInputs.SupplyAirFlow = AirflowMax_scfm;
						countStationLT2_Above++;
					}
					else
					{
						// Subtracting the error shifts the requested flow by the overshoot; for
						// example a target of 2000 with 50 bypass and a library supply of 1960
						// gives a diff of 10, so the next request drops by 10.
						ahriInputs.SupplyAirFlow -= diffStation2Airflow; //just attempt a correction to the air to meet it.
					}
				}
				//Because we are below the min, and we have attempted 3 times to set between min and max and failed, we cannot get there.
				if (countStationLT2_Below == 3)
				{
					throw new ExceedsOperatingLimitsException(FeatureString, $"The target outside airflow is below the energy recovery wheel minimum of {AirflowMin_scfm.FormatValue_SCFM()}.");
				}
				//Same as above, except for above
				if (countStationLT2_Above == 3)
				{
					throw new ExceedsOperatingLimitsException(FeatureString, $"The target outside airflow is above the energy recovery wheel maximum of {AirflowMax_scfm.FormatValue_SCFM()}.");
				}

				//Get the exhaust airflow for the Exhaust air coil (airflowReturn) which = all cfm of the bypass requirements for EC + the flow after exhaust air exits the wheel
				double diffStation3Airflow = currentAHRIReturnFlow + airflowExhaustAirBypass_scfm - airflowStation3Target_scfm;
				// Mirror of the supply side, but the retry gate uses the above-maximum counter, so
				// it is the below-minimum clamp that keeps retrying until its own counter hits 3
				// and throws.
				if (Math.Abs(diffStation3Airflow) > airflowTolerance && countStationLT3_Above < 3)
				{
					isConverged = false;// okay we've failed, let's try again
					if (ahriInputs.ReturnAirFlow < AirflowMin_scfm)
					{
						ahriInputs.ReturnAirFlow = AirflowMin_scfm;
						countStationLT3_Below++;
					}
					else if (ahriInputs.ReturnAirFlow> AirflowMax_scfm)
					{
						ahriInputs.ReturnAirFlow = AirflowMax_scfm;
						countStationLT3_Above++;
					}
					else
					{
						ahriInputs.ReturnAirFlow -= diffStation3Airflow;
					}
				}
				if (countStationLT3_Below == 3)
				{
					throw new ExceedsOperatingLimitsException(FeatureString, $"The target exhaust airflow is below the energy recovery wheel minimum of {AirflowMin_scfm.FormatValue_SCFM()}.");
				}
				//Same as above, except for above
				if (countStationLT3_Above == 3)
				{
					throw new ExceedsOperatingLimitsException(FeatureString, $"The target exhaust airflow is above the energy recovery wheel maximum of {AirflowMax_scfm.FormatValue_SCFM()}.");
				}

				//if we failed, let's try again while our inputs are set
				if (!isConverged)
				{
					ahriCalc.WheelCalc(ahriInputs, ref outputs);
					//Check for errors in the outputs
					CheckAirXErrors(outputs);
				}
			}

			if (!isConverged)
			{
				throw new ExceedsIterationLimitsException(FeatureString, null, "Unable to calculate airflows for Airxchange energy recovery wheel.");
			}

			//send the correct set of seasonal outputs back to calling methods
			return outputs;
		}
	}
}
