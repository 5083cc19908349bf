/*
 * Names utility-rate limits along with month, utility, rate-type and demand-state codes; each enum
 * is numbered from 0.
 */
namespace ZoneLoadsLib
{
	public class GeneralUtility
	{
		/// <summary>
		/// MaxRateSteps equals the ten entries in each RateSteps array.
		/// </summary>
		public const int MaxRateSteps = 10;
		public const int MaxUtilityRates = 10;

		public enum Months
		{
			January,
			February,
			March,
			April,
			May,
			June,
			July,
			August,
			September,
			October,
			November,
			December
		}

		public enum UtilityTypeIDs
		{
			UElectric,
			UGas,
			UOil
		}

		public enum RateTypeIDs
		{
			TimeOfDay,
			SteppedCost,
			MonthlyDemand,
			AnnualDemand,
			Ratchet,
			NaturalGas,
			OilOther
		}

		/// <summary>
		/// The four combinations of previous and current on or off state.
		/// </summary>
		public enum DemandSettings
		{
			WasOnIsOn,
			WasOnIsOff,
			WasOffIsOff,
			WasOffIsOn
		}
	}
}
