/*
 * Rates a refrigerant coil against an airstream. From coil geometry, entering air state, altitude
 * and a fluid temperature it computes total and sensible capacity, leaving dry and wet bulb, face
 * velocity, air pressure drop and a weight figure. SysBal_StartCalculations is the entry point: it
 * resets state, converts airflow, derives surface areas and air and metal resistances, then
 * branches on Geometry.CoilApplication. One branch is a condenser path (finned, or evaporative
 * with a desuperheating section); the other is an evaporator path refined by SysBal_NewCalc.
 * Methods pass results through private fields rather than return values, so
 * Sysbal_AssignCoilVariables must copy the geometry in first, and the helpers depend on the order
 * in which the entry point calls them.
 */
using System;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Psychrometric;

namespace QUANOTO.Platform.Performance;

/// <summary>
/// Holds both the inputs, set through public properties and Geometry, and every intermediate result
/// as instance state, so each rating overwrites the previous one's results.
/// </summary>
internal class ECatCoil {
	/// <summary>
	/// Sea-level pressure used by SysBal_SatHumidityRatio and SysBal_AirProp; those fits ignore
	/// Altitude_ft, unlike the PsychrometricPoint calls.
	/// </summary>
	private const double BarometricPressureStandard_inHg = 29.921;
	/// <summary>
	/// Main coil geometry. IsRifledTubing, the four coil resistances, UseHeatPumpDerate,
	/// CoilApplication and the tube count are read from it directly, while most dimensions come
	/// from the private copies made by Sysbal_AssignCoilVariables.
	/// </summary>
	public CoilStructure Geometry;
	/// <summary>
	/// Geometry of the desuperheating section, read only by DeSH_PD and Sysbal_DoDeSuperheatCoil.
	/// </summary>
	public CoilStructure DesuperheaterGeometry;
	public double Altitude_ft { get; set; }
	public double Airflow_ACFM { get; set; }
	public double EnteringAirDB_F { get; set; }
	public double EnteringAirWB_F { get; set; }
	public double SCT_F { get; set; }
	public double SET_F { get; set; }
	/// <summary>
	/// The condenser path uses fluid minus entering air and the evaporator path uses entering air
	/// minus fluid, so both come out positive when the fluid drives heat in the expected direction.
	/// </summary>
	public double CapacityTotal_btuHR { get; private set; }
	/// <summary>
	/// Set only by DeSH_PD.
	/// </summary>
	public double De_SHCoil_DPds { get; set; }
	public double AirPressureDrop_inwg { get; set; }
	public double CapacitySensible_btuHR { get; set; }
	public double LeavingAirDB_F { get; set; }
	public double LeavingAirWB_F { get; set; }
	public double AirVelocity_ftMIN { get; set; }
	public double CoilWeight { get; set; }
	public double Effectiveness { get; set; }
	/// <summary>
	/// Mode switch for SysBal_AirProp. Modes 1 and 2 compute properties from dry and wet bulb, with
	/// 2 stopping after enthalpy; modes 3 and 4 run a wet-bulb search. SysBal_AirProp sets it back
	/// to 0 on every path that returns true.
	/// </summary>
	private int Continue { get; set; }
	public int RowsDeep { get; set; }
	private double CircuitQuantity { get; set; }
	private double FinHeight_in { get; set; }
	private double FinThickness_in { get; set; }
	private double FinLength_in { get; set; }
	public int FinsPerInch { get; set; }
	private double FluidTemperature_F { get; set; }
	private double InternalFilmCoefficient { get; set; }
	private int TubesTotal { get; set; }
	/// <summary>
	/// Copy from Sysbal_AssignCoilVariables; it can differ from Geometry.TubesHigh, which
	/// SysBal_StartCalculations recomputes with GetTubesHigh.
	/// </summary>
	private int TubesHigh { get; set; }
	private double TubeID_in { get; set; }
	private double TubeODEffective_in { get; set; }
	private double TubeWallThickness_in { get; set; }
	public double mn_Suction { get; set; }
	/// <summary>
	/// Outside total, primary and fin areas computed in SysBal_StartCalculations; mn_ASubO1 keeps
	/// the finned-coil total for SysBal_NewCalc.
	/// </summary>
	private double mn_ASubO { get; set; }
	private double mn_ASubO1 { get; set; }
	private double mn_ASubP { get; set; }
	private double mn_ASubS { get; set; }
	/// <summary>
	/// When nonzero, overrides the face velocity and, in Sysbal_AA, sets standard airflow from face
	/// area.
	/// </summary>
	private double mn_FPM { get; set; }
	private double mn_kf { get; set; }
	private double mn_ld { get; set; }
	private double mn_Ldrat { get; set; }
	private double mn_LvgFluidTemp { get; set; }
	private double mn_le { get; set; }
	/// <summary>
	/// Dry and wet air-side resistances. SysBal_RSubA sets them equal; the bare-tube branch scales
	/// mn_Raw by a velocity factor.
	/// </summary>
	private double mn_Rad { get; set; }
	private double mn_Raw { get; set; }
	/// <summary>
	/// Metal resistance (fin plus tube wall) from SysBal_RSubM, also copied into mn_RmD or mn_RmW
	/// depending on whether a wet heat capacity was passed.
	/// </summary>
	private double mn_Rm { get; set; }
	private double mn_RmD { get; set; }
	private double mn_RmW { get; set; }
	private double mn_SCFM { get; set; }
	private double mn_SCFMCondCkt { get; set; }
	private double mn_Srb { get; set; }
	private double mn_Twm { get; set; }
	private double mn_Tx { get; set; }
	/// <summary>
	/// Refrigerant mass flow from the evaporative-condenser loop; Sysbal_DoDeSuperheatCoil starts
	/// from it.
	/// </summary>
	private double mn_Mass { get; set; }
	/// <summary>
	/// Mass flow per unit inside flow area. SysBal_HSubI reads it, so it has to be set before each
	/// call.
	/// </summary>
	private double mn_MassVel { get; set; }
	private double mn_Condensate { get; set; }
	private double mn_DSLvgFLTemp { get; set; }
	private double mn_Quality { get; set; }
	private double mn_aix { get; set; }
	private double mn_cpa { get; set; }
	/// <summary>
	/// Hourly air mass flow from Sysbal_AA, left unchanged when Airflow_ACFM is not positive.
	/// </summary>
	private double mn_wa60 { get; set; }
	private double mn_DeSHEatDB { get; set; }
	private string CoilApplication { get; set; }
	private string CoilPatternCode { get; set; }
	private string FinMaterial { get; set; }
	private string FinTreatment { get; set; }
	public double DischargeTemp_F { get; set; }
	/// <summary>
	/// Applied only in the evaporator branch.
	/// </summary>
	private double TotalCapacityMultiplier { get; set; }
	/// <summary>
	/// True when the fluid is warmer than the entering air. It selects the hot fits in SysBal_HSubI
	/// and skips the wet-coil correction in SysBal_AirPD.
	/// </summary>
	private bool IsHotCoil { get; set; }
	/// <summary>
	/// Reads Geometry, so Geometry must be assigned before any rating.
	/// </summary>
	internal bool IsRifledTubing => Geometry.IsRifledTubing;
	public bool IsHeatingMode { get; internal set; }
	public FluidType Refrigerant { get; internal set; }

	/// <summary>
	/// Rates the coil at fluid temperature n_FluidTemp and leaves the results in the public
	/// properties. It returns false only if Sysbal_AA or SysBal_AirPD reports failure, and both of
	/// those always return true. In practice the result is true unless SysBal_EnthalpySatTemp
	/// throws when it cannot bracket a saturation temperature.
	/// </summary>
	public bool SysBal_StartCalculations(double n_FluidTemp) {
		bool returnValue = false;
		FluidTemperature_F = n_FluidTemp;
		bool enthalpyFound = false;

		double mn_Density;
		double n_AirFaceArea;
		double mn_FinHelixRatio;
		double mn_PrimaryInteriorSA = 0;
		double mn_SecondarySA = 0;
		Effectiveness = 0;
		double denominator;
		double mn_WmLat;
		double mn_TubeWallThickness = 0;
		double mn_Pitch = 0;
		double FinThick = 0;
		double mn_TransversePitch;
		double AirDischargeTemp;
		double CapacitySensible;
		double FA_c = 0;
		double mn_WaterCP_atInfiniteFlowRate = 0;
		double cpAirDry = 0;
		double n_cpa;

		// Initialize Calculation
		SysBal_InitializeCalc();

		double Wb;
		double w1;
		double hb = 0;
		double hl1 = 0;
		double w3;

		// Entering-air state at altitude, reused for density, grains, dew point and enthalpy
		// throughout.
		PsychrometricPoint entering = new(PsychrometricInputs.WetBulb, EnteringAirDB_F, EnteringAirWB_F, Altitude_ft);

		Wb = entering.Grains_grainsLBM;
		// Moist-air specific heat from grains of moisture: 70 grains gives 0.24 + 0.444 × 0.01 =
		// 0.24444.
		mn_cpa = 0.24 + .444 * (Wb / 7000);
		// Stores the pattern-based tube count back into Geometry; the bare-tube and
		// evaporative-condenser area formulas read Geometry.TubesHigh.
		Geometry.TubesHigh = Geometry.GetTubesHigh();

		// Sysbal_AA works on copies, and its results are written back only if it succeeds. With an
		// ACFM of 0 it derives ACFM from mn_SCFM.
		double ACFM_local = Airflow_ACFM;
		double SCFM_local = mn_SCFM;
		if (!Sysbal_AA(ref ACFM_local, ref SCFM_local)) {
			return returnValue;
		}
		mn_SCFMCondCkt = SCFM_local;
		Airflow_ACFM = ACFM_local;
		mn_SCFM = SCFM_local;

		// Leaving wet bulb is zeroed here for hot coils; the condenser branch later sets it again
		// from the leaving state.
		if (EnteringAirDB_F < FluidTemperature_F) {
			IsHotCoil = true;
			LeavingAirWB_F = 0;
		}
		else {
			IsHotCoil = false;
		}

		w3 = EnteringAirDB_F;
		w1 = EnteringAirWB_F;
		Continue = 1;
		// With Continue = 1 this takes entering dry and wet bulb and returns dry-air specific
		// heat, dew point (into hl1) and enthalpy (into hb). If the fit yields a negative humidity
		// ratio, the PsychrometricPoint values are used instead.
		if (!SysBal_AirProp(ref w3, ref w1, ref cpAirDry, ref hl1, ref hb)) {
			cpAirDry = entering.SpecificHeat_btuLBMR;
			hl1 = entering.DewPoint_F;
			hb = entering.Enthalpy_btuLBM;
		}

		// Evaluates the saturated state at the dew point just found by setting both dry and wet
		// bulb to it. Continue must be set again because SysBal_AirProp clears it.
		w1 = w3 = hl1;
		Continue = 1;
		if (!SysBal_AirProp(ref w3, ref w1, ref cpAirDry, ref hl1, ref hb)) {
			cpAirDry = entering.SpecificHeat_btuLBMR;
			hl1 = entering.DewPoint_F;
			hb = entering.Enthalpy_btuLBM;
		}

		// Per-pattern effective tube outside diameter, a wall value used in the weight term,
		// FinThick (multiplied by RowsDeep into mn_ld), circuit pitch and two per-tube area
		// constants. Pattern "1" leaves both area constants at 0. An unknown code leaves all of
		// them at 0, including TubeODEffective_in after SysBal_InitializeCalc.
		if (CoilPatternCode == "6") {
			TubeODEffective_in = 0.331;
			mn_TubeWallThickness = 0.312;
			FinThick = 0.625;
			mn_Pitch = 12;
			mn_PrimaryInteriorSA = 0.011272;
			mn_SecondarySA = 0.052279243;
		}
		else if (CoilPatternCode == "3") {
			TubeODEffective_in = 0.395;
			mn_TubeWallThickness = 0.375;
			FinThick = 0.866;
			mn_Pitch = 12;
			mn_PrimaryInteriorSA = 0.014149;
			mn_SecondarySA = 0.077437117;
		}
		else if (CoilPatternCode == "P") {
			TubeODEffective_in = 0.52;
			mn_TubeWallThickness = 0.5;
			FinThick = 1.0825;
			mn_Pitch = 9;
			mn_PrimaryInteriorSA = 0.027941;
			mn_SecondarySA = 0.149986702;
		}
		else if (CoilPatternCode == "5") {
			TubeODEffective_in = 0.645;
			mn_TubeWallThickness = 0.625;
			FinThick = 1.299;
			mn_Pitch = 30;
			mn_PrimaryInteriorSA = 0.043788;
			mn_SecondarySA = 0.20252343;
		}
		else if (CoilPatternCode == "1") {
			TubeODEffective_in = 1.0;
			mn_TubeWallThickness = 1.0;
			FinThick = 1.5;
			mn_Pitch = 20;
		}
		else if (CoilPatternCode == "7") {
			TubeODEffective_in = 0.282;
			mn_TubeWallThickness = 0.2755905511811024;
			FinThick = 0.472;
			mn_Pitch = 12;
			mn_PrimaryInteriorSA = 0.011272;
			mn_SecondarySA = 0.052279243;
		}

		// Fin material "C" selects conductivity 226 for mn_kf and a larger multiplier for the
		// fin-weight term. Any other code, including null, gets 128.3 and 0.098.
		if (FinMaterial == "C") {
			mn_kf = 226;
			mn_TransversePitch = 0.323;
		}
		else {
			mn_kf = 128.3;
			mn_TransversePitch = 0.098;
		}

		mn_ld = RowsDeep * FinThick;
		// Inside diameter subtracts the private wall thickness twice: an effective OD of 0.395
		// with a 0.014 wall gives 0.367.
		TubeID_in = TubeODEffective_in - 2 * TubeWallThickness_in;
		// Uses the private TubesHigh copy, not the Geometry.TubesHigh set above.
		double denominatorTubeCount = TubesHigh * RowsDeep;
		TubesTotal = (int)denominatorTubeCount;
		mn_Ldrat = FinLength_in / TubeID_in;

		// Finned coils use the full fin geometry and SysBal_RSubA and SysBal_RSubM for
		// resistances. FinsPerInch of 0 takes the bare-tube branch below, which has its own air
		// correlations.
		if (FinsPerInch > 0) {
			double numerator = FinLength_in * FinsPerInch;
			// n_1 is the clear gap per fin: FinLength_in minus the total fin metal, divided by the
			// fin count held in numerator.
			double n_1 = (FinLength_in - (numerator * FinThickness_in)) / numerator;
			mn_ASubS = numerator * ((FinHeight_in * mn_ld / 72) - (denominatorTubeCount * Math.Pow(TubeODEffective_in + 2 * FinThickness_in, 2) / 91.68) + (((TubeODEffective_in + 2 * FinThickness_in) * (denominatorTubeCount - TubesTotal) * n_1) / 45.84));
			mn_ASubP = ((denominatorTubeCount * TubeODEffective_in * FinLength_in)
			            - (denominatorTubeCount * numerator * FinThickness_in * (TubeODEffective_in - (2 * n_1)))) / 45.84;
			// Total outside area is fin plus primary area. mn_Srb is its ratio to the inside area
			// and scales the inside film resistance later.
			mn_ASubO = mn_ASubS + mn_ASubP;
			mn_ASubO1 = mn_ASubO;
			mn_WmLat = TubeID_in * denominatorTubeCount * FinLength_in / 45.84;
			mn_Srb = mn_ASubO / mn_WmLat;
			// 0.006944… equals 1/144, the same face-area divisor the bare-tube branch writes as
			// /144.
			n_AirFaceArea = FinLength_in * FinHeight_in * 0.006944444444444444;
			mn_le = 0.0833 * ((FinLength_in * denominatorTubeCount / CircuitQuantity) + (mn_Pitch * ((denominatorTubeCount / CircuitQuantity) - 1)));
			// Outside area per row per unit of face area; it turns a per-area conductance into the
			// effectiveness exponent.
			mn_FinHelixRatio = mn_ASubO / (RowsDeep * n_AirFaceArea);
			// A nonzero mn_FPM overrides the face velocity computed from ACFM; the bare-tube
			// branch follows the same rule.
			if (mn_FPM == 0) {
				AirVelocity_ftMIN = Airflow_ACFM / n_AirFaceArea;
			}
			else {
				AirVelocity_ftMIN = mn_FPM;
			}

			// x_c is the fin face area left after subtracting mn_SecondarySA per tube. With
			// FinThickness_in and mn_TransversePitch it forms the FA_c weight term.
			double x_c = (FinHeight_in * mn_ld) - (mn_SecondarySA * denominatorTubeCount);
			FA_c = ((x_c * numerator) * FinThickness_in) * mn_TransversePitch;
			// SysBal_RSubA must run first because SysBal_RSubM divides by mn_Rad. Passing 0 makes
			// SysBal_RSubM take its dry path and fill mn_RmD.
			SysBal_RSubA();
			SysBal_RSubM(mn_WaterCP_atInfiniteFlowRate);
		}
		else {
			// Bare tubes: outside and inside areas use Geometry.TubesHigh without a RowsDeep
			// factor, and mn_aix is the inside flow area over all circuits.
			mn_ASubO = (TubeODEffective_in * Geometry.TubesHigh * Geometry.FinLength_in) / 45.84;
			mn_WmLat = TubeID_in * Geometry.TubesHigh * Geometry.FinLength_in / 45.84;
			mn_Srb = mn_ASubO / mn_WmLat;

			mn_aix = 0.00545 * Math.Pow(TubeID_in, 2) * CircuitQuantity;
			n_AirFaceArea = FinLength_in * FinHeight_in / 144;
			mn_le = 0.0833 * ((FinLength_in * TubesTotal / CircuitQuantity) + (mn_Pitch * (TubesTotal / CircuitQuantity - 1)));
			mn_FinHelixRatio = mn_ASubO / (RowsDeep * n_AirFaceArea);
			if (mn_FPM == 0) {
				AirVelocity_ftMIN = Airflow_ACFM / n_AirFaceArea;
			}
			else {
				AirVelocity_ftMIN = mn_FPM;
			}

			double rowFactor;
			// The row correction divides mn_Rad below, so fewer rows mean higher air resistance.
			// Two rows give mn_Rad / 0.75, about 1.33 times the uncorrected value; eight or more
			// rows use 1.
			switch (Geometry.RowsDeep) {
				case 1:
					rowFactor = 0.68;
					break;
				case 2:
					rowFactor = 0.75;
					break;
				case 3:
					rowFactor = 0.83;
					break;
				case 4:
					rowFactor = 0.89;
					break;
				case 5:
					rowFactor = 0.92;
					break;
				case 6:
					rowFactor = 0.95;
					break;
				case 7:
					rowFactor = 0.97;
					break;
				default:
					rowFactor = 1;
					break;
			}

			double n_AirDensity = entering.Density_lbmFT3;
			double n_MaxVelocity_ftMIN;
			double n_Reynolds;
			// Only patterns "P" and "5" have a Reynolds-number correlation here; for other codes
			// mn_Rad keeps the zero set by SysBal_InitializeCalc. Maximum velocity scales face
			// velocity by a free-area ratio: 500 ft/min on pattern "P" (OD 0.52) gives 500 × 1.25
			// / 0.73 ≈ 856.
			switch (Geometry.CoilPatternCode) {
				case "P":
					n_MaxVelocity_ftMIN = AirVelocity_ftMIN * 1.25 / (1.25 - TubeODEffective_in);
					n_Reynolds = n_AirDensity * (n_MaxVelocity_ftMIN * 60) * (TubeODEffective_in / 12) / 0.046;
					mn_Rad = TubeODEffective_in / 12 / (0.00713 * Math.Pow(n_Reynolds, 0.564));
					break;
				case "5":
					n_MaxVelocity_ftMIN = AirVelocity_ftMIN * 1.5 / (1.5 - TubeODEffective_in);
					n_Reynolds = n_AirDensity * (n_MaxVelocity_ftMIN * 60) * (TubeODEffective_in / 12) / 0.0448;
					mn_Rad = TubeODEffective_in / 12 / (0.0071121 * Math.Pow(n_Reynolds, 0.561));
					break;
			}

			mn_Rad /= rowFactor;
			// Wet resistance grows with velocity: at 0 ft/min the factor is 0.8811386 + 0.1475118
			// = 1.0286504, and it rises exponentially from there.
			mn_Raw = (0.8811386 + 0.1475118 * Math.Exp(AirVelocity_ftMIN / 551.04242)) * mn_Rad;
		}

		// The tube-weight term uses both wall values. CoilWeight adds the fin-weight FA_c and
		// scales the sum by 1.2; FA_c stays 0 for bare tubes.
		double tempHLF_2 = (FinLength_in + 1.5) / 12 * TubesTotal * ((mn_TubeWallThickness - TubeWallThickness_in) * TubeWallThickness_in * 12.17) + mn_PrimaryInteriorSA * ((TubesTotal / CircuitQuantity) - 1);
		CoilWeight = (FA_c + tempHLF_2) * 1.2;
		// Branching uses Geometry.CoilApplication, while CalculateInternalFilmCoefficient and the
		// override below read the private copy set by Sysbal_AssignCoilVariables.
		if (Geometry.CoilApplication == "C") {
			if (Geometry.FinsPerInch == 0) {
				// Bare-tube condensers are rated as evaporative condensers, which set capacity and
				// leaving air themselves.
				SysBal_DoEvaporativeCondenser(n_FluidTemp);
			}
			else {
				CalculateInternalFilmCoefficient();
				// When the private application code is "E", fixed inside coefficients per pattern
				// replace the computed one, and rifled tubing then raises it to 500.
				if (CoilApplication == "E") {
					switch (CoilPatternCode) {
						case "6":
						case "3":
						case "7":
							InternalFilmCoefficient = 325;
							break;
						case "P":
							InternalFilmCoefficient = 275;
							break;
						case "5":
							InternalFilmCoefficient = 250;
							break;
					}

					if (IsRifledTubing) {
						InternalFilmCoefficient = 500;
					}
				}

				Wb = entering.Grains_grainsLBM;

				mn_Density = entering.Density_lbmFT3;

				n_cpa = 0.24 + 0.444 * (Wb / 7000);
				double n_kr;
				// Total resistance per unit area: air, metal, inside film scaled by mn_Srb, plus
				// the Geometry coil resistance for the current mode.
				if (IsHeatingMode) {
					n_kr = mn_Rad + mn_Rm + mn_Srb / InternalFilmCoefficient + Geometry.HeatingCondenserCoilResistance;
				}
				else {
					n_kr = mn_Rad + mn_Rm + mn_Srb / InternalFilmCoefficient + Geometry.CoolingCondenserCoilResistance;
				}

				double n_kb = mn_FinHelixRatio / n_kr;
				// Effectiveness is 1 − e^(−NTU), written as (e^NTU − 1)/e^NTU; an exponent of 1
				// gives about 0.632.
				denominator = Math.Exp((RowsDeep * n_kb) / (AirVelocity_ftMIN * 60 * mn_Density * n_cpa));
				Effectiveness = (denominator - 1) / denominator;
				// Capacity is positive when the fluid is warmer than the air. Leaving dry bulb
				// works out to EDB + effectiveness × (fluid − EDB): 95 °F air, 120 °F fluid and
				// 0.6 effectiveness give 110 °F.
				CapacityTotal_btuHR = 60 * mn_Density * n_cpa * Effectiveness * Airflow_ACFM * (FluidTemperature_F - EnteringAirDB_F);
				CapacitySensible_btuHR = CapacityTotal_btuHR;
				LeavingAirDB_F = (CapacityTotal_btuHR / (60 * mn_Density * n_cpa * Airflow_ACFM)) + EnteringAirDB_F;
				// Heating adds no moisture, so the leaving wet bulb comes from the leaving dry
				// bulb and the entering grains.
				Wb = entering.Grains_grainsLBM;
				PsychrometricPoint LvgAir = new(PsychrometricInputs.DryBulb_Grains, LeavingAirDB_F, Wb, Altitude_ft);
				LeavingAirWB_F = LvgAir.WetBulb_F;
			}
		}
		else if (Geometry.CoilApplication == "E") {
			CalculateInternalFilmCoefficient();
			double n_Twm;
			// A fluid above 33 °F uses the first wall-temperature fit; any other temperature
			// reaches the final inverse-quadratic form.
			if (FluidTemperature_F > 33) {
				n_Twm = 1.5444 + (-66.3102 / FluidTemperature_F) + 1001.8442 / (FluidTemperature_F * FluidTemperature_F);
			}
			else if (FluidTemperature_F > 55) {
				n_Twm = 0.9789 + (-0.01997 * FluidTemperature_F) + 0.0002622 * FluidTemperature_F * FluidTemperature_F;
			}
			else {
				n_Twm = 1 / (-0.0002381 * Math.Pow(FluidTemperature_F + 49.8339, 2) + 3.8477);
			}

			Wb = entering.Grains_grainsLBM;
			mn_Density = entering.Density_lbmFT3;
			// Entering dew point, compared with the fluid temperature below.
			double hb_DeSH = entering.DewPoint_F;
			n_cpa = 0.24 + 0.444 * (Wb / 7000);
			// Here cpa multiplies the air-side resistances rather than appearing in the exponent,
			// so the NTU below divides only by air mass flux.
			if (IsHeatingMode) {
				denominator = mn_Srb * n_Twm / InternalFilmCoefficient + n_cpa * (mn_Rad + mn_Rm + Geometry.HeatingEvaporatorCoilResistance);
			}
			else {
				denominator = mn_Srb * n_Twm / InternalFilmCoefficient + n_cpa * (mn_Rad + mn_Rm + Geometry.CoolingEvaporatorCoilResistance);
			}

			double n_kb = mn_FinHelixRatio / denominator;
			double n_kr = Math.Exp(RowsDeep * n_kb / (AirVelocity_ftMIN * 60 * mn_Density));
			Effectiveness = (n_kr - 1) / n_kr;

			// A dew point below the fluid temperature means the coil runs dry, and iLoopEvap then
			// starts true.
			bool iLoopEvap = false;
			if (hb_DeSH < FluidTemperature_F) {
				iLoopEvap = true;
			}

			// At most two passes. LoopCtr is forced to 1 unless the first pass, on a coil that
			// started wet, finds total below sensible; that case allows one more pass.
			for (int LoopCtr = 0; LoopCtr <= 1; LoopCtr++) {
				// Grains at saturation at the fluid temperature. The latent term is the moisture
				// the air must give up, floored at 0 by Math.Max, so air drier than that yields
				// sensible capacity only.
				double m_LvgWetBulbTemp = new PsychrometricPoint(PsychrometricInputs.WetBulb, FluidTemperature_F, FluidTemperature_F, Altitude_ft).Grains_grainsLBM;
				double m_AirLvgWetBulb7000Grain = (entering.Grains_grainsLBM - m_LvgWetBulbTemp) / 7000;
				CapacityTotal_btuHR = 60 * mn_Density * Airflow_ACFM * Effectiveness * (n_cpa * (EnteringAirDB_F - FluidTemperature_F) + Math.Max(m_AirLvgWetBulb7000Grain * (1061 + 0.444 * EnteringAirDB_F - (FluidTemperature_F - 32)), 0));
				// Heating mode keeps 90% and subtracts a defrost share fitted on entering dry
				// bulb, only for R22 or for R410A with UseHeatPumpDerate; otherwise the share is
				// 0. At 35 °F the share is 0.7 − 0.164 + 0.175 − 0.101 ≈ 0.610, so capacity
				// becomes Q × 0.9 × 0.390 ≈ 0.351 Q.
				if (IsHeatingMode == true) {
					double defrostCorrectionFactor = 0.0;
					if (Refrigerant == FluidType.R22) {
						double defrostBase = 0.7;
						double defrostTempCoeff = -0.004689;
						double defrostTempSquaredCoeff = 0.000143;
						double defrostTempCubedCoeff = -0.000002365;
						double defrostTempQuarterCoeff = 0.0;
						defrostCorrectionFactor = (defrostBase + (defrostTempCoeff * EnteringAirDB_F) + (defrostTempSquaredCoeff * Math.Pow(EnteringAirDB_F, 2)) + (defrostTempCubedCoeff * Math.Pow(EnteringAirDB_F, 3)) + (defrostTempQuarterCoeff * Math.Pow(EnteringAirDB_F, 4)));
					}
					else if (Refrigerant == FluidType.R410A && Geometry.UseHeatPumpDerate) {
						double defrostBase = 0.7;
						double defrostTempCoeff = -0.004689;
						double defrostTempSquaredCoeff = 0.000143;
						double defrostTempCubedCoeff = -0.000002365;
						double defrostTempQuarterCoeff = 0.0;
						defrostCorrectionFactor = (defrostBase + (defrostTempCoeff * EnteringAirDB_F) + (defrostTempSquaredCoeff * Math.Pow(EnteringAirDB_F, 2)) + (defrostTempCubedCoeff * Math.Pow(EnteringAirDB_F, 3)) + (defrostTempQuarterCoeff * Math.Pow(EnteringAirDB_F, 4)));
					}

					CapacityTotal_btuHR = (CapacityTotal_btuHR * 0.9) * (1 - (defrostCorrectionFactor));
				}
				else {
					// Cooling keeps 90% of the effectiveness result.
					CapacityTotal_btuHR = CapacityTotal_btuHR * 0.9;
				}

				// Enthalpy drop per pound of air. Subtracting it from the entering enthalpy gives
				// the leaving enthalpy, and its saturation temperature becomes the leaving wet
				// bulb.
				double n_TotalCpTemp = CapacityTotal_btuHR / (60 * mn_Density * Airflow_ACFM);

				double n_EnteringEnthalpy = entering.Enthalpy_btuLBM;
				double h2_4 = n_EnteringEnthalpy - n_TotalCpTemp;
				LeavingAirWB_F = SysBal_EnthalpySatTemp(h2_4, EnteringAirDB_F, EnteringAirWB_F, ref enthalpyFound);

				// Air-side NTU from outside area and dry air resistance; n_e = e^−NTU is the share
				// of air passing unaffected.
				double n_kIn = mn_ASubO / (mn_Rad * 60 * Airflow_ACFM * mn_Density * n_cpa);

				double n_e = 1 / Math.Exp(n_kIn);
				// The effective surface enthalpy extrapolates past the leaving enthalpy by 1/(1 −
				// n_e). Its saturation temperature h1_4 gives the leaving dry bulb as n_e parts
				// entering air mixed with the rest at h1_4.
				double n_h1 = n_EnteringEnthalpy - (n_EnteringEnthalpy - h2_4) / (1 - n_e);
				double h1_4 = SysBal_EnthalpySatTemp(n_h1, EnteringAirDB_F, EnteringAirWB_F, ref enthalpyFound);
				LeavingAirDB_F = h1_4 + n_e * (EnteringAirDB_F - h1_4);
				CapacitySensible_btuHR = 60 * mn_Density * n_cpa * Airflow_ACFM * (EnteringAirDB_F - LeavingAirDB_F);
				// Keeps the sensible-heat-ratio test below from dividing by zero.
				if (CapacityTotal_btuHR == 0) {
					CapacityTotal_btuHR = 1;
				}

				if (CapacityTotal_btuHR < CapacitySensible_btuHR & iLoopEvap == false) {
					iLoopEvap = true;
				}
				else {
					LoopCtr = 1;
				}

				// A sensible heat ratio above 0.94, or sensible above total, is clamped to total
				// and the leaving dry bulb recomputed; for example, 9,600 sensible of 10,000 total
				// becomes 10,000.
				if (CapacitySensible_btuHR / CapacityTotal_btuHR > 0.94 | CapacityTotal_btuHR < CapacitySensible_btuHR) {
					CapacitySensible_btuHR = CapacityTotal_btuHR;
					LeavingAirDB_F = EnteringAirDB_F - (CapacitySensible_btuHR / (60 * mn_Density * n_cpa * Airflow_ACFM));
				}
			}

			// Leaving wet bulb may not exceed dry bulb; it is held 0.01 °F below.
			if (LeavingAirWB_F > LeavingAirDB_F) {
				LeavingAirWB_F = LeavingAirDB_F - .01;
			}

			// The multiplier is applied after the leaving states are estimated; SysBal_NewCalc
			// then recomputes sensible capacity and leaving states from the scaled total.
			CapacityTotal_btuHR *= TotalCapacityMultiplier;
			AirDischargeTemp = LeavingAirDB_F;

			double AirWBTemp = LeavingAirWB_F;
			// Airflow_ACFM is passed where the parameter is named airflow_SCFM, and SET_F becomes
			// the wet/dry threshold compared with the entering dew point. The current leaving
			// states serve as the starting estimate.
			SysBal_NewCalc(Airflow_ACFM, EnteringAirDB_F, EnteringAirWB_F, Altitude_ft, CapacityTotal_btuHR, SET_F, mn_ASubO1, mn_Rad, out CapacitySensible, ref AirDischargeTemp, ref AirWBTemp, out double n_AirHeatCapacity);
			CapacitySensible_btuHR = CapacitySensible;
			LeavingAirWB_F = AirWBTemp;
			LeavingAirDB_F = AirDischargeTemp;
		}

		// Runs for every branch; IsHotCoil decides whether the wet-coil correction applies.
		if (!SysBal_AirPD(IsHotCoil)) {
			return returnValue;
		}

		returnValue = true;
		return returnValue;
	}

	/// <summary>
	/// Splits a known total capacity into sensible and latent parts and finds the leaving dry and
	/// wet bulb. The leaving point is built from the incoming ref values, so callers must pass a
	/// usable estimate. Two fixed passes let the second use a humidity ratio averaged with the
	/// first pass's leaving state. Always returns true; n_AirHeatCapacity returns the last pass's
	/// moist-air specific heat.
	/// </summary>
	private static bool SysBal_NewCalc(double airflow_SCFM, double airEnteringDB_F, double airEnteringWB_F, double altitude_ft, double capacityTotal_btuHR, double mn_ET, double mn_ASubO1Evap, double mn_RadEvap, out double capacitySensible_btuHR, ref double airLeavingDB_F, ref double airLeavingWB_F, out double n_AirHeatCapacity) {
		capacitySensible_btuHR = 0;
		n_AirHeatCapacity = 0;
		double mn_AirHeatCapacity = 1.085;
		double hb;
		double hl2;
		bool mn_FluidHold;
		double mn_Wb;

		PsychrometricPoint entering = new(PsychrometricInputs.WetBulb, airEnteringDB_F, airEnteringWB_F, altitude_ft);
		PsychrometricPoint leaving = new(PsychrometricInputs.WetBulb, airLeavingDB_F, airLeavingWB_F, altitude_ft);

		double hl1 = entering.Enthalpy_btuLBM;
		// Wet coil (mn_FluidHold true) when the entering dew point is at or above mn_ET.
		if (entering.DewPoint_F < mn_ET) {
			mn_FluidHold = false;
		}
		else {
			mn_FluidHold = true;
		}

		// loop 2 times
		for (int n = 0; n < 2; n++) {
			// The mean of entering and leaving humidity ratio sets specific heat, and
			// mn_AirHeatCapacity becomes the per-minute factor 60 × density × cp.
			mn_Wb = (entering.HumidityRatio_lbmLBM + leaving.HumidityRatio_lbmLBM) / 2;
			n_AirHeatCapacity = 0.24 + .444 * mn_Wb;
			mn_AirHeatCapacity = 60 * entering.Density_lbmFT3 * n_AirHeatCapacity;
			// Enthalpy carried off by condensate at the leaving wet bulb, per pound of air;
			// subtracting it makes hl2 the leaving-air enthalpy.
			double Cp = (entering.Grains_grainsLBM - leaving.Grains_grainsLBM) * 1 * (airLeavingWB_F - 32) / 7000;
			hl2 = hl1 - (capacityTotal_btuHR / (airflow_SCFM * entering.Density_lbmFT3 * 60)) - Cp;
			if (mn_FluidHold) {
				// Wet path: the leaving wet bulb is the saturation temperature at hl2, then an NTU
				// split like the evaporator branch's gives the leaving dry bulb.
				leaving.UpdateConditions(PsychrometricInputs.Enthalpy_WetBulb, hl2, 100, altitude_ft);
				airLeavingWB_F = leaving.WetBulb_F;
				double n_NumberOfTransferUnits = mn_ASubO1Evap / (mn_RadEvap * airflow_SCFM * mn_AirHeatCapacity);
				double n_e = 1 / Math.Exp(n_NumberOfTransferUnits);
				hb = hl1 - ((hl1 - hl2) / (1 - n_e));
				double hl1_WB100 = new PsychrometricPoint(PsychrometricInputs.Enthalpy_WetBulb, hb, 100, altitude_ft).DryBulb_F;
				airLeavingDB_F = hl1_WB100 + (n_e * (airEnteringDB_F - hl1_WB100));
				capacitySensible_btuHR = (airEnteringDB_F - airLeavingDB_F) * (mn_AirHeatCapacity * airflow_SCFM);
				// Keeps the leaving dry bulb 0.2 °F above the wet bulb when the two cross or come
				// within 0.01 °F.
				if (airLeavingDB_F <= airLeavingWB_F || Math.Abs(airLeavingDB_F - airLeavingWB_F) < 0.01) {
					airLeavingDB_F = airLeavingWB_F + 0.2;
				}

				leaving.UpdateConditions(PsychrometricInputs.WetBulb, airLeavingDB_F, airLeavingWB_F, altitude_ft);

				// Sensible above total means the coil behaves as dry, so the second pass takes the
				// dry branch.
				if (capacitySensible_btuHR > capacityTotal_btuHR) {
					capacitySensible_btuHR = capacityTotal_btuHR;
					mn_FluidHold = false;
				}
			}
			else {
				// Dry path: all capacity is sensible and moisture is unchanged, so the dry bulb
				// follows from total capacity and the wet bulb from the entering humidity ratio.
				airLeavingDB_F = airEnteringDB_F - capacityTotal_btuHR / (mn_AirHeatCapacity * airflow_SCFM);
				leaving.UpdateConditions(PsychrometricInputs.DryBulb_HumidityRatio, airLeavingDB_F, entering.HumidityRatio_lbmLBM, altitude_ft);
				airLeavingWB_F = leaving.WetBulb_F;
				capacitySensible_btuHR = capacityTotal_btuHR;
			}
		}

		return true;
	}

	/// <summary>
	/// Computes the air pressure drop across the desuperheating coil into De_SHCoil_DPds, using
	/// per-pattern, per-fin-treatment correlations in face velocity. A pattern or treatment not
	/// listed leaves the drop at 0. The fin factor adds 1/16 per fin per inch above 12, so 14 fins
	/// give 1.125.
	/// </summary>
	private void DeSH_PD() {
		double n_DeSuperheaterFinsPerIn = (DesuperheaterGeometry.FinsPerInch - 12d) / 16 + 1;
		string fin = DesuperheaterGeometry.FinTreatment;
		double n_DeSuperheaterRows = DesuperheaterGeometry.RowsDeep;
		double n_DesuperheaterThickness = DesuperheaterGeometry.FinThickness_in;
		double n_DeSuperheaterAirFaceArea = (DesuperheaterGeometry.FinHeight_in * DesuperheaterGeometry.FinLength_in) / 144;
		double n_DeSuperheaterAirFlowVelocity = Airflow_ACFM / n_DeSuperheaterAirFaceArea;

		double deSuperheaterSuctionPressureDrops = 0;
		if (DesuperheaterGeometry.CoilPatternCode == "6") {
			if (fin == "C") {
				// Treatment "C" scales with rows as (rows − 2) × 0.385 + 1, giving 1.77 for 4 rows
				// and 0.615 for 1 row; the other treatments scale linearly with rows.
				deSuperheaterSuctionPressureDrops = 0.0067 * Math.Pow(n_DeSuperheaterAirFlowVelocity / 100, 1.772) * ((n_DeSuperheaterRows - 2) * 0.385 + 1) * n_DeSuperheaterFinsPerIn;
			}
			else if (fin == "L") {
				deSuperheaterSuctionPressureDrops = 0.0057 * Math.Pow(n_DeSuperheaterAirFlowVelocity / 100, 1.588) * n_DeSuperheaterRows * n_DeSuperheaterFinsPerIn;
			}
			else if (fin == "S") {
				deSuperheaterSuctionPressureDrops = 0.0052 * Math.Pow(n_DeSuperheaterAirFlowVelocity / 100, 1.658) * n_DeSuperheaterRows * n_DeSuperheaterFinsPerIn;
			}
			else if (fin == "R") {
				deSuperheaterSuctionPressureDrops = 0.0082 * Math.Pow(n_DeSuperheaterAirFlowVelocity / 100, 1.575) * n_DeSuperheaterRows * n_DeSuperheaterFinsPerIn;
			}
		}

		if (DesuperheaterGeometry.CoilPatternCode == "3") {
			if (fin == "C") {
				deSuperheaterSuctionPressureDrops = 0.0078 * Math.Pow(n_DeSuperheaterAirFlowVelocity / 100, 1.772) * ((n_DeSuperheaterRows - 2) * 0.385 + 1) * n_DeSuperheaterFinsPerIn;
			}
			else if (fin == "L") {
				deSuperheaterSuctionPressureDrops = 0.0066 * Math.Pow(n_DeSuperheaterAirFlowVelocity / 100, 1.588) * n_DeSuperheaterRows * n_DeSuperheaterFinsPerIn;
			}
			else if (fin == "S") {
				deSuperheaterSuctionPressureDrops = 0.006 * Math.Pow(n_DeSuperheaterAirFlowVelocity / 100, 1.658) * n_DeSuperheaterRows * n_DeSuperheaterFinsPerIn;
			}
			else if (fin == "R") {
				deSuperheaterSuctionPressureDrops = 0.0092 * Math.Pow(n_DeSuperheaterAirFlowVelocity / 100, 1.575) * n_DeSuperheaterRows * n_DeSuperheaterFinsPerIn;
			}
		}

		if (DesuperheaterGeometry.CoilPatternCode == "P") {
			if (fin == "C") {
				deSuperheaterSuctionPressureDrops = 0.0094 * Math.Pow(n_DeSuperheaterAirFlowVelocity / 100, 1.772) * ((n_DeSuperheaterRows - 2) * 0.475 + 1) * n_DeSuperheaterFinsPerIn;
			}
			else if (fin == "L") {
				deSuperheaterSuctionPressureDrops = 0.008 * Math.Pow(n_DeSuperheaterAirFlowVelocity / 100, 1.588) * n_DeSuperheaterRows * n_DeSuperheaterFinsPerIn;
			}
			else if (fin == "S") {
				deSuperheaterSuctionPressureDrops = 0.0073 * Math.Pow(n_DeSuperheaterAirFlowVelocity / 100, 1.658) * n_DeSuperheaterRows * n_DeSuperheaterFinsPerIn;
			}
			else if (fin == "R") {
				deSuperheaterSuctionPressureDrops = 0.01095 * Math.Pow(n_DeSuperheaterAirFlowVelocity / 100, 1.575) * n_DeSuperheaterRows * n_DeSuperheaterFinsPerIn;
			}
		}

		if (DesuperheaterGeometry.CoilPatternCode == "7") {
			if (fin == "C") {
				deSuperheaterSuctionPressureDrops = 0.0067 * Math.Pow(n_DeSuperheaterAirFlowVelocity / 100, 1.772) * ((n_DeSuperheaterRows - 2) * 0.385 + 1) * n_DeSuperheaterFinsPerIn;
			}
			else if (fin == "L") {
				deSuperheaterSuctionPressureDrops = 0.0057 * Math.Pow(n_DeSuperheaterAirFlowVelocity / 100, 1.588) * n_DeSuperheaterRows * n_DeSuperheaterFinsPerIn;
			}
			else if (fin == "S") {
				deSuperheaterSuctionPressureDrops = 0.0052 * Math.Pow(n_DeSuperheaterAirFlowVelocity / 100, 1.658) * n_DeSuperheaterRows * n_DeSuperheaterFinsPerIn;
			}
			else if (fin == "R") {
				deSuperheaterSuctionPressureDrops = 0.0082 * Math.Pow(n_DeSuperheaterAirFlowVelocity / 100, 1.575) * n_DeSuperheaterRows * n_DeSuperheaterFinsPerIn;
			}
		}

		if (DesuperheaterGeometry.CoilPatternCode == "5") {
			if (fin == "C") {
				// Pattern "5" with "C" fins uses a fixed 0.525 for one row instead of the row
				// formula, which would give 0.45.
				if (n_DeSuperheaterRows == 1) {
					deSuperheaterSuctionPressureDrops = 0.0105 * Math.Pow(n_DeSuperheaterAirFlowVelocity / 100, 1.772) * 0.525 * n_DeSuperheaterFinsPerIn;
				}
				else {
					deSuperheaterSuctionPressureDrops = 0.0105 * Math.Pow(n_DeSuperheaterAirFlowVelocity / 100, 1.772) * ((n_DeSuperheaterRows - 2) * 0.55 + 1) * n_DeSuperheaterFinsPerIn;
				}
			}
			else if (fin == "L") {
				deSuperheaterSuctionPressureDrops = 0.009 * Math.Pow(n_DeSuperheaterAirFlowVelocity / 100, 1.588) * n_DeSuperheaterRows * n_DeSuperheaterFinsPerIn;
			}
			else if (fin == "S") {
				deSuperheaterSuctionPressureDrops = 0.0081 * Math.Pow(n_DeSuperheaterAirFlowVelocity / 100, 1.658) * n_DeSuperheaterRows * n_DeSuperheaterFinsPerIn;
			}
			else if (fin == "R") {
				deSuperheaterSuctionPressureDrops = 0.01195 * Math.Pow(n_DeSuperheaterAirFlowVelocity / 100, 1.575) * n_DeSuperheaterRows * n_DeSuperheaterFinsPerIn;
			}
		}

		// Scales by the value named n_HotSuctionGasSpecificHeat, a linear fit on desuperheater fin
		// thickness, and by an altitude factor 1 − 0.000033 × altitude (0.835 at 5,000 ft).
		double n_HotSuctionGasSpecificHeat = 0.72341538 + 46.038462 * n_DesuperheaterThickness;
		double n_Altitude = 1 - 0.000033 * Altitude_ft;
		De_SHCoil_DPds = deSuperheaterSuctionPressureDrops * n_HotSuctionGasSpecificHeat * n_Altitude;
	}

	/// <summary>
	/// Rates a bare-tube condenser wetted by a water film. An outer loop guesses total capacity,
	/// derives refrigerant mass flow from it, and solves the film temperature at the air inlet and
	/// outlet. It then recomputes capacity from a log-mean enthalpy difference until guess and
	/// result agree within 1,000 Btu/h or 50 tries. The desuperheating coil is then rated on the
	/// leaving air and its capacity added. Needs mn_cpa, mn_Raw and mn_wa60 from earlier steps.
	/// </summary>
	private void SysBal_DoEvaporativeCondenser(double mn_EntFluidTemp) {
		int i_LoopHot = 0;
		double n_HpUa;
		double n_HpCp;
		double n_HpC;
		double n_Hcw;
		double n_TcwCalc;
		double n_Hfg;
		double n_Hfg_atBottom;
		double n_LMTD;
		double n_LvgFluidTemp = 0;
		double n_Condensate = 0;
		double n_DSBtuh = 0;
		double n_DSLatDB = 0;
		double n_DSLatWB = 0;

		// Histories of capacity guesses and film temperatures. Both loops stop at index 50, so
		// indexes stay within the 51 slots.
		double[] n_Temp = new double[51];
		double[] n_Tcw = new double[51];

		// First capacity guess: 10,000 Btu/h.
		n_Temp[0] = 10000;

		PsychrometricPoint entering = new(PsychrometricInputs.WetBulb, EnteringAirDB_F, EnteringAirWB_F, Altitude_ft);
		double hairC = entering.Enthalpy_btuLBM;
		// Latent-heat fit in condensing temperature, used to turn capacity into refrigerant mass:
		// at 100 °F it gives 94.885 − 20.42 ≈ 74.46 Btu/lb.
		double n_HpRe = 94.885065 - 0.20420779 * mn_EntFluidTemp;
		double n_Tcond = mn_EntFluidTemp;
		LeavingAirDB_F = EnteringAirDB_F;

		int i_OverallLoop = 0;
		int i_Overshoot = 0;
		int i_ConditionLoop;
		int i_Lp = 0;

		do {
			CapacityTotal_btuHR = n_Temp[i_Lp];
			i_Overshoot = 0;
			mn_Mass = CapacityTotal_btuHR / n_HpRe;

			double n_Htc = TubeODEffective_in * Geometry.TubesHigh * Geometry.FinLength_in / 45.84;
			double n_Atc = TubeID_in * Geometry.TubesHigh * Geometry.FinLength_in / 45.84;
			double n_Ar = n_Htc / n_Atc;
			mn_aix = 0.00545 * Math.Pow(TubeID_in, 2) * Geometry.CircuitQuantity;
			mn_MassVel = mn_Mass / mn_aix;
			// Inside film resistance scaled by area ratio. SysBal_HSubI reads the mn_MassVel just
			// set and also stores InternalFilmCoefficient.
			double n_htix = n_Ar / SysBal_HSubI();
			n_HpC = (TubeODEffective_in / 4704) * Math.Log(TubeODEffective_in / TubeID_in);
			n_HpUa = (n_htix + n_HpC) / (mn_cpa * mn_Raw);
			// Leaving-air enthalpy from the guessed capacity; the leaving wet bulb is its
			// saturation temperature.
			n_HpCp = CapacityTotal_btuHR / mn_wa60 + hairC;

			LeavingAirWB_F = new PsychrometricPoint(PsychrometricInputs.Enthalpy_WetBulb, n_HpCp, 100, Altitude_ft).WetBulb_F;
			// The film temperature starts halfway between the condensing temperature and the
			// entering wet bulb.
			n_Tcw[0] = (n_Tcond + EnteringAirWB_F) / 2;
			i_LoopHot = 0;

			i_ConditionLoop = 0;

			// Relaxes toward the computed film temperature by a quarter of the gap each step, so
			// 90 °F with a computed 98 °F steps to 92 °F. It stops within 0.25 °F or at index 50,
			// where the last two values are averaged.
			do {
				n_Hcw = new PsychrometricPoint(PsychrometricInputs.WetBulb, n_Tcw[i_LoopHot], n_Tcw[i_LoopHot], Altitude_ft).Enthalpy_btuLBM;
				n_TcwCalc = n_Tcond - n_HpUa * (n_Hcw - hairC);
				if (Math.Abs(n_Tcw[i_LoopHot] - n_TcwCalc) < 0.25 | i_LoopHot == 50) {
					i_ConditionLoop = 1;
					if (i_LoopHot == 50) {
						n_TcwCalc = (n_Tcw[i_LoopHot] + n_Tcw[i_LoopHot - 1]) / 2;
					}
				}
				else {
					i_LoopHot++;
					if (n_TcwCalc > n_Tcw[i_LoopHot - 1]) {
						n_Tcw[i_LoopHot] = n_Tcw[i_LoopHot - 1] + 0.25 * (n_TcwCalc - n_Tcw[i_LoopHot - 1]);
					}

					if (n_TcwCalc < n_Tcw[i_LoopHot - 1]) {
						n_Tcw[i_LoopHot] = n_Tcw[i_LoopHot - 1] - 0.25 * (n_Tcw[i_LoopHot - 1] - n_TcwCalc);
					}
				}
			} while (i_ConditionLoop != 1);

			// A film warmer than the condensing temperature marks the guess as an overshoot, and
			// the next guess is cut to 80%.
			if (n_TcwCalc > n_Tcond) {
				i_Overshoot = 1;
			}
			else {
				// Keeps the inlet-end film enthalpy, then repeats the same search against the
				// leaving-air enthalpy for the outlet end.
				n_Hfg = n_Hcw;
				n_Tcw[0] = n_TcwCalc;
				i_ConditionLoop = 0;
				i_LoopHot = 0;
				do {
					n_Hcw = new PsychrometricPoint(PsychrometricInputs.WetBulb, n_Tcw[i_LoopHot], n_Tcw[i_LoopHot], Altitude_ft).Enthalpy_btuLBM;
					n_TcwCalc = n_Tcond - n_HpUa * (n_Hcw - n_HpCp);
					if (Math.Abs(n_Tcw[i_LoopHot] - n_TcwCalc) < 0.25 | i_LoopHot == 50) {
						i_ConditionLoop = 1;
						if (i_LoopHot == 50) {
							n_TcwCalc = (n_Tcw[i_LoopHot] + n_Tcw[i_LoopHot - 1]) / 2;
						}
					}
					else {
						i_LoopHot++;
						if (n_TcwCalc > n_Tcw[i_LoopHot - 1]) {
							n_Tcw[i_LoopHot] = n_Tcw[i_LoopHot - 1] + 0.25 * (n_TcwCalc - n_Tcw[i_LoopHot - 1]);
						}

						if (n_TcwCalc < n_Tcw[i_LoopHot - 1]) {
							n_Tcw[i_LoopHot] = n_Tcw[i_LoopHot - 1] - 0.25 * (n_Tcw[i_LoopHot - 1] - n_TcwCalc);
						}
					}
				} while (i_ConditionLoop != 1);

				if (n_TcwCalc > n_Tcond) {
					i_Overshoot = 1;
				}
				else {
					n_Hfg_atBottom = n_Hcw;
					// Equal end differences would make the log mean 0/0, so the plain difference
					// is used.
					if ((n_Hfg - hairC) / (n_Hfg_atBottom - n_HpCp) == 1) {
						n_LMTD = n_Hfg - hairC;
					}
					else {
						n_LMTD = (n_Hfg - hairC - (n_Hfg_atBottom - n_HpCp)) / Math.Log((n_Hfg - hairC) / (n_Hfg_atBottom - n_HpCp));
					}

					CapacityTotal_btuHR = n_LMTD * (n_Htc * Geometry.RowsDeep) / (mn_Raw * mn_cpa);
				}
			}

			// Converges when there is no overshoot and the result is within 1,000 Btu/h of the
			// guess. Otherwise the next guess moves halfway toward the result, so a 10,000 guess
			// with a 14,000 result gives 12,000.
			if ((i_Overshoot == 0 & Math.Abs(n_Temp[i_Lp] - CapacityTotal_btuHR) <= 1000) | i_Lp == 50) {
				i_OverallLoop = 1;
				if (i_Lp == 50) {
					CapacityTotal_btuHR = (n_Temp[i_Lp] + n_Temp[i_Lp - 1]) / 2;
				}
			}
			else {
				i_Lp++;
				if (i_Overshoot == 1) {
					n_Temp[i_Lp] = 0.8 * n_Temp[i_Lp - 1];
				}
				else if (CapacityTotal_btuHR > n_Temp[i_Lp - 1]) {
					n_Temp[i_Lp] = n_Temp[i_Lp - 1] + (CapacityTotal_btuHR - n_Temp[i_Lp - 1]) / 2;
				}
				else {
					n_Temp[i_Lp] = n_Temp[i_Lp - 1] - (n_Temp[i_Lp - 1] - CapacityTotal_btuHR) / 2;
				}
			}
		} while (i_OverallLoop != 1);

		// Leaving air is treated as saturated, with dry bulb equal to wet bulb, before it enters
		// the desuperheating coil.
		LeavingAirDB_F = LeavingAirWB_F;
		mn_DeSHEatDB = LeavingAirDB_F;
		Sysbal_DoDeSuperheatCoil(Airflow_ACFM, LeavingAirDB_F, LeavingAirWB_F, ref n_Tcond, ref n_LvgFluidTemp, ref n_Condensate, ref n_DSBtuh, ref n_DSLatDB, ref n_DSLatWB);
		CapacityTotal_btuHR += n_DSBtuh;
		// A leaving fluid temperature above SCT_F raises capacity by 0.5% per °F, so 110 °F
		// against 100 °F gives ×1.05; a lower one never reduces it.
		mn_DSLvgFLTemp = n_LvgFluidTemp * 1.01;
		double n_SCTChgFact = 1 + 0.005 * (n_LvgFluidTemp - SCT_F);
		if (n_SCTChgFact > 1) {
			CapacityTotal_btuHR *= n_SCTChgFact;
		}
	}

	/// <summary>
	/// Inside film coefficient from linear fits in mass velocity per 1,000, chosen by IsHotCoil,
	/// refrigerant and rifled tubing; R410A uses the R22 fits times 0.75, and any refrigerant not
	/// listed gives 0. It also stores the result in InternalFilmCoefficient. Example: a cold coil
	/// with R22, plain tube and mn_MassVel of 200,000 gives 227 + 3.91 × 200 = 1,009, and R410A
	/// gives 756.75.
	/// </summary>
	private double SysBal_HSubI() {
		double h_i = 0;
		double n_Fact410ARef = 0.75;
		if (IsHotCoil == true) {
			if (Refrigerant == FluidType.R22) {
				if (IsRifledTubing) {
					h_i = 351 + 1.91 * (mn_MassVel / 1000);
				}
				else {
					h_i = 157 + 1.41 * (mn_MassVel / 1000);
				}
			}
			else if (Refrigerant == FluidType.R410A) {
				if (IsRifledTubing) {
					h_i = 351 + 1.91 * (mn_MassVel / 1000);
				}
				else {
					h_i = 157 + 1.41 * (mn_MassVel / 1000);
				}

				h_i *= n_Fact410ARef;
			}

			if (Refrigerant == FluidType.R134a) {
				if (IsRifledTubing) {
					h_i = 464 + 1.23 * (mn_MassVel / 1000);
				}
				else {
					h_i = 169 + 1.27 * (mn_MassVel / 1000);
				}
			}
			else if (Refrigerant == FluidType.Water) {
				if (IsRifledTubing) {
					h_i = 571 + 1.32 * (mn_MassVel / 1000);
				}
				else {
					h_i = 249 + 1.46 * (mn_MassVel / 1000);
				}
			}
		}
		else {
			if (Refrigerant == FluidType.R22) {
				if (IsRifledTubing) {
					h_i = 553 + 5.42 * (mn_MassVel / 1000);
				}
				else {
					h_i = 227 + 3.91 * (mn_MassVel / 1000);
				}
			}
			else if (Refrigerant == FluidType.R410A) {
				if (IsRifledTubing) {
					h_i = 553 + 5.42 * (mn_MassVel / 1000);
				}
				else {
					h_i = 227 + 3.91 * (mn_MassVel / 1000);
				}

				h_i *= n_Fact410ARef;
			}

			if (Refrigerant == FluidType.R134a) {
				if (IsRifledTubing) {
					h_i = 395 + 4.12 * (mn_MassVel / 1000);
				}
				else {
					h_i = 122 + 3.04 * (mn_MassVel / 1000);
				}
			}
			else if (Refrigerant == FluidType.Water) {
				if (IsRifledTubing) {
					h_i = 368 + 4.16 * (mn_MassVel / 1000);
				}
				else {
					h_i = 99 + 3.09 * (mn_MassVel / 1000);
				}
			}
		}

		double SysBal_HSubI = h_i;
		InternalFilmCoefficient = h_i;
		return SysBal_HSubI;
	}

	/// <summary>
	/// Rates the desuperheating section on air leaving the main condenser: refrigerant at
	/// DischargeTemp_F cools toward n_CT and may partly condense. Areas and air and metal
	/// resistances are built from DesuperheaterGeometry much as for the main coil. A loop on heat
	/// duty then converges within 1,000 Btu/h or 50 tries. Results go out through the ref
	/// parameters, and mn_Quality gets the condensed share of refrigerant mass.
	/// </summary>
	private void Sysbal_DoDeSuperheatCoil(double n_ACFM, double n_EatDB, double n_EatWB, ref double n_CT, ref double n_LvgFluidTemp, ref double n_Condensate, ref double n_DSBtuh, ref double n_DSLatDB, ref double n_DSLatWB) {
		int i_Lp;
		int i_OverallLoop;
		double n_DSBtu;
		double n_SuperheatBtu;
		double n_CondenseBtu;
		double n_MidAirDB;
		double n_LvgAirDB;
		double n_Hfg;
		double n_RefMass;
		double n_InsideResistance;
		double n_SuperheatArea;
		double n_LMTD;
		double n_CondenseLMTD;
		double n_SuperheatLMTD = 0;
		double[] n_BtuGuess = new double[51];

		PsychrometricPoint air = new(PsychrometricInputs.WetBulb, n_EatDB, n_EatWB, Altitude_ft);

		double oldE0 = Airflow_ACFM;
		double oldE1 = mn_SCFM;
		// Recomputes airflow and mn_wa60; the success flag is not used.
		Sysbal_AA(ref oldE0, ref oldE1);
		Airflow_ACFM = oldE0;
		mn_SCFM = oldE1;

		double n_AirFaceArea = DesuperheaterGeometry.FinLength_in * DesuperheaterGeometry.FinHeight_in / 144;
		double n_airFlowVelocity = n_ACFM / n_AirFaceArea;

		// Pattern table for tube diameter and the per-row value multiplied into n_FinDepth;
		// unknown codes leave both at 0.
		double n_Do = 0;
		double n_f = 0;
		if (DesuperheaterGeometry.CoilPatternCode == "6") {
			n_Do = 0.331;
			n_f = 0.625;
		}
		else if (DesuperheaterGeometry.CoilPatternCode == "3") {
			n_Do = 0.395;
			n_f = 0.866;
		}
		else if (DesuperheaterGeometry.CoilPatternCode == "P") {
			n_Do = 0.52;
			n_f = 1.0825;
		}
		else if (DesuperheaterGeometry.CoilPatternCode == "7") {
			n_Do = 0.282;
			n_f = 0.472;
		}
		else if (DesuperheaterGeometry.CoilPatternCode == "5") {
			n_Do = 0.645;
			n_f = 1.299;
		}
		else if (DesuperheaterGeometry.CoilPatternCode == "1") {
			n_Do = 1;
			n_f = 1.5;
		}

		double n_K;
		if (DesuperheaterGeometry.FinMaterial == "C") {
			n_K = 226;
		}
		else {
			n_K = 128.3;
		}

		double n_FinDepth = DesuperheaterGeometry.RowsDeep * n_f;
		double n_Di = n_Do - 2 * TubeWallThickness_in;
		DesuperheaterGeometry.TubesHigh = DesuperheaterGeometry.GetTubesHigh();
		double n_FloatTubeCalc = DesuperheaterGeometry.TubesHigh * DesuperheaterGeometry.RowsDeep;
		int n_TubesTotal = (int)n_FloatTubeCalc;
		double n_ASubS = 0;
		double n_ASubP = 0;
		double n_ASubO;
		double n_Wm;
		// Treated as finned when fin thickness is positive, whereas the main coil tests
		// FinsPerInch. A bare section sets only outside and inside totals and leaves n_ASubS and
		// n_ASubP at 0.
		if (DesuperheaterGeometry.FinThickness_in > 0) {
			double n_n1Calc = DesuperheaterGeometry.FinLength_in * DesuperheaterGeometry.FinsPerInch;
			double sngN1 = (DesuperheaterGeometry.FinLength_in - n_n1Calc * DesuperheaterGeometry.FinThickness_in) / n_n1Calc;
			n_ASubS = n_n1Calc * (DesuperheaterGeometry.FinHeight_in * n_FinDepth / 72 - n_FloatTubeCalc * Math.Pow(n_Do + 2 * DesuperheaterGeometry.FinThickness_in, 2) / 91.68 + (n_Do + 2 * DesuperheaterGeometry.FinThickness_in) * (n_FloatTubeCalc - n_TubesTotal) * sngN1 / 45.84);
			n_ASubP = ((n_TubesTotal * n_Do * DesuperheaterGeometry.FinLength_in) - (n_TubesTotal * n_n1Calc * DesuperheaterGeometry.FinThickness_in * (n_Do - 2 * sngN1))) / 45.84;
			n_ASubO = n_ASubS + n_ASubP;
			n_Wm = n_Di * n_TubesTotal * DesuperheaterGeometry.FinLength_in / 45.84;
		}
		else {
			n_ASubO = (n_Do * DesuperheaterGeometry.TubesHigh * DesuperheaterGeometry.FinLength_in) / 45.84;
			n_Wm = (n_Di * DesuperheaterGeometry.TubesHigh * DesuperheaterGeometry.FinLength_in) / 45.84;
		}

		double n_Srb = n_ASubO / n_Wm;
		// Inside flow area across all circuits; it divides refrigerant mass into mn_MassVel.
		double n_ai = 0.00545 * Math.Pow(n_Di, 2) * DesuperheaterGeometry.CircuitQuantity;

		double n_AirResistance = 0;
		// Same air-resistance correlations as SysBal_RSubA, except that fin treatment is matched
		// by first letter; the result stays 0 for unlisted patterns.
		switch (DesuperheaterGeometry.CoilPatternCode) {
			case "5":
				if (DesuperheaterGeometry.RowsDeep > 1) {
					n_AirResistance = 0.199 * Math.Pow(100 / n_airFlowVelocity, 0.594);
				}
				else if (n_airFlowVelocity > 311) {
					n_AirResistance = 0.234 * Math.Pow(100 / n_airFlowVelocity, 0.594);
				}
				else {
					n_AirResistance = 0.17 * Math.Pow(100 / n_airFlowVelocity, 0.329);
				}
				break;
			case "P":
				if (DesuperheaterGeometry.FinTreatment.StartsWith('S')) {
					if (DesuperheaterGeometry.FinsPerInch >= 8 & DesuperheaterGeometry.FinsPerInch <= 14) {
						n_AirResistance = (DesuperheaterGeometry.FinsPerInch * -0.006 + 0.252) * Math.Pow(n_airFlowVelocity / 100, -0.707);
					}
					else if (DesuperheaterGeometry.FinsPerInch < 8) {
						n_AirResistance = 0.168 * Math.Pow(n_airFlowVelocity / 100, -0.707);
					}
					else {
						n_AirResistance = 0.204 * Math.Pow(n_airFlowVelocity / 100, -0.707);
					}
				}
				else if (DesuperheaterGeometry.RowsDeep <= 1) {
					if (n_airFlowVelocity > 311) {
						n_AirResistance = 0.234 * Math.Pow(100 / n_airFlowVelocity, 0.594);
					}
					else {
						n_AirResistance = 0.17 * Math.Pow(100 / n_airFlowVelocity, 0.329);
					}
				}
				else {
					n_AirResistance = 0.199 * Math.Pow(100 / n_airFlowVelocity, 0.594);
				}
				break;
			case "6":
				if (DesuperheaterGeometry.FinTreatment.StartsWith('C')) {
					n_AirResistance = 0.176 * Math.Pow(100 / n_airFlowVelocity, 0.594);
				}
				else {
					n_AirResistance = 0.096 * Math.Pow(100 / n_airFlowVelocity, 0.434);
				}
				break;
			case "3":
				if (DesuperheaterGeometry.FinTreatment.StartsWith('C')) {
					n_AirResistance = 0.219 * Math.Pow(100 / n_airFlowVelocity, 0.594);
				}
				else if (DesuperheaterGeometry.FinTreatment.StartsWith('S')) {
					n_AirResistance = 0.16 * Math.Pow(100 / n_airFlowVelocity, 0.554);
				}
				else if (DesuperheaterGeometry.FinTreatment.StartsWith('R')) {
					n_AirResistance = 0.092 * Math.Pow(100 / n_airFlowVelocity, 0.444);
				}
				else {
					n_AirResistance = 0.096 * Math.Pow(100 / n_airFlowVelocity, 0.434);
				}
				break;
			case "7":
				if (DesuperheaterGeometry.FinTreatment.StartsWith('C')) {
					n_AirResistance = 0.176 * Math.Pow(100 / n_airFlowVelocity, 0.594);
				}
				else {
					n_AirResistance = 0.0952 * Math.Pow(100 / n_airFlowVelocity, 0.434);
				}
				break;
			case "1":
				n_AirResistance = (0.175 + -0.0035 * DesuperheaterGeometry.FinsPerInch) * Math.Pow(n_airFlowVelocity / 100, -0.687);
				break;
		}

		double n_TubeConductivity = 196;
		// Equivalent circular fin radius: fin face area per tube set equal to π r².
		double n_FinRadius = Math.Pow(DesuperheaterGeometry.FinHeight_in * n_FinDepth / (3.141592654 * n_TubesTotal), 0.5);
		double n_xi = (n_Do + 2 * DesuperheaterGeometry.FinThickness_in) / 2;
		double n_a0 = n_FinRadius - n_xi;
		double n_ht1 = 1 / n_AirResistance;
		double n_Ha1 = n_a0 * Math.Pow(n_ht1 / (6 * n_K * DesuperheaterGeometry.FinThickness_in), 0.5);
		double n_FinEfficiency = 0;
		// The argument order passes the fin radius as the outer edge and the collar radius as the
		// base.
		SysBal_FinEfficiency(ref n_Ha1, ref n_FinRadius, ref n_xi, ref n_FinEfficiency);
		double n_HD3 = (n_FinEfficiency * n_ASubS + n_ASubP) / n_ASubO;
		// Fin resistance (1 − η)/η times air resistance, plus tube-wall conduction, gives the
		// metal resistance.
		double n_alfa = (1 - n_HD3) / n_HD3 * (1 / n_ht1);
		double n_Rc = n_Srb * n_Di / (24 * n_TubeConductivity) * Math.Log(n_Do / n_Di);
		double n_MetalResistance = n_alfa + n_Rc;

		double n_AirDensity = air.Density_lbmFT3;
		double n_AirEnth = air.Enthalpy_btuLBM;
		double n_CondTemp = n_CT;
		double n_DischTemp = DischargeTemp_F;
		// Refrigerant specific heat at the mean of discharge and condensing temperatures.
		double n_Cp = new FluidPoint(Refrigerant, FluidPointInputOption.TemperatureSaturatedTemperature, (n_CT + DischargeTemp_F) / 2, n_CT).SpecificHeat;
		n_LvgFluidTemp = n_DischTemp - 50;
		i_Lp = 0;
		i_OverallLoop = 0;
		n_RefMass = mn_Mass;
		// Starts from the full superheat duty: mass × cp × (discharge − condensing).
		n_BtuGuess[0] = n_RefMass * n_Cp * (n_DischTemp - n_CondTemp);
		do {
			n_DSBtu = n_BtuGuess[i_Lp];
			mn_MassVel = n_RefMass / n_ai;
			n_InsideResistance = n_Srb / SysBal_HSubI();
			// Leaving refrigerant temperature for the guessed duty; falling below the condensing
			// temperature means part of the duty condenses refrigerant.
			n_LvgFluidTemp = n_DischTemp - n_DSBtu / (n_RefMass * n_Cp);
			mn_Condensate = 0;
			n_LvgAirDB = n_DSBtu / (60 * n_ACFM * n_AirDensity) + n_EatDB;
			if (n_LvgFluidTemp < n_CondTemp) {
				n_LvgFluidTemp = n_CondTemp;
				n_SuperheatBtu = n_RefMass * n_Cp * (n_DischTemp - n_CondTemp);
				n_MidAirDB = n_LvgAirDB - n_SuperheatBtu / (60 * n_ACFM * n_AirDensity);
				// Equal end differences would make the log mean 0/0, so the difference itself is
				// used; the same guard recurs below.
				if ((n_CondTemp - n_MidAirDB) / (n_LvgFluidTemp - n_EatDB) == 1) {
					n_CondenseLMTD = n_CondTemp - n_MidAirDB;
				}
				else {
					n_CondenseLMTD = (n_CondTemp - n_MidAirDB - (n_LvgFluidTemp - n_EatDB)) / Math.Log((n_CondTemp - n_MidAirDB) / (n_LvgFluidTemp - n_EatDB));
				}

				if ((n_CondTemp - n_MidAirDB) / (n_DischTemp - n_LvgAirDB) == 1) {
					n_SuperheatLMTD = n_CondTemp - n_MidAirDB;
				}
				else {
					n_SuperheatLMTD = (n_CondTemp - n_MidAirDB - (n_DischTemp - n_LvgAirDB)) / Math.Log((n_CondTemp - n_MidAirDB) / (n_DischTemp - n_LvgAirDB));
				}

				// Area needed to remove all the superheat. If it exceeds the outside area, the
				// duty is scaled by the available share and nothing condenses.
				n_SuperheatArea = n_SuperheatBtu * (n_InsideResistance + n_AirResistance + n_MetalResistance) / n_SuperheatLMTD;
				if (n_SuperheatArea >= n_ASubO) {
					n_DSBtu = n_SuperheatBtu * n_ASubO / n_SuperheatArea;
					n_Condensate = 0;
					n_RefMass = mn_Mass;
				}
				else {
					// The remaining area condenses at the condensing log mean. Dividing by latent
					// heat gives condensate mass, which is added to the refrigerant mass for the
					// next pass.
					n_CondenseBtu = (n_ASubO - n_SuperheatArea) * n_CondenseLMTD / (n_InsideResistance + n_AirResistance + n_MetalResistance);
					n_DSBtu = n_SuperheatBtu + n_CondenseBtu;
					if (Refrigerant == FluidType.R410A) {
						n_Hfg = Sysbal_R410A_HG(n_CondTemp, n_CondTemp) - Sysbal_R410A_HL(n_CondTemp);
					}
					else if (Refrigerant == FluidType.R22) {
						// Same latent-heat fit as the evaporative-condenser loop.
						n_Hfg = 94.885065 - 0.20420779 * n_CondTemp;
					}
					else if (Refrigerant == FluidType.R134a) {
						n_Hfg = Sysbal_R134a_HG(n_CondTemp, n_CondTemp) - Sysbal_R134a_HL(n_CondTemp, n_CondTemp);
					}
					else {
						// Other refrigerants take latent heat from FluidPoint as vapor minus
						// liquid enthalpy at qualities 1 and 0.
						FluidPoint vapor = new(Refrigerant, FluidPointInputOption.TemperatureQuality, n_CondTemp, 1);
						FluidPoint liquid = new(Refrigerant, FluidPointInputOption.TemperatureQuality, n_CondTemp, 0);
						n_Hfg = vapor.Enthalpy - liquid.Enthalpy;
					}

					n_Condensate = n_CondenseBtu / n_Hfg;
					n_RefMass = mn_Mass + n_Condensate;
				}
			}
			else {
				if ((n_DischTemp - n_LvgAirDB) / (n_LvgFluidTemp - n_EatDB) == 1) {
					n_LMTD = n_DischTemp - n_LvgAirDB;
				}
				else {
					n_LMTD = (n_DischTemp - n_LvgAirDB - (n_LvgFluidTemp - n_EatDB)) / Math.Log((n_DischTemp - n_LvgAirDB) / (n_LvgFluidTemp - n_EatDB));
				}

				n_DSBtu = n_ASubO * n_LMTD / (n_InsideResistance + n_AirResistance + n_MetalResistance);
				n_Condensate = 0;
				n_RefMass = mn_Mass;
			}

			// The next guess moves halfway toward the computed duty; at index 50 the last two
			// guesses are averaged.
			if (Math.Abs(n_BtuGuess[i_Lp] - n_DSBtu) <= 1000 | i_Lp == 50) {
				i_OverallLoop = 1;
				if (i_Lp == 50) {
					n_DSBtu = (n_BtuGuess[i_Lp] + n_BtuGuess[i_Lp - 1]) / 2;
				}
			}
			else {
				i_Lp++;
				n_BtuGuess[i_Lp] = n_BtuGuess[i_Lp - 1] + (n_DSBtu - n_BtuGuess[i_Lp - 1]) / 2;
			}
		} while (i_OverallLoop != 1);

		// Leaving enthalpy adds the duty per pound of air; the leaving wet bulb is its saturation
		// temperature.
		double n_LvgAirEnth = n_AirEnth + n_DSBtu / (60 * n_ACFM * n_AirDensity);
		double n_LvgAirWB = new PsychrometricPoint(PsychrometricInputs.Enthalpy_WetBulb, n_LvgAirEnth, 100, Altitude_ft).WetBulb_F;
		n_DSLatWB = n_LvgAirWB;
		n_DSLatDB = n_LvgAirDB;
		mn_Quality = n_Condensate / n_RefMass;
		n_DSBtuh = n_DSBtu;
	}

	/// <summary>
	/// Converts between actual and standard airflow. Above 1,999 ft the ratio is entering density
	/// over 0.075; at or below that altitude the two are equal. A zero ACFM argument is derived
	/// from SCFM; otherwise SCFM is derived from ACFM, replacing any value a positive mn_FPM set
	/// first. Always returns true.
	/// </summary>
	private bool Sysbal_AA(ref double airflow_ACFM, ref double airflow_SCFM) {
		PsychrometricPoint entering = new(PsychrometricInputs.WetBulb, EnteringAirDB_F, EnteringAirWB_F, Altitude_ft);
		if (mn_FPM > 0) {
			airflow_SCFM = mn_FPM * FinLength_in * FinHeight_in * 0.006944444444444444;
		}

		if (airflow_ACFM == 0) {
			if (Altitude_ft > 1999) {
				// Example: a density of 0.0675 gives a ratio of 0.9, so 900 SCFM becomes 1,000
				// ACFM.
				airflow_ACFM = airflow_SCFM / (entering.Density_lbmFT3 / 0.075);
			}
			else {
				airflow_ACFM = airflow_SCFM;
			}
		}
		else if (Altitude_ft > 1999) {
			airflow_SCFM = airflow_ACFM * (entering.Density_lbmFT3 / 0.075);
		}
		else {
			airflow_SCFM = airflow_ACFM;
		}

		// Reads the Airflow_ACFM property rather than the ref argument, so mn_wa60 reflects the
		// property's value on entry; callers copy the argument back only after this returns.
		if (Airflow_ACFM > 0) {
			mn_wa60 = 60 * Airflow_ACFM * entering.Density_lbmFT3;
		}

		return true;
	}

	/// <summary>
	/// Annular-fin efficiency from polynomial approximations of the modified Bessel functions I0,
	/// I1, K0 and K1. n_Fep is the fin parameter, n_xe the outer radius and n_xb the base radius;
	/// ub and ue rescale the parameter to the base and tip. The ratio I1/K1 is taken at the tip,
	/// then all four functions at the base combine into the efficiency written to n_Mfe. The other
	/// ref parameters are only read.
	/// </summary>
	private static void SysBal_FinEfficiency(ref double n_Fep, ref double n_xe, ref double n_xb, ref double n_Mfe) {
		double n_I0;
		double n_I1;
		double n_K0;
		double n_K1;
		// Example: an outer radius twice the base radius gives ub = n_Fep and ue = 2 × n_Fep.
		double n_ub = n_Fep / (n_xe / n_xb - 1);
		double n_ue = n_ub * (n_xe / n_xb);
		double n_x = n_ue;
		double n_t = n_x / 3.75;
		if (n_x <= 3.75) {
			n_I1 = (0.5 + 0.87890594 * Math.Pow(n_t, 2) + 0.51498869 * Math.Pow(n_t, 4) + 0.15084934 * Math.Pow(n_t, 6) + 0.02658733 * Math.Pow(n_t, 8) + 0.00301532 * Math.Pow(n_t, 10) + 0.00032411 * Math.Pow(n_t, 12)) / Math.Pow(n_x, -1);
		}
		else {
			n_I1 = (0.39894228 - 0.03988024 * Math.Pow(n_t, -1) - 0.00362018 * Math.Pow(n_t, -2) + 0.00163801 * Math.Pow(n_t, -3) - 0.01031555 * Math.Pow(n_t, -4) + 0.02282967 * Math.Pow(n_t, -5) - 0.02895312 * Math.Pow(n_t, -6) + 0.01787654 * Math.Pow(n_t, -7) - 0.00420059 * Math.Pow(n_t, -8)) / (Math.Pow(n_x, 0.5) * Math.Exp(-n_x));
		}

		if (n_x <= 2) {
			n_K1 = (n_x * Math.Log(n_x / 2) * n_I1 + 1 + 0.15443144 * Math.Pow(n_x / 2, 2) + -0.67278579 * Math.Pow(n_x / 2, 4) + -0.18156897 * Math.Pow(n_x / 2, 6) + -0.01919402 * Math.Pow(n_x / 2, 8) + -0.00110404 * Math.Pow(n_x / 2, 10) + -4.686e-05 * Math.Pow(n_x / 2, 12)) / n_x;
		}
		else {
			n_K1 = (1.25331414 + 0.23498619 * (2 / n_x) + -0.0365562 * Math.Pow(2 / n_x, 2) + 0.01504268 * Math.Pow(2 / n_x, 3) + -0.00780353 * Math.Pow(2 / n_x, 4) + 0.00325614 * Math.Pow(2 / n_x, 5) + -0.00068245 * Math.Pow(2 / n_x, 6)) / (Math.Pow(n_x, 0.5) * Math.Exp(n_x));
		}

		// Tip ratio I1/K1; n_x is then switched to the base value for the second set of
		// evaluations.
		double n_Ratio = n_I1 / n_K1;
		n_x = n_ub;
		n_t = n_x / 3.75;
		if (n_x <= 3.75) {
			n_I1 = (0.5 + 0.87890594 * Math.Pow(n_t, 2) + 0.51498869 * Math.Pow(n_t, 4) + 0.15084934 * Math.Pow(n_t, 6) + 0.02658733 * Math.Pow(n_t, 8) + 0.00301532 * Math.Pow(n_t, 10) + 0.00032411 * Math.Pow(n_t, 12)) / Math.Pow(n_x, -1);
			n_I0 = 1 + 3.5156229 * Math.Pow(n_t, 2) + 3.0899424 * Math.Pow(n_t, 4) + 1.2067492 * Math.Pow(n_t, 6) + 0.2659732 * Math.Pow(n_t, 8) + 0.0360768 * Math.Pow(n_t, 10) + 0.0045813 * Math.Pow(n_t, 12);
		}
		else {
			n_I1 = (0.39894228 - 0.03988024 * Math.Pow(n_t, -1) - 0.00362018 * Math.Pow(n_t, -2) + 0.00163801 * Math.Pow(n_t, -3) - 0.01031555 * Math.Pow(n_t, -4) + 0.02282967 * Math.Pow(n_t, -5) - 0.02895312 * Math.Pow(n_t, -6) + 0.01787654 * Math.Pow(n_t, -7) - 0.00420059 * Math.Pow(n_t, -8)) / (Math.Pow(n_x, 0.5) * Math.Exp(-n_x));
			n_I0 = (0.39894228 + 0.01328592 * Math.Pow(n_t, -1) + 0.00225319 * Math.Pow(n_t, -2) - 0.00157565 * Math.Pow(n_t, -3) + 0.00916281 * Math.Pow(n_t, -4) - 0.02057706 * Math.Pow(n_t, -5) + 0.02635537 * Math.Pow(n_t, -6) - 0.01647633 * Math.Pow(n_t, -7) + 0.00392377 * Math.Pow(n_t, -8)) / (Math.Pow(n_x, 0.5) * Math.Exp(-n_x));
		}

		if (n_x <= 2) {
			n_K0 = -1 * Math.Log(n_x / 2) * n_I0 - 0.57721566 + 0.4227842 * Math.Pow(n_x / 2, 2) + 0.230069756 * Math.Pow(n_x / 2, 4) + 0.0348859 * Math.Pow(n_x / 2, 6) + 0.00262698 * Math.Pow(n_x / 2, 8) + 0.0001075 * Math.Pow(n_x / 2, 10) + 7.4e-06 * Math.Pow(n_x / 2, 12);
			n_K1 = (n_x * Math.Log(n_x / 2) * n_I1 + 1 + 0.15443144 * Math.Pow(n_x / 2, 2) + -0.67278579 * Math.Pow(n_x / 2, 4) + -0.18156897 * Math.Pow(n_x / 2, 6) + -0.01919402 * Math.Pow(n_x / 2, 8) + -0.00110404 * Math.Pow(n_x / 2, 10) + -4.686e-05 * Math.Pow(n_x / 2, 12)) / n_x;
		}
		else {
			n_K0 = (1.25331414 - 0.07832358 * (2 / n_x) + 0.02189568 * Math.Pow(2 / n_x, 2) + -0.01062446 * Math.Pow(2 / n_x, 3) + 0.00587872 * Math.Pow(2 / n_x, 4) + -0.0025154 * Math.Pow(2 / n_x, 5) + 0.00053208 * Math.Pow(2 / n_x, 6)) / (Math.Pow(n_x, 0.5) * Math.Exp(n_x));
			n_K1 = (1.25331414 + 0.23498619 * (2 / n_x) + -0.0365562 * Math.Pow(2 / n_x, 2) + 0.01504268 * Math.Pow(2 / n_x, 3) + -0.00780353 * Math.Pow(2 / n_x, 4) + 0.00325614 * Math.Pow(2 / n_x, 5) + -0.00068245 * Math.Pow(2 / n_x, 6)) / (Math.Pow(n_x, 0.5) * Math.Exp(n_x));
		}

		n_Mfe = 2 / (n_ub * (1 - Math.Pow(n_ue / n_ub, 2))) * ((n_I1 - n_Ratio * n_K1) / (n_I0 + n_Ratio * n_K0));
	}

	/// <summary>
	/// Finds the discharge temperature at condensing pressure whose vapor enthalpy equals suction
	/// enthalpy plus nDH. The first guess extrapolates from the saturated state with a one-degree
	/// slope. Secant steps using a backward one-degree difference then repeat until within 0.01
	/// Btu/lb or after 10 iterations. Refrigerant names are compared in lower case against "410a",
	/// "22" and "134a".
	/// </summary>
	private static void Sysbal_GetDischargeTemp(ref double nTevp, ref double nTsuc, ref double nTcon, ref double nDH, ref double nTdis, ref double nCPR, string sRefrigerant) {
		int i_Converged = 0;
		int i_Iteration = 0;
		double n_TargetEnthalpy = 0;
		double n_SatEnthalpy = 0;
		double n_SatEnthalpyPlus1 = 0;
		double n_Enthalpy = 0;
		double n_EnthalpyMinus1 = 0;
		sRefrigerant = sRefrigerant.ToLower();
		if (sRefrigerant == "410a") {
			n_TargetEnthalpy = Sysbal_R410A_HG(nTevp, nTsuc) + nDH;
			n_SatEnthalpy = Sysbal_R410A_HG(nTcon, nTcon);
			n_SatEnthalpyPlus1 = Sysbal_R410A_HG(nTcon, nTcon + 1);
		}
		else if (sRefrigerant == "22") {
			n_TargetEnthalpy = Sysbal_R22Enthalpy(nTevp, nTsuc) + nDH;
			n_SatEnthalpy = Sysbal_R22Enthalpy(nTcon, nTcon);
			n_SatEnthalpyPlus1 = Sysbal_R22Enthalpy(nTcon, nTcon + 1);
		}
		else if (sRefrigerant == "134a") {
			n_TargetEnthalpy = Sysbal_R134a_HG(nTevp, nTsuc) + nDH;
			n_SatEnthalpy = Sysbal_R134a_HG(nTcon, nTcon);
			n_SatEnthalpyPlus1 = Sysbal_R134a_HG(nTcon, nTcon + 1);
		}

		double n_Slope = n_SatEnthalpyPlus1 - n_SatEnthalpy;
		// Example: a slope of 0.3 with an enthalpy gap of 12 puts the first guess 40 °F above
		// condensing.
		double n_TdisGuess = nTcon + (n_TargetEnthalpy - n_SatEnthalpy) / n_Slope;
		do {
			if (sRefrigerant == "410a") {
				n_Enthalpy = Sysbal_R410A_HG(nTcon, n_TdisGuess);
			}
			else if (sRefrigerant == "22") {
				n_Enthalpy = Sysbal_R22Enthalpy(nTcon, n_TdisGuess);
			}
			else if (sRefrigerant == "134a") {
				n_Enthalpy = Sysbal_R134a_HG(nTcon, n_TdisGuess);
			}

			if (Math.Abs(n_Enthalpy - n_TargetEnthalpy) < 0.01 | i_Iteration == 10) {
				i_Converged = 1;
				nTdis = n_TdisGuess;
			}
			else {
				if (sRefrigerant == "410a") {
					n_EnthalpyMinus1 = Sysbal_R410A_HG(nTcon, n_TdisGuess - 1);
				}
				else if (sRefrigerant == "22") {
					n_EnthalpyMinus1 = Sysbal_R22Enthalpy(nTcon, n_TdisGuess - 1);
				}
				else if (sRefrigerant == "134a") {
					n_EnthalpyMinus1 = Sysbal_R134a_HG(nTcon, n_TdisGuess - 1);
				}

				double n_LocalSlope = n_Enthalpy - n_EnthalpyMinus1;
				nTdis = n_TdisGuess + (n_TargetEnthalpy - n_Enthalpy) / n_LocalSlope;
				i_Iteration++;
			}

			n_TdisGuess = nTdis;
		} while (i_Converged != 1);

		// Mean specific heat over the rise, for example 12 Btu/lb over 40 °F gives 0.3.
		nCPR = (n_TargetEnthalpy - n_SatEnthalpy) / (nTdis - nTcon);
	}

	/// <summary>
	/// Zeroes outputs and the geometry and resistance fields so a new rating starts from known
	/// values; fields not listed keep their earlier values.
	/// </summary>
	private void SysBal_InitializeCalc() {
		Continue = 0;
		InternalFilmCoefficient = 0;
		CapacityTotal_btuHR = 0;
		CapacitySensible_btuHR = 0;
		LeavingAirDB_F = 0;
		LeavingAirWB_F = 0;
		AirPressureDrop_inwg = 0;
		AirVelocity_ftMIN = 0;
		mn_LvgFluidTemp = 0;
		mn_ASubO = 0;
		mn_ASubP = 0;
		mn_ASubS = 0;
		TubeID_in = 0;
		mn_kf = 0;
		mn_ld = 0;
		mn_Ldrat = 0;
		mn_le = 0;
		TubesTotal = 0;
		TubeODEffective_in = 0;
		mn_Rad = 0;
		mn_Raw = 0;
		mn_Rm = 0;
		mn_RmD = 0;
		mn_RmW = 0;
		mn_Srb = 0;
		CoilWeight = 0;
		mn_Tx = 0;
		mn_Twm = 0;
	}

	/// <summary>
	/// Saturation humidity ratio at standard sea-level pressure, from a vapor-pressure fit in
	/// 273.16/T with T in kelvin. At 32 °F every term but the constant vanishes, giving 10^−2.2196
	/// × 29.921 ≈ 0.1805 inHg and a humidity ratio of about 0.00378.
	/// </summary>
	private static double SysBal_SatHumidityRatio(double n_Temp_F) {
		double n_TempRatio = 273.16 / ((n_Temp_F - 32) / 1.8 + 273.16);
		double n_LogPressureRatio = 10.79586 * (1 - n_TempRatio) + 5.02808 * Math.Log10(n_TempRatio) + 1.50474 * Math.Pow(10, -4) * (1 - Math.Pow(10, -8.29692 * (1 / n_TempRatio - 1))) + 0.42873 * Math.Pow(10, -3) * (Math.Pow(10, 4.76955 * (1 - n_TempRatio)) - 1) - 2.2195983;
		double n_SatPressure = Math.Pow(10, n_LogPressureRatio) * BarometricPressureStandard_inHg;
		return 0.62198 * (n_SatPressure / (BarometricPressureStandard_inHg - n_SatPressure));
	}

	/// <summary>
	/// Moist-air properties selected by Continue. Modes 1 and 2 compute humidity ratio, dry-air
	/// specific heat and enthalpy from dry bulb n_tt1 and wet bulb n_tt1w; mode 1 also writes dew
	/// point to n_tdew. A negative humidity ratio returns false without resetting Continue. Modes 3
	/// and 4 search for a wet bulb whose enthalpy is within 0.1 of the value in
	/// InternalFilmCoefficient. The search steps 10 °F until the direction reverses, then moves by
	/// half the last step; mode 3 keeps dry bulb equal to wet bulb.
	/// </summary>
	private bool SysBal_AirProp(ref double n_tt1, ref double n_tt1w, ref double CpAirDry, ref double n_tdew, ref double enthalpyAirMoist) {
		int i_Phase = 0;
		int i_Direction = 0;
		int i_Iteration = 0;
		double n_SatHumidRatioWB;
		double n_HumidRatio;
		double[] n_WetBulbHistory = new double[101];
		if (Continue == 1 | Continue == 2) {
			n_SatHumidRatioWB = SysBal_SatHumidityRatio(n_tt1w);
			n_HumidRatio = ((1093 - 0.556 * n_tt1w) * n_SatHumidRatioWB - 0.24 * (n_tt1 - n_tt1w)) / (1093 + 0.444 * (n_tt1 - n_tt1w));
			if (n_HumidRatio < 0) {
				return false;
			}

			CpAirDry = 0.2402;
			// Specific heat rises 1.4e-06 per °F above 50 °F, so at 90 °F it is 0.240256.
			if (n_tt1 > 50) {
				CpAirDry = CpAirDry + 1.4e-06 * (n_tt1 - 50);
			}

			enthalpyAirMoist = CpAirDry * n_tt1 + n_HumidRatio * (1061 + 0.444 * n_tt1);
			if (Continue == 2) {
				Continue = 0;
				return true;
			}

			double n_VaporPressure = BarometricPressureStandard_inHg * n_HumidRatio / (0.62198 + n_HumidRatio);
			double n_LogVaporPressure = Math.Log(n_VaporPressure);
			// Dew-point fits in the natural log of vapor pressure: one for dry bulbs above 32 °F,
			// one for 32 °F and below.
			if (n_tt1 > 32) {
				n_tdew = 79.047 + 30.579 * n_LogVaporPressure + 1.8893 * Math.Pow(n_LogVaporPressure, 2);
			}

			if (n_tt1 <= 32) {
				n_tdew = 71.98 + 24.873 * n_LogVaporPressure + 0.8927 * Math.Pow(n_LogVaporPressure, 2);
			}
		}

		if (Continue == 3 | Continue == 4) {
			mn_Tx = n_tt1;
			do {
				i_Iteration++;
				if (i_Iteration == 1) {
					i_Phase = 1;
				}

				if (Continue == 3) {
					n_tt1w = mn_Tx;
					n_tt1 = n_tt1w;
				}

				if (Continue == 4) {
					n_tt1w = mn_Tx;
				}

				n_SatHumidRatioWB = SysBal_SatHumidityRatio(n_tt1w);
				n_HumidRatio = ((1093 - 0.556 * n_tt1w) * n_SatHumidRatioWB - 0.24 * (n_tt1 - n_tt1w)) / (1093 + 0.444 * (n_tt1 - n_tt1w));
				CpAirDry = 0.2402;
				if (n_tt1 > 50) {
					CpAirDry = CpAirDry + 1.4e-06 * (n_tt1 - 50);
				}

				enthalpyAirMoist = CpAirDry * n_tt1 + n_HumidRatio * (1061 + 0.444 * n_tt1);
				n_WetBulbHistory[i_Iteration] = n_tt1w;
				if (enthalpyAirMoist > InternalFilmCoefficient + 0.1 | enthalpyAirMoist < InternalFilmCoefficient - 0.1) {
					if (InternalFilmCoefficient < enthalpyAirMoist) {
						if (i_Direction == 2) {
							i_Phase = 2;
						}

						if (i_Phase == 1) {
							mn_Tx = n_tt1w - 10;
							i_Direction = 1;
						}
						else {
							mn_Tx = n_WetBulbHistory[i_Iteration] - Math.Abs(n_WetBulbHistory[i_Iteration] - n_WetBulbHistory[i_Iteration - 1]) / 2;
						}
					}

					if (InternalFilmCoefficient > enthalpyAirMoist) {
						if (i_Direction == 1) {
							i_Phase = 2;
						}

						if (i_Phase == 1) {
							mn_Tx = n_tt1w + 10;
							i_Direction = 2;
						}
						else {
							mn_Tx = n_WetBulbHistory[i_Iteration] + Math.Abs(n_WetBulbHistory[i_Iteration - 1] - n_WetBulbHistory[i_Iteration]) / 2;
						}
					}
				}
				else {
					i_Phase = 3;
				}
			} while (i_Phase != 3);
		}

		Continue = 0;
		return true;
	}

	/// <summary>
	/// Copies coil dimensions and codes into the private fields the rating reads. Face velocity
	/// uses the current Airflow_ACFM, so airflow should be set first, although
	/// SysBal_StartCalculations resets and recomputes it.
	/// </summary>
	internal void Sysbal_AssignCoilVariables(CoilStructure coil) {
		CoilPatternCode = coil.CoilPatternCode;
		TubeWallThickness_in = coil.TubeWallThickness_in;
		RowsDeep = coil.RowsDeep;
		FinHeight_in = coil.FinHeight_in;
		FinLength_in = coil.FinLength_in;
		FinsPerInch = coil.FinsPerInch;
		FinThickness_in = coil.FinThickness_in;
		FinMaterial = coil.FinMaterial;
		FinTreatment = coil.FinTreatment;
		CircuitQuantity = coil.CircuitQuantity;
		TubesHigh = coil.TubesHigh;
		CoilApplication = coil.CoilApplication;
		TotalCapacityMultiplier = coil.TotalCapacityMultiplier;
		double n_FaceArea = FinLength_in * FinHeight_in * 0.006944444444444444;
		AirVelocity_ftMIN = Airflow_ACFM / n_FaceArea;
	}

	/// <summary>
	/// Dry air-side resistance from face velocity by pattern and exact fin-treatment code; unlisted
	/// patterns leave mn_Rad unchanged, and mn_Raw is set equal to it. Example: pattern "6" with
	/// non-"C" fins at 500 ft/min gives 0.096 × 0.2^0.434 ≈ 0.0477.
	/// </summary>
	private void SysBal_RSubA() {
		switch (CoilPatternCode) {
			case "5":
				if (RowsDeep > 1) {
					mn_Rad = 0.199 * Math.Pow(100 / AirVelocity_ftMIN, 0.594);
				}
				else if (AirVelocity_ftMIN > 311) {
					mn_Rad = 0.234 * Math.Pow(100 / AirVelocity_ftMIN, 0.594);
				}
				else {
					mn_Rad = 0.17 * Math.Pow(100 / AirVelocity_ftMIN, 0.329);
				}
				break;
			case "P":
				if (FinTreatment == "S") {
					if (FinsPerInch >= 8 & FinsPerInch <= 14) {
						// Coefficient falls 0.006 per fin, so 10 fins give 0.192.
						double n_Coef = FinsPerInch * -0.006 + 0.252;
						mn_Rad = n_Coef * Math.Pow(AirVelocity_ftMIN / 100, -0.707);
					}
					else if (FinsPerInch < 8) {
						mn_Rad = 0.168 * Math.Pow(AirVelocity_ftMIN / 100, -0.707);
					}
					else {
						mn_Rad = 0.204 * Math.Pow(AirVelocity_ftMIN / 100, -0.707);
					}
				}
				else if (RowsDeep <= 1) {
					if (AirVelocity_ftMIN > 311) {
						mn_Rad = 0.234 * Math.Pow(100 / AirVelocity_ftMIN, 0.594);
					}
					else {
						mn_Rad = 0.17 * Math.Pow(100 / AirVelocity_ftMIN, 0.329);
					}
				}
				else {
					mn_Rad = 0.199 * Math.Pow(100 / AirVelocity_ftMIN, 0.594);
				}
				break;
			case "6":
				if (FinTreatment == "C") {
					mn_Rad = 0.176 * Math.Pow(100 / AirVelocity_ftMIN, 0.594);
				}
				else {
					mn_Rad = 0.096 * Math.Pow(100 / AirVelocity_ftMIN, 0.434);
				}
				break;
			case "3":
				if (FinTreatment == "C") {
					mn_Rad = 0.219 * Math.Pow(100 / AirVelocity_ftMIN, 0.594);
				}
				else if (FinTreatment == "S") {
					mn_Rad = 0.16 * Math.Pow(100 / AirVelocity_ftMIN, 0.554);
				}
				else if (FinTreatment == "R") {
					mn_Rad = 0.092 * Math.Pow(100 / AirVelocity_ftMIN, 0.444);
				}
				else {
					mn_Rad = 0.096 * Math.Pow(100 / AirVelocity_ftMIN, 0.434);
				}
				break;
			case "7":
				if (FinTreatment == "C") {
					mn_Rad = 0.176 * Math.Pow(100 / AirVelocity_ftMIN, 0.594);
				}
				else {
					mn_Rad = 0.0952 * Math.Pow(100 / AirVelocity_ftMIN, 0.434);
				}
				break;
			case "1":
				double n_FinCoef = 0.175 + -0.0035 * FinsPerInch;
				mn_Rad = n_FinCoef * Math.Pow(AirVelocity_ftMIN / 100, -0.687);
				break;
		}

		mn_Raw = mn_Rad;
	}

	/// <summary>
	/// Metal resistance from fin efficiency and tube-wall conduction. An mCP of 0 uses the dry film
	/// coefficient 1/mn_Rad and stores the result in mn_RmD; a positive mCP uses mCP/mn_Raw and
	/// stores it in mn_RmW. Needs the three area fields, mn_ld, mn_kf and TubesTotal set first.
	/// </summary>
	private void SysBal_RSubM(double mCP) {
		double n_TubeConductivity = 196;
		double n_FinEfficiency = 0;
		// Equivalent fin radius from fin face area per tube, as in the desuperheater.
		double n_FinRadius = Math.Pow(FinHeight_in * mn_ld / (Math.PI * TubesTotal), 0.5);
		double n_CollarRadius = (TubeODEffective_in + 2 * FinThickness_in) / 2;
		double n_FinHeight = n_FinRadius - n_CollarRadius;
		double n_FilmCoef = 1 / mn_Rad;
		bool isDry = true;
		if (mCP > 0) {
			n_FilmCoef = mCP / mn_Raw;
			isDry = false;
		}

		double n_FinParam = n_FinHeight * Math.Pow(n_FilmCoef / (6 * mn_kf * FinThickness_in), 0.5);
		SysBal_FinEfficiency(ref n_FinParam, ref n_FinRadius, ref n_CollarRadius, ref n_FinEfficiency);
		double n_SurfaceEfficiency = (n_FinEfficiency * mn_ASubS + mn_ASubP) / mn_ASubO;
		// Surface efficiency η gives fin resistance (1 − η)/η divided by the film coefficient; η =
		// 0.8 with a coefficient of 10 gives 0.025.
		double n_FinResistance = (1 - n_SurfaceEfficiency) / n_SurfaceEfficiency * (1 / n_FilmCoef);
		// Conduction through the tube wall via the log of the diameter ratio, scaled by the
		// outside-to-inside area ratio.
		double n_TubeResistance = mn_Srb * TubeID_in / (24 * n_TubeConductivity) * Math.Log(TubeODEffective_in / TubeID_in);
		mn_Rm = n_FinResistance + n_TubeResistance;
		if (isDry) {
			mn_RmD = mn_Rm;
		}
		else {
			mn_RmW = mn_Rm;
		}
	}

	/// <summary>
	/// Dry pressure drop from face velocity by pattern and fin treatment. Pattern "6" uses its
	/// second formula for any treatment other than "C", while patterns "3" and "7" leave
	/// AirPressureDrop_inwg unchanged for unlisted treatments. For a cold coil a wet factor applies
	/// when the entering wet bulb, minus half the wet-bulb depression, minus the fluid temperature
	/// is 3 °F or more. Always returns true.
	/// </summary>
	internal bool SysBal_AirPD(bool isHot) {
		double n_FinFactor = (FinsPerInch - 12) * 0.0625 + 1;
		if (CoilPatternCode == "6") {
			if (FinTreatment == "C") {
				AirPressureDrop_inwg = 0.0067 * Math.Pow(AirVelocity_ftMIN / 100, 1.772) * ((RowsDeep - 2) * 0.385 + 1) * n_FinFactor;
			}
			else {
				AirPressureDrop_inwg = 0.0057 * Math.Pow(AirVelocity_ftMIN / 100, 1.588) * RowsDeep * n_FinFactor;
			}
		}
		else if (CoilPatternCode == "3") {
			if (FinTreatment == "C") {
				AirPressureDrop_inwg = 0.0078 * Math.Pow(AirVelocity_ftMIN / 100, 1.772) * ((RowsDeep - 2) * 0.385 + 1) * n_FinFactor;
			}
			else if (FinTreatment == "L") {
				AirPressureDrop_inwg = 0.0066 * Math.Pow(AirVelocity_ftMIN / 100, 1.588) * RowsDeep * n_FinFactor;
			}
			else if (FinTreatment == "S") {
				AirPressureDrop_inwg = 0.006 * Math.Pow(AirVelocity_ftMIN / 100, 1.658) * RowsDeep * n_FinFactor;
			}
			else if (FinTreatment == "R") {
				AirPressureDrop_inwg = 0.0092 * Math.Pow(AirVelocity_ftMIN / 100, 1.575) * RowsDeep * n_FinFactor;
			}
		}
		else if (CoilPatternCode == "P") {
			AirPressureDrop_inwg = 0.0094 * Math.Pow(AirVelocity_ftMIN / 100, 1.772) * ((RowsDeep - 2) * 0.475 + 1) * n_FinFactor;
		}
		else if (CoilPatternCode == "5") {
			AirPressureDrop_inwg = 0.0105 * Math.Pow(AirVelocity_ftMIN / 100, 1.772) * ((RowsDeep - 2) * 0.475 + 1) * n_FinFactor;
		}
		else if (CoilPatternCode == "1") {
			AirPressureDrop_inwg = 0.0118 * Math.Pow(AirVelocity_ftMIN / 100, 1.6732) * n_FinFactor;
		}
		else if (CoilPatternCode == "7") {
			if (FinTreatment == "C") {
				AirPressureDrop_inwg = 0.0067 * Math.Pow(AirVelocity_ftMIN / 100, 1.772) * ((RowsDeep - 2) * 0.385 + 1) * n_FinFactor;
			}
			else if (FinTreatment == "L") {
				AirPressureDrop_inwg = 0.0057 * Math.Pow(AirVelocity_ftMIN / 100, 1.588) * RowsDeep * n_FinFactor;
			}
			else if (FinTreatment == "S") {
				AirPressureDrop_inwg = 0.0052 * Math.Pow(AirVelocity_ftMIN / 100, 1.658) * RowsDeep * n_FinFactor;
			}
			else if (FinTreatment == "R") {
				AirPressureDrop_inwg = 0.0082 * Math.Pow(AirVelocity_ftMIN / 100, 1.575) * RowsDeep * n_FinFactor;
			}
		}

		if (!isHot) {
			// Example: 80/67 °F air and 45 °F fluid give 67 − 6.5 − 45 = 15.5, so the factor
			// applies.
			double n_WetDelta = EnteringAirWB_F - (EnteringAirDB_F - EnteringAirWB_F) / 2 - FluidTemperature_F;
			if (n_WetDelta >= 3) {
				// Both the coefficient and the exponent of the wet factor are power fits on
				// FinsPerInch.
				double n_WetCoef = 1.206838 * Math.Pow(FinsPerInch, -0.2479246);
				double n_WetExponent = 0.03835885 * Math.Pow(FinsPerInch, 0.8502904);
				double n_WetFactor = n_WetCoef * Math.Pow(n_WetDelta, n_WetExponent);
				AirPressureDrop_inwg *= n_WetFactor;
			}
		}

		return true;
	}

	/// <summary>
	/// Sets FluidTemperature_F first because the wet correction reads it.
	/// </summary>
	internal bool SysBal_AirPD(bool isHot, double fluidTemperature) {
		FluidTemperature_F = fluidTemperature;
		return SysBal_AirPD(isHot);
	}

	/// <summary>
	/// Default inside coefficients by private application code and tubing: condensers get 500, or
	/// 800 when rifled; anything else gets 325, or 650 when rifled.
	/// </summary>
	public void CalculateInternalFilmCoefficient() {
		if (CoilApplication == "C") {
			if (IsRifledTubing) {
				InternalFilmCoefficient = 800;
				return;
			}

			InternalFilmCoefficient = 500;
			return;
		}

		if (IsRifledTubing) {
			InternalFilmCoefficient = 650;
			return;
		}

		InternalFilmCoefficient = 325;
	}

	/// <summary>
	/// Returns the saturation temperature whose saturated enthalpy equals n_LatH. It brackets in 10
	/// °F windows starting from n_EatDB − 10 to n_EatDB, moving down while both ends exceed the
	/// target and up otherwise. It throws ExceedsIterationLimitsException once a bound passes
	/// ±1,000 °F. Bisection then stops when enthalpy is within 0.05 Btu/lb or the window is under
	/// 0.1 °F; isOK is set true on every return.
	/// </summary>
	public double SysBal_EnthalpySatTemp(double n_LatH, double n_EatDB, double n_EatWB, ref bool isOK) {
		PsychrometricPoint point = new(PsychrometricInputs.WetBulb, n_EatDB, n_EatDB, Altitude_ft);
		double n_Upper = n_EatDB;
		double n_Lower = n_EatDB - 10;
		bool bracketed = false;
		do {
			point.UpdateConditions(PsychrometricInputs.WetBulb, n_Upper, n_Upper, Altitude_ft);
			double n_UpperEnthalpy = point.Enthalpy_btuLBM;
			point.UpdateConditions(PsychrometricInputs.WetBulb, n_Lower, n_Lower, Altitude_ft);
			double n_LowerEnthalpy = point.Enthalpy_btuLBM;
			if (n_UpperEnthalpy >= n_LatH && n_LowerEnthalpy <= n_LatH) {
				bracketed = true;
				break;
			}

			// Example: with 80 °F air and a target below both ends, the window moves from 70–80 to
			// 60–70, then to 50–60.
			if (n_UpperEnthalpy >= n_LatH && n_LowerEnthalpy >= n_LatH) {
				n_Upper = n_Lower;
				n_Lower -= 10;
			}
			else {
				n_Lower = n_Upper;
				n_Upper += 10;
			}
		} while (!(n_Lower < -1000) && !(n_Lower > 1000) && !(n_Upper < -1000) && !(n_Upper > 1000));

		if (!bracketed) {
			throw new ExceedsIterationLimitsException("System balance failed to converge.");
		}

		while (true) {
			double n_Mid = (n_Upper + n_Lower) / 2;
			point.UpdateConditions(PsychrometricInputs.WetBulb, n_Mid, n_Mid, Altitude_ft);
			double n_MidEnthalpy = point.Enthalpy_btuLBM;
			if (Math.Abs(n_LatH - n_MidEnthalpy) < 0.05) {
				isOK = true;
				return n_Mid;
			}

			if (Math.Abs(n_Upper - n_Lower) < 0.1) {
				isOK = true;
				return n_Mid;
			}

			if (n_MidEnthalpy >= n_LatH) {
				n_Upper = n_Mid;
			}
			else {
				n_Lower = n_Mid;
			}
		}
	}

	/// <summary>
	/// Vapor enthalpy fit in saturation and actual temperature; with the two equal it gives
	/// saturated vapor.
	/// </summary>
	private static double Sysbal_R134a_HG(double TSAT, double Tactual) {
		return 18.6779219 - 0.0580507627 * TSAT - 0.000737262589 * Math.Pow(TSAT, 2) - 8.61919659e-06 * Math.Pow(TSAT, 3) + 0.199486472 * Tactual - 0.000149853193 * Math.Pow(Tactual, 2) + 2.27653662e-06 * Math.Pow(Tactual, 3) + 0.000907767379 * TSAT * Tactual - 1.028711e-05 * TSAT * Math.Pow(Tactual, 2) + 1.50564488e-05 * Math.Pow(TSAT, 2) * Tactual + 1.76175145e-09 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2);
	}

	/// <summary>
	/// Liquid enthalpy fit of the same form.
	/// </summary>
	private static double Sysbal_R134a_HL(double TSAT, double Tactual) {
		return -72.0374511 - 0.00795346389 * TSAT - 5.65362789e-06 * Math.Pow(TSAT, 2) + 1.18375377e-06 * Math.Pow(TSAT, 3) + 0.309299649 * Tactual - 2.48478719e-05 * Math.Pow(Tactual, 2) + 1.50148279e-06 * Math.Pow(Tactual, 3) + 0.000336231857 * TSAT * Tactual + 8.86970414e-08 * TSAT * Math.Pow(Tactual, 2) - 3.7522028e-06 * Math.Pow(TSAT, 2) * Tactual + 5.2841652e-09 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2);
	}

	/// <summary>
	/// Enthalpy from an equation of state. Specific volume is solved at the saturation pressure of
	/// nTsat and the actual temperature nTact, then ideal-gas, pressure-volume and departure terms
	/// are summed. Temperatures are shifted to an absolute scale by n_RankineOffset.
	/// </summary>
	private static double Sysbal_R22Enthalpy(double nTsat, double nTact) {
		double n_EnthalpyOffset = 62.4009;
		double n_RankineOffset = 459.69;
		double n_J = 0.185053;
		double n_b = 0.002;
		double n_k = 4.2;
		double n_Tc = 664.5;
		double n_Alpha = 548.2;
		double n_A2 = -4.353547;
		double n_A3 = -0.017464;
		double n_A4 = 0.002310142;
		double n_A5 = -3.724044e-05;
		double n_A6 = 1.363387e+08;
		double n_C2 = -44.066868;
		double n_C3 = 1.483763;
		double n_C4 = 0;
		double n_C5 = -0.0001845051;
		double n_Cv1 = 0.02812836;
		double n_Cv2 = 0.0002255408;
		double n_Cv3 = -6.509607e-08;
		double n_Cv4 = 0;
		double n_Cv5 = 257.341;

		double n_Pressure = Sysbal_R22SatPressure(nTsat);
		double n_T = nTact + n_RankineOffset;
		double n_Volume = Sysbal_R22SpecificVolume(n_T, n_Pressure);
		double n_Vb = n_Volume - n_b;
		double n_kTr = n_k * n_T / n_Tc;
		double n_ExpkTr = Math.Exp(-n_kTr);
		// Exponents below −80 are treated as 0 to avoid underflow.
		double n_ExpAlphaV = !(-n_Alpha * n_Volume < -80) ? Math.Exp(-n_Alpha * n_Volume) : 0;
		double n_CvIntegral = n_Cv1 * n_T + n_Cv2 * (Math.Pow(n_T, 2) / 2) + n_Cv3 * (Math.Pow(n_T, 3) / 3) + n_Cv4 * (Math.Pow(n_T, 4) / 4) - n_Cv5 / n_T;
		double n_PV = n_J * n_Pressure * n_Volume;
		double n_ASum = n_A2 / n_Vb + n_A3 / (2 * Math.Pow(n_Vb, 2)) + n_A4 / (3 * Math.Pow(n_Vb, 3)) + n_A5 / (4 * Math.Pow(n_Vb, 4)) + n_A6 / n_Alpha * n_ExpAlphaV;
		double n_CSum = n_C2 / n_Vb + n_C3 / (2 * Math.Pow(n_Vb, 2)) + n_C4 / (3 * Math.Pow(n_Vb, 3)) + n_C5 / (4 * Math.Pow(n_Vb, 4));
		return n_CvIntegral + n_PV + n_J * n_ASum + n_J * n_ExpkTr * (1 + n_kTr) * n_CSum + n_EnthalpyOffset;
	}

	/// <summary>
	/// Saturation pressure from a log10 fit in absolute temperature.
	/// </summary>
	private static double Sysbal_R22SatPressure(double nTF) {
		double n_A = 29.35754453;
		double n_B = -3845.193152;
		double n_C = -7.86103122;
		double n_D = 0.002190939044;
		double n_E = 0.445746703;
		double n_F = 686.1;
		double n_RankineOffset = 456.69;
		double n_T = nTF + n_RankineOffset;
		return Math.Pow(10, n_A + n_B / n_T + n_C * Math.Log10(n_T) + n_D * n_T + n_E * ((n_F - n_T) / n_T) * Math.Log10(n_F - n_T));
	}

	/// <summary>
	/// Newton iteration for specific volume at temperature nT and pressure nP, starting from the
	/// ideal-gas guess R·T/P. The iterate is volume minus n_b, which is added back on return. It
	/// stops when the relative change is at most 1e-6 or after 30 iterations.
	/// </summary>
	private static double Sysbal_R22SpecificVolume(double nT, double nP) {
		int i_Iteration;
		int i_Converged;
		double n_VolumeNew;
		double n_Volume;
		double n_ExpAlpha;
		double n_Function;
		double n_Derivative;
		double n_k = 4.2;
		double n_Tc = 664.5;
		double n_R = 0.124098;
		double n_Alpha = 548.2;
		double n_b = 0.002;
		double n_A2 = -4.353547;
		double n_B2 = 0.002407252;
		double n_C2 = -44.066868;
		double n_A3 = -0.017464;
		double n_B3 = 7.62789e-05;
		double n_C3 = 1.483763;
		double n_A4 = 0.002310142;
		double n_B4 = -3.605723e-06;
		double n_C4 = 0;
		double n_A5 = -3.724044e-05;
		double n_B5 = 5.355465e-08;
		double n_C5 = -0.0001845051;
		double n_A6 = 1.363387e+08;
		double n_B6 = -167261.2;
		double n_C6 = 0;
		double n_ExpkTr = Math.Exp(-n_k * nT / n_Tc);
		double n_Pressure = nP;
		double n_RT = n_R * nT;
		double n_F2 = n_A2 + n_B2 * nT + n_C2 * n_ExpkTr;
		double n_F3 = n_A3 + n_B3 * nT + n_C3 * n_ExpkTr;
		double n_F4 = n_A4 + n_B4 * nT + n_C4 * n_ExpkTr;
		double n_F5 = n_A5 + n_B5 * nT + n_C5 * n_ExpkTr;
		double n_F6 = n_A6 + n_B6 * nT + n_C6 * n_ExpkTr;
		double n_D2 = 2 * n_F2;
		double n_D3 = 3 * n_F3;
		double n_D4 = 4 * n_F4;
		double n_D5 = 5 * n_F5;
		n_VolumeNew = n_R * nT / nP;
		i_Iteration = 0;
		i_Converged = 0;
		do {
			n_Volume = n_VolumeNew;
			if (!(-n_Alpha * (n_Volume + n_b) < -80)) {
				n_ExpAlpha = Math.Exp(-n_Alpha * (n_Volume + n_b));
			}
			else {
				n_ExpAlpha = 0;
			}

			n_Function = n_Pressure - n_RT / n_Volume - n_F2 / Math.Pow(n_Volume, 2) - n_F3 / Math.Pow(n_Volume, 3) - n_F4 / Math.Pow(n_Volume, 4) - n_F5 / Math.Pow(n_Volume, 5) - n_F6 * n_ExpAlpha;
			n_Derivative = n_RT / Math.Pow(n_Volume, 2) + n_D2 / Math.Pow(n_Volume, 3) + n_D3 / Math.Pow(n_Volume, 4) + n_D4 / Math.Pow(n_Volume, 5) + n_D5 / Math.Pow(n_Volume, 6) + n_F6 * n_Alpha * n_ExpAlpha;
			n_VolumeNew = n_Volume - n_Function / n_Derivative;
			if (Math.Abs((n_VolumeNew - n_Volume) / n_Volume) <= 1e-06 | i_Iteration == 30) {
				i_Converged = 1;
			}
			else {
				i_Iteration++;
			}
		} while (i_Converged != 1);

		return n_VolumeNew + n_b;
	}

	/// <summary>
	/// Vapor enthalpy fit in saturated and actual temperature.
	/// </summary>
	private static double Sysbal_R410A_HG(double tSaturated, double tActual) {
		return 109.15 - 0.13345 * tSaturated - 0.0035229 * Math.Pow(tSaturated, 2) - 7.3409e-05 * Math.Pow(tSaturated, 3) + 0.51672 * tActual - 0.0040257 * Math.Pow(tActual, 2) + 4.0788e-05 * Math.Pow(tActual, 3) + 0.0037142 * tSaturated * tActual - 0.00012423 * tSaturated * Math.Pow(tActual, 2) + 0.00017502 * Math.Pow(tSaturated, 2) * tActual - 4.6381e-08 * Math.Pow(tSaturated, 2) * Math.Pow(tActual, 2);
	}

	/// <summary>
	/// Saturated liquid enthalpy as a quartic in saturation temperature.
	/// </summary>
	private static double Sysbal_R410A_HL(double tSaturated) {
		return 15.1986054 + 0.223822994 * tSaturated + 0.00349323564 * Math.Pow(tSaturated, 2) - 3.26629582e-05 * Math.Pow(tSaturated, 3) + 1.23355207e-07 * Math.Pow(tSaturated, 4);
	}

	/// <summary>
	/// Geometry and option holder passed into the rating. TotalCapacityMultiplier defaults to 1, so
	/// capacity is unscaled unless it is set.
	/// </summary>
	public class CoilStructure {
		public int CircuitQuantity;
		public int FinsPerInch;
		public int RowsDeep;
		public double FaceArea_ft2;
		public double FinHeight_in;
		public double FinThickness_in;
		public string FinMaterial;
		public double FinLength_in;
		public double TubeWallThickness_in;
		public string CoilApplication;
		public string Model;
		internal bool IsRifledTubing;
		public string CoilPatternCode;
		public string FinTreatment;
		public int TubesHigh;
		internal double CoolingCondenserCoilResistance;
		internal double CoolingEvaporatorCoilResistance;
		internal double HeatingCondenserCoilResistance;
		internal double HeatingEvaporatorCoilResistance;
		internal bool UseHeatPumpDerate;
		public double TotalCapacityMultiplier = 1;

		/// <summary>
		/// Tubes high from fin height and the pattern's tube spacing: 30 in gives 24 for "P", 20
		/// for "5", 36 for "7" (30/0.827 ≈ 36.3, truncated) and 30 for any other code.
		/// </summary>
		public int GetTubesHigh() {
			int tubesHigh;
			if (CoilPatternCode == "P") {
				tubesHigh = (int)(FinHeight_in / 1.25);
			}
			else if (CoilPatternCode == "5") {
				tubesHigh = (int)(FinHeight_in / 1.5);
			}
			else if (CoilPatternCode == "7") {
				tubesHigh = (int)(FinHeight_in / 0.827);
			}
			else {
				tubesHigh = (int)FinHeight_in;
			}

			return tubesHigh;
		}
	}
}
