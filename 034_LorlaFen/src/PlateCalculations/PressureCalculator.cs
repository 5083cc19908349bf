/*
 * Finds plate pressures, air transfer and flows for one pass. ComputeFlowPressures turns each
 * stream's flow into a linear pressure drop, fixes the four port pressures from the two given fan
 * pressures according to IOpt, and derives EATR and OACF from supply minus return pressure.
 * ComputeOutputs then builds the supply, return, outdoor and exhaust flows, the fan power and the
 * allowed drop, adding error 2 or 1 when the supply or exhaust drop exceeds that limit.
 */
using System;
using System.Collections.Generic;

namespace PlateCalculations
{
	internal class PressureCalculator
	{
		internal static void ComputeOutputs(LorlaFen.LorlaFen.Plate Plate, int IOpt, TelbeNex.CommonCode.Inputs AI, ref TelbeNex.CommonCode.Outputs AO, ref List<TelbeNex.CommonCode.ErrFlags> Errors)
		{
			double ExAver = default, SuAver = default, ExhPressDrop = default, SupPressDrop = default, TransferFlow = default;
			double EATR = 0.0d, OACF = 0.0d;
			double SupplyPressure = default, ReturnPressure = default, ExhaustPressure = default, OutdoorPressure = default;

			// ---------------Define variables--------------
			TelbeNex.CommonCode.ErrFlags Err = new TelbeNex.CommonCode.ErrFlags();  // define error handling variable

			// Err is freshly built here, so this returns early only if its constructor sets an
			// error.
			if (Err.Err != TelbeNex.CommonCode.ErrFlags.Errs.AXErrNone)
			{
				Errors.Add(Err);
				return;
			}

			double Bs = Plate.BsCoefficient;           // Access plate constants
			double MS = Plate.MsCoefficient;
			double FaceArea = Plate.FaceArea;
			double FPFR = AI.SSPress; // Fan Pressure (OA Inlet)
			double FPEX = AI.ESPress;  // Fan Pressure (EA Inlet)

			double FRHFlow = AI.FreshFlow;
			double EXHFlow = AI.OutFlow;
			double FRHFFPM = FRHFlow;
			double EXHFFPM = EXHFlow;

			// ---------------Define air properties-------------
			TelbeNex.CommonCode.Psychrometrics psyCalculator = new TelbeNex.CommonCode.Psychrometrics();
			psyCalculator.SetAirProperties(AI.Elevation);

			double AirDR = psyCalculator.AirDensity;

			// --------------Calculate pressures------------------------
			ComputeFlowPressures(ref ExAver, ref SuAver, IOpt, FPFR, FPEX, Bs, MS, FaceArea, FRHFFPM, EXHFFPM, AirDR, ref ExhPressDrop, ref SupPressDrop, ref TransferFlow, ref EATR, ref OACF, ref FRHFlow, ref SupplyPressure, ref ReturnPressure, ref ExhaustPressure, ref OutdoorPressure);

			// fan power
			AO.EATR = EATR;
			AO.OACF = OACF;
			// EATR acts as a percent: fresh 1000 and EATR 5 give a supply of 1000 / 0.95 ≈ 1052.6
			// and a return of OutFlow + 52.6. The outdoor flow is OACF times the supply flow.
			AO.SupplyFlow = AI.FreshFlow / (1 - AO.EATR / 100);
			AO.ReturnFlow = AI.OutFlow + (AO.EATR * AO.SupplyFlow) / 100;
			AO.OutdoorFlow = AO.OACF * AO.SupplyFlow;
			AO.ExhaustFlow = AI.OutFlow + AO.OutdoorFlow - AI.FreshFlow;
			AO.OutdoorPressure = OutdoorPressure;
			AO.SupplyPressure = SupplyPressure;
			AO.ExhaustPressure = ExhaustPressure;
			AO.ReturnPressure = ReturnPressure;
			AO.SupPressDrop = SupPressDrop;
			AO.ExhPressDrop = ExhPressDrop;
			AO.AllowedDP = Plate.MaxdP_Pa / 250d;

			// Each stream contributes its flow times its pressure drop. FanEff is a percent, so a
			// value of 60 divides by 0.6.
			AO.FanPower = 0.0001176104d * (ExAver * AO.ExhPressDrop + SuAver * AO.SupPressDrop) / (AI.FanEff / 100d);

			// Both checks run without returning, so one call can add both errors.
			if (AO.SupPressDrop > AO.AllowedDP)
			{
				Err = new TelbeNex.CommonCode.ErrFlags();
				Err.ErrType = 2;
				Errors.Add(Err);
			}

			if (AO.ExhPressDrop > AO.AllowedDP)
			{
				Err = new TelbeNex.CommonCode.ErrFlags();
				Err.ErrType = 1;
				Errors.Add(Err);
			}
		}

		internal static void ComputeFlowPressures(ref double ExAver, ref double SuAver, int IOpt, double FPFR, double FPEX, double Bs, double MS, double FaceArea, double FRHFlow, double EXHFlow, double AirDR, ref double ExhPressDrop, ref double SupPressDrop, ref double TransferFlow, ref double EATR, ref double OACF, ref double FRHCFM, ref double SupplyPressure, ref double ReturnPressure, ref double ExhaustPressure, ref double OutdoorPressure)
		{
			// The drop is linear in face flow: MS 0.1, flow 2000 and area 4 give 50 + Bs.
			SupPressDrop = MS * FRHFlow / FaceArea + Bs;
			ExhPressDrop = MS * EXHFlow / FaceArea + Bs;
			SuAver = FRHFlow;
			ExAver = EXHFlow;

			// IOpt names which two ports carry the given pressures; the other two are found across
			// the drops. Any other IOpt leaves the four pressures as passed in, which are zero
			// when called from ComputeOutputs.
			switch (IOpt)
			{
				case 1:
					OutdoorPressure = FPFR;
					ReturnPressure = FPEX;
					SupplyPressure = OutdoorPressure - SupPressDrop;
					ExhaustPressure = ReturnPressure - ExhPressDrop;
					break;
				case 2:
					OutdoorPressure = FPFR;
					ExhaustPressure = FPEX;
					SupplyPressure = OutdoorPressure - SupPressDrop;
					ReturnPressure = ExhaustPressure + ExhPressDrop;
					break;
				case 3:
					SupplyPressure = FPFR;
					ReturnPressure = FPEX;
					OutdoorPressure = SupplyPressure + SupPressDrop;
					ExhaustPressure = ReturnPressure - ExhPressDrop;
					break;
				case 4:
					SupplyPressure = FPFR;
					ExhaustPressure = FPEX;
					OutdoorPressure = SupplyPressure + SupPressDrop;
					ReturnPressure = ExhaustPressure + ExhPressDrop;
					break;
			}

			double DelPress = SupplyPressure - ReturnPressure;
			// For example, supply 1 below return gives DelPress -1, OACF 1.008333 and EATR 0.8.
			// EATR is zero whenever supply is at or above return.
			OACF = 0.05d * DelPress + 1.058333d;
			EATR = System.Math.Max(0d, -0.8d * DelPress);
			// TransferFlow is EATR percent of the fresh flow; ComputeOutputs receives it but uses
			// it no further.
			TransferFlow = EATR * FRHFlow / 100d;
		}
	}
}
