/*
 * Derives electrical nameplate values (full load amps, minimum circuit ampacity and maximum
 * overcurrent protection) from motor, compressor and heater line items, and also supplies gas heat
 * temperature rise, refrigerant room area and airflow, and display name lookups. Line items are
 * built by the CreateNameplateLineItem overloads, get their LineSideAmps from
 * CalculateLineItemsLineSideAmps (which uses GetLineSideAmps), and can be merged by
 * CombineLikeItems. CalculateNameplate or CalculateNameplateAlternate then sums them per type,
 * chosen by an active-type set such as the ActiveComponents sets. Both calculators read
 * LineSideAmps and, for compressors, Power_kW, so those must be set before they run. The only
 * shared state is the read-only rating list and name tables.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;

namespace QUANOTO.Platform.Services
{
	/// <summary>
	/// The shared fields are read-only tables built once; the methods change only the objects
	/// passed to them or the ones they create.
	/// </summary>
	internal static class NameplateHelper
	{
		#region OCPD (MOP)
		/// <summary>
		/// Per UL - Table 39.1
		/// https://standardscatalog.ul.com/standardsproduct?id=UL%20508A&productId=11764#Standards_Content
		/// </summary>
		internal static readonly ReadOnlyCollection<int> OvercurrentProtectionDeviceRatings = new(
		[
			15, 20, 25, 30, 35, 40, 45, 50, 60, 70,
			80, 90, 100, 110, 125, 150, 175, 200, 225,
			250, 300, 350, 400, 450, 500, 600, 700, 800
		]);

		/// <summary>
		/// Both bounds come from the list ends, so the list must stay in ascending order: 15 A is
		/// the minimum and 800 A the maximum.
		/// </summary>
		internal static readonly int MinOvercurrentProtectionDeviceRating = OvercurrentProtectionDeviceRatings.First();
		internal static readonly int MaxOvercurrentProtectionDeviceRating = OvercurrentProtectionDeviceRatings.Last();

		/// <summary>
		/// Gets the next largest OCPD rating.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		/// <exception cref="InvalidInputsCalculationException"></exception>
		private static int NextHigherOvercurrentProtectionDeviceRating(double value)
		{
			// Values above 800 A cannot be matched, so they are rejected with a calculation
			// exception whose message shows the value rounded.
			if (value > MaxOvercurrentProtectionDeviceRating)
				throw new InvalidInputsCalculationException($"The maximum rating size of {MaxOvercurrentProtectionDeviceRating} A is smaller than the calculated value of {Math.Round(value)} A.");

			// Returns the smallest rating strictly above the value, which relies on the ascending
			// order. For example, 37.4 gives 40, and an exact rating such as 40 also moves up, to
			// 45.
			return OvercurrentProtectionDeviceRatings.First(s => s > value);
		}

		/// <summary>
		/// Gets the next smallest OCPD rating.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private static int NextLowerOvercurrentProtectionDeviceRating(double value)
		{
			// Anything under the smallest rating is clamped up to 15 A rather than rejected.
			if (value < MinOvercurrentProtectionDeviceRating)
				return MinOvercurrentProtectionDeviceRating;

			// Returns the largest rating strictly below the value. For example, 37.4 gives 35, and
			// an exact rating such as 40 drops to 35.
			return OvercurrentProtectionDeviceRatings.Last(s => s < value);
		}

		/// <summary>
		/// Checks if an OCPD rating is available.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private static bool IsOvercurrentProtectionDeviceRatingMatch(double value)
		{
			// Uses exact double equality, so 40.0 matches and 40.0001 does not. Callers pass both
			// unrounded and rounded values.
			return OvercurrentProtectionDeviceRatings.Any(s => s == value);
		}
		#endregion

		#region Nameplate Calculation
		/// <summary>
		/// In Excel:
		/// =ROUND(SUMIFS(AH:AH,D:D,"C")+(SUMIFS(AJ:AJ,D:D,"EC")*1.25),0)
		/// </summary>
		internal static NameplateCalculationDetails CalculateNameplate(
			NameplateUnitOperationMode mode,
			ISet<NameplateLineItemType> activeTypes,
			List<NameplateLineItem> components)
		{
			// States Section
			NameplateCalculationDetails status = new(mode, MopCalculationMethod.Default);
			// Running total of compressor kW times quantity. After the loop it decides the
			// compressor load multiplier.
			double powerToDetermineF2F3 = 0;

			// Only the types in activeTypes are summed, so components of other types are ignored.
			// An empty set leaves every load at zero.
			foreach (NameplateLineItemType type in activeTypes)
			{
				// An active type with no matching components yields an empty list and adds
				// nothing.
				List<NameplateLineItem> items = [.. components.Where(i => i.Type == type)];

				switch (type)
				{
					// Compressors feed Load3. Power_kW must have a value here, because reading
					// .Value on a null nullable throws InvalidOperationException.
					case NameplateLineItemType.CompressorRLA:
					case NameplateLineItemType.CompressorRLASummer:
					case NameplateLineItemType.CompressorRLAWinter:
						foreach (var item in items)
						{
							status.Load3_A += item.LineSideAmps * item.Quantity;
							powerToDetermineF2F3 += item.Power_kW!.Value * item.Quantity;
						}
						break;
					case NameplateLineItemType.CondenserFan:
					case NameplateLineItemType.ExhaustFanMotor:
					case NameplateLineItemType.GasPreheaterFanMotor:
					case NameplateLineItemType.ReturnFanMotor:
					case NameplateLineItemType.CombustionFanMotor:
					case NameplateLineItemType.Preheater:
					case NameplateLineItemType.SupplyFanMotor:
					case NameplateLineItemType.CondenserPump:
					case NameplateLineItemType.CondenserFanSummer:
					case NameplateLineItemType.TransformerMotor:
						// Load2 collects the amps of every fan, pump, preheater and transformer
						// item times its quantity. Load1 keeps the single largest per-unit amps
						// across all of these, whatever their quantity.
						foreach (var item in items)
						{
							status.Load2_A += item.LineSideAmps * item.Quantity;
							status.Load1_A = Math.Max(status.Load1_A, item.LineSideAmps); // Only one compressor can be running at a time so just grab the biggest value
						}
						break;
					case NameplateLineItemType.FLA:
					case NameplateLineItemType.FLAWinter:
					case NameplateLineItemType.FLAWinterEconomized:
						// The 1 A test applies per unit before quantity is applied, so ten heaters
						// of 0.8 A each are left out entirely, not counted as 8 A.
						foreach (var item in items)
						{
							// Resistive heaters below 1A are excluded as per UL
							if (item.LineSideAmps >= 1)
							{
								status.Load4_A += item.LineSideAmps * item.Quantity;
							}
						}
						break;
					default:
						// Any type without a case here, such as HeatWheelMotor, stops the
						// calculation with this exception.
						throw new NotImplementedException($"Received unknown/invalid {nameof(NameplateLineItemType)} ({type}).");
				}
			}

			// A condenser fan counts only if its type is active and at least one such component
			// exists. The active set alone is not enough.
			var hasCondenserFan = activeTypes.Any(t => t == NameplateLineItemType.CondenserFan)
				&& components.Any(i => i.Type == NameplateLineItemType.CondenserFan);

			// When any compressor type is both active and present and there is no counted
			// condenser fan, the motor and heater loads (Load2 and Load4) are raised by 25 %.
			// Otherwise they keep the multipliers set by the details object.
			if ((
				(activeTypes.Any(t => t == NameplateLineItemType.CompressorRLA)
				&& components.Any(i => i.Type == NameplateLineItemType.CompressorRLA))

				|| (activeTypes.Any(t => t == NameplateLineItemType.CompressorRLAWinter)
				&& components.Any(i => i.Type == NameplateLineItemType.CompressorRLAWinter))

				|| (activeTypes.Any(t => t == NameplateLineItemType.CompressorRLASummer)
				&& components.Any(i => i.Type == NameplateLineItemType.CompressorRLASummer))
				) && !hasCondenserFan)
			{
				status.Load2Multiplier = 1.25;
				status.Load4Multiplier = 1.25;
			}

			// A total compressor power below 50 kW, including zero when no compressor is active,
			// raises the compressor load by 25 %.
			if (powerToDetermineF2F3 < 50)
			{
				status.Load3Multiplier = 1.25;
			}

			// Adjust primary load so only the next highest is available
			status.Load2_A -= status.Load1_A;

			// The largest motor was counted once in Load1 and again in Load2, so the subtraction
			// above leaves it only in Load1. For example, fans of 10 A ×1 and 4 A ×2 give Load1 10
			// and Load2 18−10 = 8. With a 20 A compressor the full load is 10+8+20 = 38.
			double facilityLoadAmps = status.Load1_A + status.Load2_A + status.Load3_A + status.Load4_A;
			double facilityLoadAmps_computed = status.Load1Multiplier * status.Load1_A + status.Load2Multiplier * status.Load2_A + status.Load3Multiplier * status.Load3_A + status.Load4Multiplier * status.Load4_A;
			// Only the largest motor is weighted by 2.25. In the example above that gives 2.25×10
			// + 8 + 20 = 50.5 A.
			double maxOvercurrentDeviceAmps_computed = 2.25 * status.Load1_A + status.Load2_A + status.Load3_A + status.Load4_A;

			// Midpoint values round away from zero, so 37.5 becomes 38 rather than the even 38 or
			// 37 chosen by the default rounding.
			double facilityLoadAmps_rounded = Math.Round(facilityLoadAmps, 0, MidpointRounding.AwayFromZero);
			double facilityLoadAmps_computed_rounded = Math.Round(facilityLoadAmps_computed, 0, MidpointRounding.AwayFromZero);

			// MOP
			status.ExactMopMatch = IsOvercurrentProtectionDeviceRatingMatch(maxOvercurrentDeviceAmps_computed);

			double maxOvercurrentDeviceAmps_rounded;
			// An exact rating match keeps the unrounded value. Otherwise the value drops to the
			// next lower rating, so 50.5 becomes 50.
			if (status.ExactMopMatch)
				maxOvercurrentDeviceAmps_rounded = maxOvercurrentDeviceAmps_computed;
			else
				maxOvercurrentDeviceAmps_rounded = NextLowerOvercurrentProtectionDeviceRating(maxOvercurrentDeviceAmps_computed);

			// Finalize

			status.FLA_computed = facilityLoadAmps;
			// The unrounded values are kept beside the rounded ones, because the MOP checks below
			// compare against MOP_computed and MCA_computed.
			status.MCA_computed = facilityLoadAmps_computed;
			status.MOP_computed = maxOvercurrentDeviceAmps_computed;

			status.FLA = facilityLoadAmps_rounded;
			status.MCA = facilityLoadAmps_computed_rounded;
			status.MOP = maxOvercurrentDeviceAmps_rounded;

			// Each check reads status.MOP, so the order matters. The second check sees the MOP the
			// first may already have raised.
			status.MOP = CheckMOP_Exception1(status);
			status.MOP = CheckMOP_Exception2(status);

			return status;
		}

		/// <summary>
		/// In Excel:
		/// =ROUND(SUMIFS(AH:AH,D:D,"C")+(SUMIFS(AJ:AJ,D:D,"EC")*1.25),0)
		/// </summary>
		internal static NameplateCalculationDetails CalculateNameplateAlternate(
			NameplateUnitOperationMode mode,
			ISet<NameplateLineItemType> activeTypes,
			List<NameplateLineItem> components)
		{
			// Status Section
			NameplateCalculationDetails status = new(mode, MopCalculationMethod.Alternate);
			// The loop, multipliers and load sums below follow the same rules as in
			// CalculateNameplate. Only the MOP selection after them differs.
			double powerToDetermineF2F3 = 0;

			foreach (NameplateLineItemType type in activeTypes)
			{
				List<NameplateLineItem> items = [.. components.Where(i => i.Type == type)];

				switch (type)
				{
					case NameplateLineItemType.CompressorRLA:
					case NameplateLineItemType.CompressorRLASummer:
					case NameplateLineItemType.CompressorRLAWinter:
						foreach (var item in items)
						{
							status.Load3_A += item.LineSideAmps * item.Quantity;
							powerToDetermineF2F3 += item.Power_kW!.Value * item.Quantity;
						}
						break;
					case NameplateLineItemType.CondenserFan:
					case NameplateLineItemType.ExhaustFanMotor:
					case NameplateLineItemType.GasPreheaterFanMotor:
					case NameplateLineItemType.ReturnFanMotor:
					case NameplateLineItemType.CombustionFanMotor:
					case NameplateLineItemType.Preheater:
					case NameplateLineItemType.SupplyFanMotor:
					case NameplateLineItemType.CondenserPump:
					case NameplateLineItemType.CondenserFanSummer:
					case NameplateLineItemType.TransformerMotor:
						foreach (var item in items)
						{
							status.Load2_A += item.LineSideAmps * item.Quantity;
							status.Load1_A = Math.Max(status.Load1_A, item.LineSideAmps); // Only one compressor can be running at a time so just grab the biggest value
						}
						break;
					case NameplateLineItemType.FLA:
					case NameplateLineItemType.FLAWinter:
					case NameplateLineItemType.FLAWinterEconomized:
						foreach (var item in items)
						{
							// Resistive heaters below 1A are excluded as per UL
							if (item.LineSideAmps >= 1)
							{
								status.Load4_A += item.LineSideAmps * item.Quantity;
							}
						}
						break;
					default:
						throw new NotImplementedException($"Received unknown/invalid {nameof(NameplateLineItemType)} ({type}).");
				}
			}

			var hasCondenserFan = activeTypes.Any(t => t == NameplateLineItemType.CondenserFan)
				&& components.Any(i => i.Type == NameplateLineItemType.CondenserFan);

			if ((
				(activeTypes.Any(t => t == NameplateLineItemType.CompressorRLA)
				&& components.Any(i => i.Type == NameplateLineItemType.CompressorRLA))

				|| (activeTypes.Any(t => t == NameplateLineItemType.CompressorRLAWinter)
				&& components.Any(i => i.Type == NameplateLineItemType.CompressorRLAWinter))

				|| (activeTypes.Any(t => t == NameplateLineItemType.CompressorRLASummer)
				&& components.Any(i => i.Type == NameplateLineItemType.CompressorRLASummer))
				) && !hasCondenserFan)
			{
				status.Load2Multiplier = 1.25;
				status.Load4Multiplier = 1.25;
			}

			if (powerToDetermineF2F3 < 50)
			{
				status.Load3Multiplier = 1.25;
			}

			// Adjust primary load so only the next highest is available
			status.Load2_A -= status.Load1_A;

			double facilityLoadAmps = status.Load1_A + status.Load2_A + status.Load3_A + status.Load4_A;
			double facilityLoadAmps_computed = status.Load1Multiplier * status.Load1_A + status.Load2Multiplier * status.Load2_A + status.Load3Multiplier * status.Load3_A + status.Load4Multiplier * status.Load4_A;
			// Uses the same 2.25 weighting on the largest motor as the default method.
			double maxOvercurrentDeviceAmps_computed = status.Load1_A * 2.25 + status.Load2_A + status.Load3_A + status.Load4_A;

			// Computed values
			status.FLA_computed = facilityLoadAmps;
			status.MCA_computed = facilityLoadAmps_computed;
			status.MOP_computed = maxOvercurrentDeviceAmps_computed;

			// Initial values (rounded)
			status.FLA = Math.Round(facilityLoadAmps, 0, MidpointRounding.AwayFromZero);
			status.MCA = Math.Round(facilityLoadAmps_computed, 0, MidpointRounding.AwayFromZero);
			// Unlike the default method, MOP is first rounded to a whole number here. It is
			// replaced by a rating below unless the computed value already matches one exactly.
			status.MOP = Math.Round(maxOvercurrentDeviceAmps_computed, 0, MidpointRounding.AwayFromZero);

			// Override/final values - initialized to MOP, code will overwrite if needed
			status.FLA_initial = status.FLA;
			status.MCA_initial = status.MCA;
			// The *_initial copies keep the rounded values. MOP_initial is overwritten below with
			// the next lower rating, and the final MOP never falls below it.
			status.MOP_initial = status.MOP;

			// MOP
			status.ExactMopMatch = IsOvercurrentProtectionDeviceRatingMatch(maxOvercurrentDeviceAmps_computed);

			// An exact rating match ends the calculation. No exception flags are set, and MOP
			// stays equal to the computed value.
			if (status.ExactMopMatch)
				return status;

			// Initialize - if no Exceptions are triggered, use this
			status.MOP = status.MOP_initial = NextLowerOvercurrentProtectionDeviceRating(maxOvercurrentDeviceAmps_computed);

			// Exception 1
			bool exception1 = CheckMOP_Exception1(status, out double exception1MOP);

			// Exception 2
			bool exception2 = CheckMOP_Exception2(status, out double exception2MOP);

			// Register Exception to the status object
			status.Exception1 = exception1;
			// Both checks read the same next-lower MOP, independently of each other. Their
			// returned MOPs are not used, only whether each was triggered.
			status.Exception2 = exception2;
			// Exception3 is reset here and set only when the increase branch below runs.
			status.Exception3 = false;

			// Check
			if ((exception1 || exception2))
			{
				// When the rounded MCA is itself a rating, it becomes the MOP directly.
				if (IsOvercurrentProtectionDeviceRatingMatch(status.MCA))
				{
					status.MOP = status.MCA;
				}
				else
				{
					// Otherwise MOP becomes the largest of the next lower rating, the next rating
					// above the computed MOP, and the next rating above the rounded MCA. For
					// example, with MOP_computed 50.5, MCA 56 and Load3 50, the first check
					// triggers because 50 < 62.5. That gives max(50, 60, 60) = 60.
					double exception4Increased = Math.Min(
						800d,
						NextHigherOvercurrentProtectionDeviceRating(status.MOP_computed)
					);

					double exception5Increased = Math.Min(
						800d,
						NextHigherOvercurrentProtectionDeviceRating(status.MCA)
					);

					status.MOP = Math.Max(status.MOP_initial, Math.Max(exception4Increased, exception5Increased));
					status.Exception3 = true;
				}

				return status;
			}

			return status;
		}

		/// <summary>
		/// Excel Formula:<p />
		/// =IF(CD8<(1.25*AS8),G10+(CD8-AS8),CD8)
		/// </summary>
		/// <param name="details">Details about the unit</param>
		private static double CheckMOP_Exception1(NameplateCalculationDetails details)
		{
			// Triggers when the rating-based MOP is below 125 % of the compressor load (Load3).
			// For example, a MOP of 50 with Load3 of 50 is below 62.5, so it moves to the rating
			// above MOP_computed.
			if (details.MOP < 1.25 * details.Load3_A)
				return NextHigherOvercurrentProtectionDeviceRating(details.MOP_computed);
			else
				return details.MOP;
		}

		/// <summary>
		/// Excel Formula:<p />
		/// =IF(CD8<(1.25*AS8),G10+(CD8-AS8),CD8)
		/// </summary>
		/// <param name="details">Details about the unit</param>
		/// <param name="mop">The updated MOP</param>
		/// <returns>
		/// True if exception triggered, else False.
		/// </returns>
		private static bool CheckMOP_Exception1(NameplateCalculationDetails details, out double mop)
		{
			// Same test as the single-result overload, but also reports whether it triggered so
			// the alternate method can record Exception1.
			if (details.MOP < 1.25 * details.Load3_A)
			{
				mop = NextHigherOvercurrentProtectionDeviceRating(details.MOP_computed);
				return true;
			}

			mop = details.MOP;
			return false;
		}

		/// <summary>
		/// Excel Formula:<p />
		/// =IF(CD8<AP8,G8+(CD8-AP8),CD8)
		/// </summary>
		/// <param name="details">Details about the unit</param>
		private static double CheckMOP_Exception2(NameplateCalculationDetails details)
		{
			// Delegates to the out overload and discards its flag, so the two overloads cannot
			// drift apart.
			CheckMOP_Exception2(details, out double mop);
			return mop;
		}

		/// <summary>
		/// Excel Formula:<p />
		/// =IF(CD8<AP8,G8+(CD8-AP8),CD8)
		/// </summary>
		/// <param name="details">Details about the unit</param>
		/// <param name="mop">The updated MOP</param>
		/// <returns>
		/// True if exception triggered, else False.
		/// </returns>
		private static bool CheckMOP_Exception2(NameplateCalculationDetails details, out double mop)
		{
			// Triggers when the MOP is below the unrounded MCA. The MOP then moves to the next
			// rating strictly above it, so an MCA of 47.5 gives 50.
			if (details.MOP < details.MCA_computed)
			{
				mop = NextHigherOvercurrentProtectionDeviceRating(details.MCA_computed);
				return true;
			}

			mop = details.MOP;
			return false;
		}

		/// <summary>
		/// Excel Formula:<p />
		/// =IFERROR(IF(SUMIFS(DM10:DM21,CK10:CK21,CO8,CL10:CL21,CP8)+(SUMIFS(DN10:DN21,CK10:CK21,CO8,CL10:CL21,CP8)*1.25)=CJ8,SUMIFS(DM10:DM21,CK10:CK21,CO8,CL10:CL21,CP8)+(SUMIFS(DN10:DN21,CK10:CK21,CO8,CL10:CL21,CP8)*1.25),CJ8),"")<p />
		/// <p />
		/// Where:<p />
		/// AU8 = 2 = _rounded<p />
		/// AP8 = G8 = MCA_rounded<p />
		/// AJ8 = MCA_computed<p />
		/// AO8 = CEILING(F8, 1)<p />
		/// CD8 = MOP_rounded<p />
		/// </summary>
		/// <param name="details"></param>
		/// <param name="mop"></param>
		private static void CheckMOP_Exception3(NameplateCalculationDetails details, out double mop)
		{
			// Repeats the increase logic used inline in CalculateNameplateAlternate. A rounded MCA
			// that is a rating wins outright. Otherwise the result is the largest of MOP_initial
			// and the two next-higher ratings.
			if (IsOvercurrentProtectionDeviceRatingMatch(details.MCA))
				mop = details.MCA;
			else
			{
				double exception1Increased = Math.Min(
					800d,
					NextHigherOvercurrentProtectionDeviceRating(details.MOP_computed)
				);

				double exception2Increased = Math.Min(
					800d,
					NextHigherOvercurrentProtectionDeviceRating(details.MCA)
				);

				// Note: MOP_initial is the next lowest OCPD size, but it may not have triggered an exception
				// This is the correct use of the match made when MOP_initial was determined
				mop = Math.Max(details.MOP_initial, Math.Max(exception1Increased, exception2Increased));
			}
		}
		#endregion

		#region Gas Heat Temperature Rise
		/// <summary>
		/// Bounds in °F that BoundsCheckGasHeatTemperatureRise clamps any rise to.
		/// </summary>
		internal const int GasHeatTemperatureRiseMinimum_F = 15;
		internal const int GasHeatTemperatureRiseMaximum_F = 85;

		/// <summary>
		/// Clamps to the 15–85 °F range, so 10 becomes 15, 90 becomes 85, and 40 is unchanged.
		/// </summary>
		internal static double BoundsCheckGasHeatTemperatureRise(double tempRise_F)
			=> Math.Min(
				GasHeatTemperatureRiseMaximum_F,
				Math.Max(
					GasHeatTemperatureRiseMinimum_F,
					tempRise_F
				)
			);

		/// <summary>
		/// Rounds to the nearest 5 °F using the default to-even midpoint rule, so 22.5 gives 4.5,
		/// which rounds to 4 and yields 20 rather than 25.
		/// </summary>
		internal static double RoundGasHeatTemperatureRise(double tempRise_F)
			// 15.0 / 5.0 = 3.0 = 15.0 = ((int)Math.Round(15.0 / 5.0)) * 5.0
			// 16.0 / 5.0 = 3.2 = 15.0 = ((int)Math.Round(16.0 / 5.0)) * 5.0
			// 17.5 / 5.0 = 3.5 = 20.0 = ((int)Math.Round(17.5 / 5.0)) * 5.0
			// 22.0 / 5.0 = 4.4 = 20.0 = ((int)Math.Round(22.0 / 5.0)) * 5.0
			// 27.5 / 5.0 = 5.5 = 30.0 = ((int)Math.Round(27.5 / 5.0)) * 5.0
			// 28.0 / 5.0 = 5.6 = 30.0 = ((int)Math.Round(28.0 / 5.0)) * 5.0
			// 34.0 / 5.0 = 6.8 = 35.0 = ((int)Math.Round(34.0 / 5.0)) * 5.0
			=> (int)Math.Round(tempRise_F / 5.0) * 5.0;

		/// <summary>
		/// Rise is nominal heat output over mass flow times specific heat. For example, 100 MBH
		/// gives 100000 BTU/h, and with 4500 lb/h and 0.24 BTU/lb·°F that is about 92.6 °F. The
		/// result is not clamped or rounded here.
		/// </summary>
		internal static double CalculateNominalGasHeatTemperatureRise(int altitude_ft, double airflow_SCFM, double heatOutputNominal_MBH)
		{
			// Below 2000 ft the altitude is treated as sea level
			altitude_ft = altitude_ft < 2000 ? 0 : altitude_ft;

			// The air state is fixed at 70 °F dry bulb with the given wet bulb. Only airflow and
			// altitude vary, so mass flow and specific heat follow from those two inputs.
			AirStreamPoint returnAirStreamPoint = new(
				AirStreamPointFlowInput.VolumetricFlowRate,
				airflow_SCFM,
				PsychrometricInputs.DryBulbTemperature,
				70, // db
				26.89724, // wb
				altitude_ft
			);

			double heatOutputNominal_BTUHR = heatOutputNominal_MBH * 1000;
			double massFlow_lbmHOUR = returnAirStreamPoint.MassFlow_lbmHOUR;
			double specificHeat_btuLBMR = returnAirStreamPoint.SpecificHeat_btuLBMR;
			// A zero airflow makes the divisor zero and the result infinite rather than throwing.
			double tempRise_F = heatOutputNominal_BTUHR / (massFlow_lbmHOUR * specificHeat_btuLBMR);

			return tempRise_F;
		}
		#endregion

		#region Alternate Functions
		/// <summary>
		/// Determines whether the provided <c>FeatureString</c> has gas heat.
		/// </summary>
		/// <param name="fs">The <c>FeatureString</c> to check for gas heat.</param>
		/// <returns>Returns <c>true</c> if gas heat is configured; otherwise, returns <c>false</c>.</returns>
		internal static bool HasGasHeat(FeatureString fs) => fs.UnitOptions.Has_GasHeat || fs.UnitOptions.Has_DirectFirePreheat;

		/// <summary>
		/// Converts the public dual point power values to a dictionary for easier iteration.
		/// </summary>
		/// <param name="points">An object containing the dual point power configuration.</param>
		/// <returns>Dictionary.</returns>
		internal static Dictionary<string, int> GetPowerPoints(DualPointPowerPoints points)
		{
			// nameof yields bare member names, so the keys are strings such as "CompressorRLA" and
			// "SupplyFanMotor". Some come from the enum and some from the points properties. Two
			// entries with the same key would throw when the dictionary is built.
			Dictionary<string, int> item = new()
			{
				{ nameof(NameplateLineItemType.CompressorRLA), points.Compressor },
				{ nameof(NameplateLineItemType.CondenserFan), points.CondenserFanMotor },
				{ nameof(NameplateLineItemType.CondenserPump), points.CondenserPumpMotor },
				{ nameof(points.SupplyFanMotor), points.SupplyFanMotor },
				{ nameof(points.ExhaustFanMotor), points.ExhaustFanMotor },
				{ nameof(points.ReturnFanMotor), points.ReturnFanMotor },
				{ nameof(points.CombustionFanMotor), points.CombustionFanMotor },
				{ nameof(NameplateLineItemType.FLA), points.ElectricHeat },
				{ nameof(points.ElectricHeatWithCompressors), points.ElectricHeatWithCompressors },
				{ nameof(NameplateLineItemType.Preheater), points.ElectricPreheat },
				{ nameof(NameplateLineItemType.TransformerMotor), points.Control },
				{ nameof(points.SumpHeater), points.SumpHeater },
				{ nameof(points.VestibuleHeater), points.VestibuleHeater },
				{ nameof(points.HeatWheelMotor), points.HeatWheelMotor }
			};
			return item;
		}

		/// <summary>
		/// Combines "like" items that are part of REPEATED set of groups. Increments the <see cref="NameplateLineItem.Quantity"/> for "like" items rather than adding more.
		/// </summary>
		/// <param name="items">The items to update.</param>
		/// <returns><see cref="List{NameplateLineItem}"/>.</returns>
		internal static List<NameplateLineItem> CombineLikeItems(List<NameplateLineItem> items)
		{
			// The input order is preserved, and the first occurrence of each matching group stays
			// in the list. Later matches only add their quantity to it.
			List<NameplateLineItem> updated = [];
			foreach (var item in items)
			{
				// updated holds the same objects as items, so the quantity increase also changes
				// that first input item. Two items of quantity 2 and 3 become one item of quantity
				// 5.
				int iLineItem = GetMatchingIndex(updated, item);
				if (iLineItem > -1)
					updated[iLineItem].Quantity += item.Quantity;
				else
					updated.Add(item);
			}

			return updated;
		}

		/// <summary>
		/// Name, French name and quantity are not compared, so items with different names but
		/// identical electrical data are treated as alike.
		/// </summary>
		internal static int GetMatchingIndex(List<NameplateLineItem> items, NameplateLineItem item)
		{
			// This returns the first item that agrees on type, phase, rpm and voltage, with amps
			// and power equal within the tolerance of AreClose. It returns -1 when nothing matches.
			var iFound = items.FindIndex(i =>
				i.Type == item.Type
				&& AreClose(i.FullLoadAmperage, item.FullLoadAmperage)
				&& AreClose(i.Power_hp, item.Power_hp)
				&& AreClose(i.Power_kW, item.Power_kW)
				&& AreClose(i.LineSideAmps, item.LineSideAmps)
				&& i.Phase == item.Phase
				&& i.RPM == item.RPM
				&& AreClose(i.RunLoadAmperage, item.RunLoadAmperage)
				&& AreClose(i.LockedRotorAmperage, item.LockedRotorAmperage)
				&& i.Voltage == item.Voltage
				);

			return iFound;
		}

		internal static NameplateConstants CreateConstantsDictionary(List<NameplateConstant> constants)
		{
			// Each constant is stored under "Category-Code", so the category A with code B is read
			// back as "A-B".
			NameplateConstants results = new(constants.Count);

			foreach (var constant in constants)
			{
				object? v = null;
				// The type names must match exactly and in lower case. Any other value, such as
				// "Double", throws below.
				if (constant.DataType == "double")
				{
					// Parsing uses the current culture and throws on text that is not a number.
					v = double.Parse(constant.Value);
				}
				else if (constant.DataType == "int")
				{
					v = int.Parse(constant.Value);
				}
				else if (constant.DataType == "string")
				{
					v = constant.Value;
				}
				else
				{
					throw new NotImplementedException($"Received unknown/invalid data type ({constant.DataType}).");
				}
				results[constant.Category + "-" + constant.Code] = v!;
			}

			return results;
		}
		#endregion

		#region Line Items
		internal static List<double> GetWaterTemperatures(FeatureString fs, List<OperatingCondition> oc)
		{
			// First throws when the list has no heating condition or no cooling condition, so both
			// must be present even if no water option is set.
			var heatingOC = oc.First(c => c.IsHeating);
			var coolingOC = oc.First(c => c.IsCooling);

			List<double> wTemps = [];

			// Temperatures are added only for the water options the unit has, so the list may be
			// empty.
			if (fs.UnitOptions.Has_ChilledWaterCoil)
			{
				wTemps.Add(coolingOC.ChilledWaterCoilFluidStreamPoint.FluidPoint.Temperature);
			}

			// If HRW/APT is included use max on chilled water temp
			if (fs.UnitOptions.Has_WatersideEconomizer)
			{
				wTemps.Add(coolingOC.WatersideEconomizerFluidStreamPoint.FluidPoint.Temperature);
			}

			if (fs.UnitOptions.Has_HotWaterHeat)
			{
				wTemps.Add(heatingOC.HotWaterCoilFluidStreamPoint.FluidPoint.Temperature);
			}

			if (fs.UnitOptions.Has_HotWaterPreheat)
			{
				wTemps.Add(heatingOC.HotWaterPreheatCoilFluidStreamPoint.FluidPoint.Temperature);
			}

			// The heating-side condenser temperature is added only when the unit is both
			// water-cooled and a heat pump.
			if (fs.UnitOptions.Has_WaterCooledCond)
			{
				wTemps.Add(coolingOC.WaterCondenserFluidStreamPoint.FluidPoint.Temperature);

				// If HP is included use max on condenser water temp
				if (fs.UnitOptions.Has_HeatPump)
				{
					wTemps.Add(heatingOC.WaterCondenserFluidStreamPoint.FluidPoint.Temperature);
				}
			}

			return wTemps;
		}

		internal static NameplateUnitInformationInput GetUnitInformation(FeatureString fs, List<OperatingCondition> oc, string? unitTag = null)
		{
			// Altitude and supply data come from the first cooling condition only.
			var coolingOC = oc.First(c => c.IsCooling);

			NameplateUnitInformationInput unitInfo = new()
			{
				FeatureString = fs,
				UnitTag = unitTag,
				Altitude_ft = coolingOC.Altitude,
			};

			// Condenser only has no fan, coils, etc.
			if (fs.UnitOptions.Has_CondensingUnitOnly)
				return unitInfo;

			// Get Supply Air Pressure and Airflow (ESP)
			unitInfo.SupplyAirESP_inwg = coolingOC.ESPSupply;

			// Airflow is set only when a mixed-air point exists; otherwise it keeps its default.
			if ((coolingOC.MixedAirStreamPoint != null))
				unitInfo.SupplyAirAirflow_CFM = coolingOC.MixedAirStreamPoint!.StandardVolumetricFlowRate; // RTU/MUA

			// Get Water Temperature
			var wTemps = GetWaterTemperatures(fs, oc);
			// Max throws on an empty sequence, so the highest water temperature is taken only when
			// at least one exists.
			if (wTemps.Count > 0)
				unitInfo.WaterTemperature_F = wTemps.Max();

			return unitInfo;
		}

		internal static void CalculateLineItemsLineSideAmps(FeatureString fs, IEnumerable<NameplateLineItem> components, double voltageUnit, double phaseUnit)
		{
			foreach (var c in components)
			{
				// Adjust for voltage difference
				double voltageDiff = 1;

				// A component voltage different from the unit's scales its amps by their ratio.
				// For example, 120 V on a 480 V unit gives 0.25. The unit voltage is cut to an int
				// before comparing.
				if (c.Voltage is int m)
				{
					// If c.Voltage is not the same as the voltage in NameplateLineItems, adjust for voltage difference
					if (m != (int)voltageUnit)
					{
						// A positive transformer efficiency raises the factor. For example, 0.25 /
						// 0.95 ≈ 0.263.
						voltageDiff = m / voltageUnit;

						// Note: UUC did not factor in anything related to transformer efficiency
						if (c.TransformerEfficiency > 0)
						{
							voltageDiff /= c.TransformerEfficiency;
						}
					}
				}

				// Adjust for phase difference (only 1 ph -> 3 ph is accurate as of 2025-04-10)
				double phaseDiff = 1;
				// The factor √s applies only when the unit has fewer phases than the component. A
				// 3-phase item on a 1-phase unit gets ×1.732.
				if (c.Phase is int s)
				{
					if (phaseUnit < s)
					{
						phaseDiff = Math.Sqrt(s);
					}
				}

				// Overwrites LineSideAmps on each component in place. For example, 8 A at 120 V on
				// a 480 V unit of the same phase gives 2 A.
				c.LineSideAmps = GetLineSideAmps(fs, c) * voltageDiff * phaseDiff;
			}
		}
		#endregion

		#region Unit Calculations
		/// <summary>
		/// The feet value is 2.2 m divided by 0.3048 m per foot.
		/// </summary>
		internal const double MinimumRoomHeight_m = 2.2;
		internal const double MinimumRoomHeight_ft = 7.217847769028872;
		internal const string SafetyMessageA2L = "The minimum floor area is based on the Lower Flammability Limit (LFL) and calculated in accordance with UL60335-2-40 4th ed. (operating or storage). For UL60335-2-40 3rd ed. double the airflow and minimum floor area listed.\nThe minimum airflow (Qmin) is the minimum allowable airflow for any operating condition.";
		internal const string SafetyMessageSimultaneousHeatCool = "ASHRAE 90.1 does not permit this type of simultaneous heating and cooling. Verify that this system meets requirements outlined by ASHRAE 90.1 and all local codes and regulations.";

		/// <summary>
		/// Divides the charge in kg by 0.5 × 0.296 × 2.2 and converts m² to ft², rounding up. For
		/// example, a charge of 10 kg gives about 30.7 m², which is about 330.6 ft² and rounds up
		/// to 331.
		/// </summary>
		internal static double CalculateMinimumRoomArea_ft2(double maxCharge_oz)
		{
			var A = 0.5; // m^2
			var roomArea_m2 = maxCharge_oz * UnitConversions.OZ_TO_KG / (A * 0.296 * MinimumRoomHeight_m);
			var roomArea_ft2 = Math.Ceiling(roomArea_m2 * UnitConversions.mSQUARED_TO_ftSQUARED);
			return roomArea_ft2;
		}

		/// <summary>
		/// Uses the same ounce-to-kilogram conversion as the room area, then converts m³/h to cfm.
		/// </summary>
		internal static double CalculateMinimumCirculationAirflow_cfm(double maxCharge_oz)
		{
			var O = maxCharge_oz * UnitConversions.OZ_TO_KG;
			// Example: 10 kg gives 30 × 10 / 0.296 ≈ 1013.5 m³/h, which is about 596.5 cfm and
			// rounds up to 597.
			var airflow_mCUBEDhour = 30.0 * O / 0.296;
			var airflow_cfm = Math.Ceiling(UnitConversions.ConvertUnits(
				airflow_mCUBEDhour,
				Units.CU_CubicMeter_per_Hour,
				Units.CUBIC_FEET_PER_MINUTE,
				UnitType.VOLUMETRIC_FLOW
			));

			return airflow_cfm;
		}
		#endregion

		#region Generic Calculations
		internal static double GetLineSideAmps(FeatureString fs, NameplateLineItem input)
		{
			double unitLevelAmperage = double.NaN;

			var fFLA = input.FullLoadAmperage is not null;
			var fRLA = input.RunLoadAmperage is not null;

			// Exactly one of FLA and RLA must be set. Both or neither throws with its own error
			// code, so the NaN start value is never returned.
			if (fFLA && fRLA)
			{
				var error = new UnexpectedSituation(fs, $"Motor definition for {input.Name} cannot have both FLA and RLA defined.") { ErrorCode = PlatformExceptionCode.NameplateConstantsMTDF_CannotHaveFLA_AndRLA };
				throw error;
			}
			else if (!fFLA && !fRLA)
			{
				var error = new UnexpectedSituation(fs, $"Motor definition for {input.Name} must have either FLA or RLA defined.") { ErrorCode = PlatformExceptionCode.NameplateConstantsMTDF_MustHaveEitherFLA_OrRLA };
				throw error;
			}

			// Only one branch can run after the check above, so the value returned is whichever
			// amperage is defined.
			if (fFLA)
			{
				unitLevelAmperage = input.FullLoadAmperage!.Value;
			}

			if (fRLA)
			{
				unitLevelAmperage = input.RunLoadAmperage!.Value;
			}

			return unitLevelAmperage;
		}

		internal static NameplateLineItem CreateNameplateLineItem(NameplateLineItemType type, int quantity, MotorDefinition data, string? name = null, string? nameFrench = null, bool hasVFD = false)
		{
			// A blank or whitespace name falls back to the default English name for the type. A
			// type missing from ComponentNames throws a KeyNotFoundException.
			NameplateLineItem item = new()
			{
				Name = string.IsNullOrWhiteSpace(name) ? ComponentNames[type] : name, // name provided or default QUANOTO UC value
				Name_French = nameFrench,
				InternalName = data.MotorName,
				Type = type,
				Quantity = quantity,
				TransformerEfficiency = data.TransformerEfficiency,
				FullLoadAmperage = data.AmpsFullLoad,
				RunLoadAmperage = data.AmpsRunLoad,
				LockedRotorAmperage = data.AmpsLockedRotor,
				Power_hp = data.HP,
				Power_kW = data.kW,
				Phase = data.Phase,
				RPM = data.RPM,
				Voltage = data.Voltage_VAC,
				HasVariableFrequencyDrive = hasVFD
			};

			if (nameFrench is null)
			{
				// A custom English name with a known translation uses it. Otherwise the French
				// name falls back to the type's default, even when the English name was custom.
				if (name is not null && ComponentNames_FrenchAlt.TryGetValue(name, out nameFrench))
				{
					item.Name_French = nameFrench;
				}
				else
				{
					item.Name_French = ComponentNames_French[type];
				}
			}

			// kW is derived from horsepower when kW is missing, or when it is 0 while horsepower
			// is positive. For example, 5 hp gives about 3.7285 kW, stored as 3.73.
			if (item.Power_hp is double t && (item.Power_kW is null || (t > 0 && item.Power_kW is 0)))
			{
				item.Power_kW = UnitConversions.ConvertUnits(t, Units.HORSEPOWER, Units.KILOWATT, UnitType.POWER);
				item.Power_kW = Math.Round(item.Power_kW.Value, 2);
			}

			return item;
		}

		internal static NameplateLineItem CreateNameplateLineItem(NameplateLineItemInput input)
		{
			NameplateLineItem result = new(input);

			// Replaces the French name only when the English name has an entry in the alternate
			// table. Otherwise it keeps whatever the constructor set.
			if (!string.IsNullOrWhiteSpace(input.Name) && ComponentNames_FrenchAlt.TryGetValue(input.Name, out var nameFrench))
			{
				result.Name_French = nameFrench;
			}

			return result;
		}

		/// <summary>
		/// Default English name for each type, read by CreateNameplateLineItem when no name is
		/// given.
		/// </summary>
		internal static readonly ReadOnlyDictionary<NameplateLineItemType, string> ComponentNames = new(
		new Dictionary<NameplateLineItemType, string>()
		{
			{NameplateLineItemType.SupplyFanMotor, Strings.DisplayString.nameplate_SAF_english},
			{NameplateLineItemType.ReturnFanMotor, Strings.DisplayString.nameplate_RAF_english},
			{NameplateLineItemType.ExhaustFanMotor, Strings.DisplayString.nameplate_EAF_english},
			{NameplateLineItemType.CondenserPump, Strings.DisplayString.nameplate_CP_english},
			{NameplateLineItemType.CondenserFan, Strings.DisplayString.nameplate_CF_english},
			{NameplateLineItemType.CondenserFanSummer, Strings.DisplayString.nameplate_CFSummer_english},
			{NameplateLineItemType.CompressorRLA, Strings.DisplayString.nameplate_C_english},
			{NameplateLineItemType.CompressorRLASummer, Strings.DisplayString.nameplate_CSummer_english},
			{NameplateLineItemType.CompressorRLAWinter, Strings.DisplayString.nameplate_CWinter_english},
			{NameplateLineItemType.Preheater, Strings.DisplayString.nameplate_MP_english},
			{NameplateLineItemType.FLA, Strings.DisplayString.nameplate_EHOnly_english},
			{NameplateLineItemType.FLAWinter, Strings.DisplayString.nameplate_EHOnlyWinter_english},
			{NameplateLineItemType.FLAWinterEconomized, Strings.DisplayString.nameplate_EHOnlyWinterEco_english},
			{NameplateLineItemType.GasPreheaterFanMotor, Strings.DisplayString.nameplate_PHFan_english},
			{NameplateLineItemType.CombustionFanMotor, Strings.DisplayString.nameplate_CCF_english},
			{NameplateLineItemType.HeatWheelMotor, Strings.DisplayString.nameplate_ERW_english},
			{NameplateLineItemType.TransformerMotor, Strings.DisplayString.nameplate_transformer_english},
		});

		/// <summary>
		/// Default French name for each type, used when no translation is found for a custom name.
		/// </summary>
		internal static readonly ReadOnlyDictionary<NameplateLineItemType, string> ComponentNames_French = new(
		new Dictionary<NameplateLineItemType, string>()
		{
			{NameplateLineItemType.SupplyFanMotor, Strings.DisplayString.nameplate_SAF_french},
			{NameplateLineItemType.ReturnFanMotor, Strings.DisplayString.nameplate_RAF_french},
			{NameplateLineItemType.ExhaustFanMotor, Strings.DisplayString.nameplate_EAF_french},
			{NameplateLineItemType.CondenserPump, Strings.DisplayString.nameplate_CP_french},
			{NameplateLineItemType.CondenserFan, Strings.DisplayString.nameplate_CF_french},
			{NameplateLineItemType.CondenserFanSummer, Strings.DisplayString.nameplate_CFSummer_french},
			{NameplateLineItemType.CompressorRLA, Strings.DisplayString.nameplate_C_french},
			{NameplateLineItemType.CompressorRLASummer, Strings.DisplayString.nameplate_CSummer_french},
			{NameplateLineItemType.CompressorRLAWinter, Strings.DisplayString.nameplate_CWinter_french},
			{NameplateLineItemType.Preheater, Strings.DisplayString.nameplate_MP_french},
			{NameplateLineItemType.FLA, Strings.DisplayString.nameplate_EHOnly_french},
			{NameplateLineItemType.FLAWinter, Strings.DisplayString.nameplate_EHOnlyWinter_french},
			{NameplateLineItemType.FLAWinterEconomized, Strings.DisplayString.nameplate_EHOnlyWinterEco_french},
			{NameplateLineItemType.GasPreheaterFanMotor, Strings.DisplayString.nameplate_PHFan_french},
			{NameplateLineItemType.CombustionFanMotor, Strings.DisplayString.nameplate_CCF_french},
			{NameplateLineItemType.HeatWheelMotor, Strings.DisplayString.nameplate_ERW_french},
			{NameplateLineItemType.TransformerMotor, Strings.DisplayString.nameplate_transformer_french},
		});

		/// <summary>
		/// Maps English display names, including variants with no line item type of their own, to
		/// their French names. Lookups go by the exact English string.
		/// </summary>
		internal static readonly ReadOnlyDictionary<string, string> ComponentNames_FrenchAlt = new(new Dictionary<string, string>()
		{
			{Strings.DisplayString.nameplate_FAF_english, Strings.DisplayString.nameplate_FAF_french},
			{Strings.DisplayString.nameplate_FA_english, Strings.DisplayString.nameplate_FA_french},
			{Strings.DisplayString.nameplate_RAF_english, Strings.DisplayString.nameplate_RAF_french},
			{Strings.DisplayString.nameplate_SAF_english, Strings.DisplayString.nameplate_SAF_french},
			{Strings.DisplayString.nameplate_EAF_english, Strings.DisplayString.nameplate_EAF_french},
			{Strings.DisplayString.nameplate_EFDiluting_english, Strings.DisplayString.nameplate_EFDiluting_french},
			{Strings.DisplayString.nameplate_EFStairwell_english, Strings.DisplayString.nameplate_EFStairwell_french},
			{Strings.DisplayString.nameplate_EFRR_english, Strings.DisplayString.nameplate_EFRR_french},
			{Strings.DisplayString.nameplate_CP_english, Strings.DisplayString.nameplate_CP_french},
			{Strings.DisplayString.nameplate_CF_english, Strings.DisplayString.nameplate_CF_french},
			{Strings.DisplayString.nameplate_CFSummer_english, Strings.DisplayString.nameplate_CFSummer_french},
			{Strings.DisplayString.nameplate_CFSummerA2L_english, Strings.DisplayString.nameplate_CFSummerA2L_french},
			{Strings.DisplayString.nameplate_CFA2L_english, Strings.DisplayString.nameplate_CFA2L_french},
			{Strings.DisplayString.nameplate_CFGlycol_english, Strings.DisplayString.nameplate_CFGlycol_french},
			{Strings.DisplayString.nameplate_C_english, Strings.DisplayString.nameplate_C_french},
			{Strings.DisplayString.nameplate_CSummer_english, Strings.DisplayString.nameplate_CSummer_french},
			{Strings.DisplayString.nameplate_CWinter_english, Strings.DisplayString.nameplate_CWinter_french},
			{Strings.DisplayString.nameplate_MPCool_english, Strings.DisplayString.nameplate_MPCool_french},
			{Strings.DisplayString.nameplate_MP_english, Strings.DisplayString.nameplate_MP_french},
			{Strings.DisplayString.nameplate_EHOnly_english, Strings.DisplayString.nameplate_EHOnly_french},
			{Strings.DisplayString.nameplate_EHOnlyWinter_english, Strings.DisplayString.nameplate_EHOnlyWinter_french},
			{Strings.DisplayString.nameplate_EHOnlyWinterEco_english, Strings.DisplayString.nameplate_EHOnlyWinterEco_french},
			{Strings.DisplayString.nameplate_PHFan_english, Strings.DisplayString.nameplate_PHFan_french},
			{Strings.DisplayString.nameplate_CCF_english, Strings.DisplayString.nameplate_CCF_french}
		});

		/// <summary>
		/// Alternate English names for two types. The condenser entry uses the same string as
		/// ComponentNames.
		/// </summary>
		internal static readonly ReadOnlyDictionary<NameplateLineItemType, string> ComponentNamesEvcd = new(
		new Dictionary<NameplateLineItemType, string>()
		{
			{NameplateLineItemType.SupplyFanMotor, Strings.DisplayString.nameplate_SAF_evcd_english},
			{NameplateLineItemType.CondenserFanSummer, Strings.DisplayString.nameplate_CFSummer_english},
		});

		internal static readonly ReadOnlyDictionary<NameplateLineItemType, string> ComponentNamesEvcd_French = new(
		new Dictionary<NameplateLineItemType, string>()
		{
			{NameplateLineItemType.SupplyFanMotor, Strings.DisplayString.nameplate_SAF_evcd_french},
			{NameplateLineItemType.CondenserFanSummer, Strings.DisplayString.nameplate_CFSummer_french},
		});
		#endregion

		/// <summary>
		/// Every member has a case in the CalculateNameplate switch. With no FLA types, heater load
		/// (Load4) stays zero in this set.
		/// </summary>
		internal static readonly ReadOnlySet<NameplateLineItemType> ActiveComponentsCooling = new((HashSet<NameplateLineItemType>)[
			NameplateLineItemType.Preheater,
			NameplateLineItemType.CondenserPump,
			NameplateLineItemType.CondenserFan,
			NameplateLineItemType.CondenserFanSummer,
			NameplateLineItemType.SupplyFanMotor,
			NameplateLineItemType.CompressorRLA,
			NameplateLineItemType.CompressorRLASummer,
			NameplateLineItemType.TransformerMotor,
		]);

		/// <summary>
		/// Every member has a case in the calculator switch. CondenserFan is included, so a present
		/// condenser fan also stops the 1.25 raise on Load2 and Load4 for heating.
		/// </summary>
		internal static readonly ReadOnlySet<NameplateLineItemType> ActiveComponentsHeating = new((HashSet<NameplateLineItemType>)[
			NameplateLineItemType.Preheater,
			NameplateLineItemType.SupplyFanMotor,
			NameplateLineItemType.GasPreheaterFanMotor,
			NameplateLineItemType.ExhaustFanMotor,
			NameplateLineItemType.ReturnFanMotor,
			NameplateLineItemType.CombustionFanMotor,
			NameplateLineItemType.FLA,
			NameplateLineItemType.FLAWinter,
			NameplateLineItemType.FLAWinterEconomized,
			NameplateLineItemType.CompressorRLA,
			NameplateLineItemType.CompressorRLAWinter,
			NameplateLineItemType.CondenserFan,
			NameplateLineItemType.CondenserPump,
			NameplateLineItemType.TransformerMotor,
		]);

		/// <summary>
		/// Same as the heating set, except it uses CompressorRLASummer instead of
		/// CompressorRLAWinter. Every member is handled by the calculator switch.
		/// </summary>
		internal static readonly ReadOnlySet<NameplateLineItemType> ActiveComponentsSimultaneousCompressorAndHeating = new((HashSet<NameplateLineItemType>)[
			NameplateLineItemType.Preheater,
			NameplateLineItemType.SupplyFanMotor,
			NameplateLineItemType.GasPreheaterFanMotor,
			NameplateLineItemType.ExhaustFanMotor,
			NameplateLineItemType.ReturnFanMotor,
			NameplateLineItemType.CombustionFanMotor,
			NameplateLineItemType.FLA,
			NameplateLineItemType.FLAWinter,
			NameplateLineItemType.FLAWinterEconomized,
			NameplateLineItemType.CompressorRLA,
			NameplateLineItemType.CompressorRLASummer,
			NameplateLineItemType.CondenserFan,
			NameplateLineItemType.CondenserPump,
			NameplateLineItemType.TransformerMotor,
		]);

		#region Equality Checkers - Use these, always
		/// <summary>
		/// Two nulls count as equal and a null against a value does not. Two values are compared
		/// with Mathematics.IsClose using the tolerances 1e-9 and 1e-3.
		/// </summary>
		internal static bool AreClose(double? a0, double? b0)
		{
			if (a0 is double a)
			{
				if (b0 is double b)
				{
					return Mathematics.IsClose(a, b, 1e-9, 1e-3);
				}
			}
			else
			{
				// When a0 is null, a true result needs b0 to be null too.
				if (b0 is null)
					return true;
			}

			// Reached when exactly one side is null.
			return false;
		}
		#endregion
	}
}
